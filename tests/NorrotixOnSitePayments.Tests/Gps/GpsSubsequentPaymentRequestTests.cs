using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Gps.Helpers;
using Norrotix.OnSitePayments.Providers.Gps.Models;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Gps;

public class GpsSubsequentPaymentRequestTests
{
    private static readonly GpsConfiguration Config = new() { GpsPaymentMerchantId = "42" };

    [Fact]
    public async Task Sale_takes_gps_details_and_auth_sets_auth_only()
    {
        var sale = await GpsJsonSerializationHelper.SerializeAsync(new GpsSubsequentPaymentRequest(Config, new SaleRequest
        {
            TransactionAmount = 12.5m,
            GpsSubsequentPaymentRequest = new() { CustomerId = "c1", PaymentReference = "p1", OfflineAuthId = "o1" }
        }));
        Assert.Equal("{\"authTotal\":12.5,\"customerId\":\"c1\",\"cartItems\":[{\"productSKU\":\"\",\"productName\":\"\",\"quantity\":1,\"unitPrice\":12.5,\"productDescription\":\"\",\"taxAmount\":0,\"taxIncluded\":true,\"productCode\":\"\"}],\"payment_index\":0,\"paymentReference\":\"p1\",\"recurring_type\":\"unscheduled\",\"totalInstallmentCount\":0,\"feeTotal\":0,\"merchant_id\":42,\"offline_auth_id\":\"o1\",\"auth_only\":false}", sale);

        var auth = await GpsJsonSerializationHelper.SerializeAsync(new GpsSubsequentPaymentRequest(Config, new AuthorizationRequest { TransactionAmount = 3m }, "c2", "", "o2", isAuthorization: true));
        Assert.Contains("\"customerId\":\"c2\"", auth);
        Assert.EndsWith("\"offline_auth_id\":\"o2\",\"auth_only\":true}", auth);
    }
}
