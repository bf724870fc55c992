using System.Text.Json;
using Grpc.Core;
using Norrotix.OnSitePayments.Common.Converters.SystemText;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Common;

public class CommonRulesTests
{
    [Fact]
    public void DecimalValue_converts_both_ways_keeping_the_sign_and_null()
    {
        // -12.345 splits into units -12 and nanos -345,000,000, so both parts carry the sign and
        // nanos hold the fraction times 10^9.
        DecimalValue value = -12.345m;
        Assert.Equal((-12L, -345_000_000), (value.Units, value.Nanos));
        Assert.Equal(-12.345m, (decimal)value);
        // A null DecimalValue converts to a null decimal? rather than to zero.
        decimal? none = (DecimalValue)null;
        Assert.Null(none);
    }

    [Fact]
    public void DecimalValueConverter_reads_numbers_and_unit_objects_and_writes_a_decimal()
    {
        var options = new JsonSerializerOptions { Converters = { new DecimalValueConverter() } };
        Assert.Equal(5.5m, (decimal)JsonSerializer.Deserialize<DecimalValue>("5.5", options));
        // The object form carries nanos as a string: 2 units plus 250,000,000 nanos reads as 2.25.
        Assert.Equal(2.25m, (decimal)JsonSerializer.Deserialize<DecimalValue>("{\"units\":2,\"nanos\":\"250000000\"}", options));
        // 5m is written as the JSON number 5.0, not as the units and nanos object.
        Assert.Equal("5.0", JsonSerializer.Serialize((DecimalValue)5m, options));
    }

    [Fact]
    public void Basket_validation_refuses_an_item_without_a_product_code()
    {
        var basket = new TransactionBasketDetails { TransactionTotal = 10m, TaxTotal = 0m };
        basket.TransactionItems.Add(new TransactionBasketItem { Quantity = 1m, TotalPriceBeforeDiscounts = 10m, TotalPriceAfterDiscounts = 10m, Name = "Ticket" });

        // The rest of the basket is complete, so the missing ProductCode is the only thing the
        // helper can refuse.
        var error = Assert.Throws<RpcException>(() => BasketValidationHelper.ValidateTransactionBasketDetails(basket));

        Assert.Equal(StatusCode.InvalidArgument, error.StatusCode);
        Assert.Contains("ProductCode", error.Status.Detail);
    }

    [Fact]
    public void Ops_sequence_ids_keep_increasing_within_one_second()
    {
        long first = long.Parse(SequenceIdHelper.GenerateOpsSequenceId());
        // Two ids taken back to back must still increase, so the id cannot rest on whole seconds
        // alone.
        Assert.True(long.Parse(SequenceIdHelper.GenerateOpsSequenceId()) > first);
    }

    [Fact]
    public void Payment_tokens_carry_the_sensitive_mask_option()
    {
        var token = SaleRequest.Descriptor.FindFieldByName("payment_token");
        Assert.True(token.GetOptions().GetExtension(MaskExtensions.IsSensitive));
        // The first declared field has no such option, and missing options count as not sensitive.
        Assert.False(SaleRequest.Descriptor.Fields.InDeclarationOrder()[0].GetOptions()?.GetExtension(MaskExtensions.IsSensitive) ?? false);
    }

    [Fact]
    public void Deterministic_encryption_gives_the_same_text_and_decrypts_back()
    {
        const string key = "0123456789abcdef0123456789abcdef";
        var once = EncryptionHelper.Encrypt("secret", key, true);
        // With the flag set, the same text and key give the same output twice, and decrypting
        // takes the same flag.
        Assert.Equal(once, EncryptionHelper.Encrypt("secret", key, true));
        Assert.Equal("secret", EncryptionHelper.Decrypt(once, key, true));
    }
}
