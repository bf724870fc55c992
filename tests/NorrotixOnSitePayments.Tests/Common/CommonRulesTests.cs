/*
 * Checks rules shared by the payment service: DecimalValue conversions and its JSON converter,
 * basket validation, increasing sequence ids, the sensitive-field option on payment tokens, error
 * reporting by the gRPC interceptor and deterministic encryption. Reports records the metadata the
 * interceptor sends, and CallContext gives the interceptor a fixed call with settable request
 * headers.
 */
using System.Text.Json;
using Grpc.Core;
using Norrotix.OnSitePayments.Common.Converters.SystemText;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Common;

public class CommonRulesTests
{
    [Fact]
    public void DecimalValue_converts_both_ways_keeping_the_sign_and_null()
    {
        DecimalValue value = -12.345m;
        // Units and Nanos both carry the sign: -12.345 splits into -12 and -0.345 × 10^9 =
        // -345,000,000.
        Assert.Equal((-12L, -345_000_000), (value.Units, value.Nanos));
        Assert.Equal(-12.345m, (decimal)value);
        // A null DecimalValue converts to a null decimal? rather than zero.
        decimal? none = (DecimalValue)null;
        Assert.Null(none);
    }

    [Fact]
    public void DecimalValueConverter_reads_numbers_and_unit_objects_and_writes_a_decimal()
    {
        var options = new JsonSerializerOptions { Converters = { new DecimalValueConverter() } };
        Assert.Equal(5.5m, (decimal)JsonSerializer.Deserialize<DecimalValue>("5.5", options));
        // The reader takes a plain JSON number or a units/nanos object whose nanos is a string; 2
        // + 250,000,000 × 10^-9 gives 2.25.
        Assert.Equal(2.25m, (decimal)JsonSerializer.Deserialize<DecimalValue>("{\"units\":2,\"nanos\":\"250000000\"}", options));
        // The writer emits a plain number; 5m comes out as "5.0".
        Assert.Equal("5.0", JsonSerializer.Serialize((DecimalValue)5m, options));
    }

    [Fact]
    public void Basket_validation_refuses_an_item_without_a_product_code()
    {
        var basket = new TransactionBasketDetails { TransactionTotal = 10m, TaxTotal = 0m };
        basket.TransactionItems.Add(new TransactionBasketItem { Quantity = 1m, TotalPriceBeforeDiscounts = 10m, TotalPriceAfterDiscounts = 10m, Name = "Ticket" });

        // The item has no ProductCode, so validation throws InvalidArgument with the field named
        // in the detail.
        var error = Assert.Throws<RpcException>(() => BasketValidationHelper.ValidateTransactionBasketDetails(basket));

        Assert.Equal(StatusCode.InvalidArgument, error.StatusCode);
        Assert.Contains("ProductCode", error.Status.Detail);
    }

    [Fact]
    public void Ops_sequence_ids_keep_increasing_within_one_second()
    {
        long first = long.Parse(SequenceIdHelper.GenerateOpsSequenceId());
        // Ids generated back to back must still increase even within the same second.
        Assert.True(long.Parse(SequenceIdHelper.GenerateOpsSequenceId()) > first);
    }

    [Fact]
    public void Payment_tokens_carry_the_sensitive_mask_option()
    {
        var token = SaleRequest.Descriptor.FindFieldByName("payment_token");
        Assert.True(token.GetOptions().GetExtension(MaskExtensions.IsSensitive));
        // A field without options gives null, so ?. and ?? false turn that into "not sensitive".
        Assert.False(SaleRequest.Descriptor.Fields.InDeclarationOrder()[0].GetOptions()?.GetExtension(MaskExtensions.IsSensitive) ?? false);
    }

    [Fact]
    public async Task A_failed_call_reaches_the_error_tracker_without_its_credentials_or_payment_token()
    {
        var reporter = new Reports();
        var context = new CallContext { Headers = { { "Authorization", "Basic c2VjcmV0" } } };
        // The handler throws, and the interceptor must report the failure and still let the
        // exception through to the caller.
        await Assert.ThrowsAsync<InvalidOperationException>(() => new GrpcInterceptor(reporter).UnaryServerHandler<SaleRequest, SaleResponse>(
            new SaleRequest { Reference = "R1", PaymentToken = "tok-123" }, context, (_, _) => throw new InvalidOperationException()));
        // The header name is lower-cased and its value replaced, so the Basic credential never
        // reaches the reporter.
        Assert.Equal("authorization: [REDACTED]", reporter.Metadata["RequestHeaders"]);
        Assert.Contains("reference : R1", reporter.Metadata["Request"]);
        // The reference stays in the reported request text, but the field marked sensitive does
        // not.
        Assert.DoesNotContain("tok-123", reporter.Metadata["Request"]);
    }

    private sealed class Reports : IBugsnagErrorReporter
    {
        /// <summary>
        /// Holds only the metadata of the most recent Notify.
        /// </summary>
        public Dictionary<string, string> Metadata;
        public void Notify(Exception exception, string context, Dictionary<string, string> metadata, bool unhandled) => Metadata = metadata;
    }

    private sealed class CallContext : ServerCallContext
    {
        /// <summary>
        /// Settable through a collection initializer and returned as the request headers the
        /// interceptor reads.
        /// </summary>
        public Metadata Headers { get; } = new();
        protected override string MethodCore => "/Payment/Sale";
        protected override string HostCore => "localhost";
        protected override string PeerCore => "ipv4:127.0.0.1:1";
        protected override DateTime DeadlineCore => DateTime.MaxValue;
        protected override Metadata RequestHeadersCore => Headers;
        protected override CancellationToken CancellationTokenCore => CancellationToken.None;
        protected override Metadata ResponseTrailersCore { get; } = new();
        protected override Status StatusCore { get; set; }
        protected override WriteOptions WriteOptionsCore { get; set; }
        /// <summary>
        /// An auth context with no peer identity and no properties.
        /// </summary>
        protected override AuthContext AuthContextCore => new(null, new());
        protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) => throw new NotSupportedException();
        protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
    }

    [Fact]
    public void Deterministic_encryption_gives_the_same_text_and_decrypts_back()
    {
        const string key = "0123456789abcdef0123456789abcdef";
        // With the deterministic flag, the same text and key always give the same cipher text,
        // which is what lets stored credentials be compared.
        var once = EncryptionHelper.Encrypt("secret", key, true);
        Assert.Equal(once, EncryptionHelper.Encrypt("secret", key, true));
        Assert.Equal("secret", EncryptionHelper.Decrypt(once, key, true));
    }
}
