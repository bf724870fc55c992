/*
 * Runs the older service's triPOS, FreedomPay (with Pay-at-Table) and Adyen paths end to end
 * against local hosts. OldGatewaysFixture starts those hosts once for the class and writes their
 * loopback addresses into the process-wide OldProgram.Configuration, and it never puts those
 * settings back. Each test selects its gateway through On, which borrows With from
 * OldServiceTests, so the gateway holds only while that test's checks run. Calls go through the
 * shared gRPC client of OldServiceFixture. Later steps in a test use the ids returned by earlier
 * ones, so the order of calls inside a test matters.
 */
using Adyen.Security;
using FreedomPayStandIn;
using NorrotixOnSitePayments.Tests.Service;
using OPS;
using Xunit;
using static NorrotixOnSitePayments.Tests.OldService.OldServiceTests;
using OldProgram = norrotix.OnsitePaymentService.Program;

namespace NorrotixOnSitePayments.Tests.OldService;

/// <summary>One started older service (003) for all its tests, which change its settings one at a time.</summary>
[CollectionDefinition("OldService")]
public class OldServiceCollection : ICollectionFixture<OldServiceFixture>;

/// <summary>The triPOS, FreedomPay controller, Pay-at-Table and Adyen terminal stand-ins, set into 003's settings.</summary>
public sealed class OldGatewaysFixture
{
    /// <summary>
    /// Every host binds a port picked at run time, so the settings can only be written once each
    /// port is known. xUnit builds this class fixture before the first test of the class runs.
    /// </summary>
    public OldGatewaysFixture()
    {
        // A fresh name per run keeps this XML file apart from any other run's file in the shared
        // temp folder.
        string triPosConfig = Path.Combine(Path.GetTempPath(), $"triPOS-{Guid.NewGuid():N}.config");
        // The same path goes both to the host below and to TriPos:ConfigFile, so both read these
        // credentials.
        File.WriteAllText(triPosConfig, "<triPOS><developerKey>DK</developerKey><developerSecret>DS</developerSecret><accountId>1</accountId><accountToken>AT</accountToken><acceptorId>3</acceptorId></triPOS>");
        // Port 0 lets the OS choose, and the real port is read back from the host's first URL. The
        // Adyen terminal instead takes a port picked beforehand.
        int triPos = new Uri(Hosts.TriPosHost.Start(0, triPosConfig).Urls.First()).Port, pat = new Uri(Hosts.PatCheckMirror.Start(0).Urls.First()).Port, adyen = RunningService.FreePort();
        // The object is not kept. The key identifier K1 and password secret given to it are the
        // same values written to the Adyen encryption settings below.
        _ = new AdyenTerminal.Terminal(adyen, new EncryptionCredentialDetails { KeyIdentifier = "K1", Password = "secret", KeyVersion = 1, AdyenCryptoVersion = 1 }, "http://127.0.0.1:9/");
        // One express URL serves as both the transaction and the reporting endpoint. The
        // FreedomPay controller also binds port 0 and reports its real Port.
        string express = $"http://127.0.0.1:{triPos}/express", fcc = new FreedomPayController(0, TimeSpan.Zero).Port.ToString();
        // Pairs are split on ';' and then on the first '=' only, so a value may contain '=' but
        // never ';'. For example, FreedomPay:requestTimeout=10000 becomes key
        // FreedomPay:requestTimeout with value 10000.
        foreach (string[] setting in ($"TriPos:Address=127.0.0.1;TriPos:Port={triPos};TriPos:ConfigFile={triPosConfig};TriPos:XmlXsds:Production:Transaction={express};TriPos:XmlXsds:Production:Reporting={express};"
            + $"FreedomPay:Address=http://127.0.0.1;FreedomPay:Port={fcc};FreedomPay:requestTimeout=10000;FreedomPay:PayAtTableEnable=true;FreedomPay:PayAtTableURL=http://127.0.0.1;FreedomPay:PayAtTablePort={pat};"
            + $"Adyen:URL=http://127.0.0.1:{adyen}/nexo;Adyen:EncyptionKeyIdentifier=K1;Adyen:EncyptionKeyPassphrase=secret;Adyen:Currency=EUR").Split(';').Select(setting => setting.Split('=', 2)))
        {
            // This writes straight into the service's live configuration without saving the old
            // value, so these addresses stay set after this class finishes.
            OldProgram.Configuration[setting[0]] = setting[1];
        }
    }
}

/// <summary>
/// Putting the class in the OldService collection gives it the one shared service. It also keeps
/// its tests from running alongside OldServiceTests, which matters because both classes rewrite the
/// same configuration keys.
/// </summary>
[Collection("OldService")]
public class OldGatewaysTests(OldServiceFixture service) : IClassFixture<OldGatewaysFixture>
{
    private readonly GlobalPaymentSolution.GlobalPaymentSolutionClient client = service.Client;

    /// <summary>
    /// Sets paymentCommonConfig:Gateway for the length of check and restores the earlier value
    /// afterwards, even when an assertion inside check throws.
    /// </summary>
    private static void On(string gateway, Action check) => With("paymentCommonConfig:Gateway", gateway, check);

    [Fact]
    public void TriPos_lane_sale_refund_void_and_reversal_are_kept_and_a_big_sale_declined() => On("triPOS", () =>
    {
        var sale = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 10, TipAmount = 2, PinPadId = 1 });
        // On this lane the approved amount includes the tip: 10 plus 2 gives 12.
        Assert.Equal((true, 12, "411111", "Approved"), (sale.IsApproved, sale.ApprovedAmount, sale.BinValue, sale.Processor.ExpressResponseMessage));
        var declined = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 2000 });
        // A 2000 sale comes back as a plain decline, with HasErrors false and the word in
        // StatusCode.
        Assert.Equal((false, false, "Declined"), (declined.IsApproved, declined.HasErrors, declined.StatusCode));
        var refund = client.MakeRefundRequest(new RefundRequest { TransactionAmount = 4 });
        Assert.True(refund.IsApproved);
        // The reversal targets the refund just made, not the sale.
        Assert.True(client.MakeReversalRequest(new ReversalRequest { TransactionId = refund.TransactionId, PaymentType = "credit" }).IsApproved);
        Assert.True(client.MakeVoidRequest(new() { TransactionId = sale.TransactionId, MarketCode = "Retail" }).IsApproved);
        var again = client.MakeVoidRequest(new() { TransactionId = sale.TransactionId });
        // The second void of the same sale reports an error containing No transaction, so it
        // relies on the first void having run.
        Assert.Equal((false, true, true), (again.IsApproved, again.HasErrors, again.Errors.Contains("No transaction")));
    });

    [Fact]
    public void TriPos_authorization_completion_token_and_stored_transaction_go_to_the_lane() => On("triPOS", () =>
    {
        var auth = client.MakeAuthorizationRequest(new AuthorizationRequest { TransactionAmount = 20 });
        Assert.True(auth.IsApproved);
        // Capture reuses the authorization's TransactionId with Capture set and a lower amount,
        // and the approved amount follows the capture: 15, not the 20 authorized.
        Assert.Equal(15, client.MakeAuthorizationRequest(new AuthorizationRequest { TransactionId = auth.TransactionId, Capture = true, TransactionAmount = 15 }).ApprovedAmount);
        var token = client.MakeTokenRequest(new TokenRequest { LaneId = 1, PaymentAccountReferenceNumber = "R1" });
        Assert.Equal((true, "R1"), (token.IsApproved, token.PaymentAccountReferenceNumber));
        Assert.True(client.MakeTokenDeleteRequest(new() { PaymentAccountId = token.PaymentAccountId }).IsApproved);
        // A second delete of the same token fails, since the first already removed it.
        Assert.True(client.MakeTokenDeleteRequest(new() { PaymentAccountId = token.PaymentAccountId }).HasErrors);
        var stored = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 5, Action = "store" });
        // Action store gives a sale that is approved and offline at once.
        Assert.Equal((true, true), (stored.IsApproved, stored.IsOffline));
        var delete = new DeleteStoredTransaction { RequestIDToDelete = stored.TransactionId };
        // The is var pattern always matches, so the default branch is never taken; it only lets
        // the reply be read into a tuple inline. After the deletion the stored list comes back as
        // [].
        Assert.Equal((false, "[]"), (client.MakeDeleteStoredTransactionRequest(delete) is var deleted ? (deleted.HasErrors, deleted.StoredTransactionList) : default));
        // Deleting the same stored sale again fails.
        Assert.True(client.MakeDeleteStoredTransactionRequest(delete).HasErrors);
    });

    [Fact]
    public void TriPos_token_sale_and_inquiry_go_to_express() => On("triPOS", () =>
    {
        // The token issued by the lane becomes the PaymentAccountId of the sale below, and the
        // reply echoes it back.
        string token = client.MakeTokenRequest(new TokenRequest { LaneId = 1 }).PaymentAccountId;
        var request = new SaleRequest { PaymentAccountId = token, TransactionAmount = 7.5, MarketCode = "Retail", CardHolderPresentCode = "Present" };
        var sale = client.MakeSaleRequest(request);
        Assert.Equal((true, 7.5, token, "411111"), (sale.IsApproved, sale.ApprovedAmount, sale.PaymentAccountId, sale.BinValue));
        // QueryParameters holds a field name and its value joined by ';'.
        var found = client.MakeTransactionInquiry(new TransactionRequest { QueryParameters = "TransactionID;" + sale.TransactionId });
        Assert.Equal((true, sale.TransactionId), (found.IsApproved, found.TransactionId));
        // The same request object is reused with an account id the lane never issued, which must
        // be refused with express response code 103.
        request.PaymentAccountId = "nope";
        Assert.Equal((false, "103"), (client.MakeSaleRequest(request) is var unknown ? (unknown.IsApproved, unknown.Processor.ExpressResponseCode) : default));
    });

    [Fact]
    public void FreedomPay_sale_refund_authorization_void_reversal_and_decline_map_the_replies() => On("FreedomPay", () =>
    {
        var sale = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 20, TipAmount = 3.5, PinPadId = 2 });
        // The approved amount again includes the tip: 20 plus 3.5 gives 23.5.
        Assert.Equal((true, 23.5, "411111"), (sale.IsApproved, sale.ApprovedAmount, sale.BinValue));
        var declined = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 2000, PaymentAccountId = sale.PaymentAccountId });
        // A decline carries its code in StatusCode with HasErrors false, while the repeated void
        // below puts its code in Errors with HasErrors true.
        Assert.Equal((false, false, "3001"), (declined.IsApproved, declined.HasErrors, declined.StatusCode));
        Assert.True(client.MakeRefundRequest(new RefundRequest { TransactionAmount = 5, PaymentAccountId = sale.PaymentAccountId }).IsApproved);
        var auth = client.MakeAuthorizationRequest(new AuthorizationRequest { TransactionAmount = 30 });
        Assert.Equal(("Auth", true), (auth.Type, auth.IsApproved));
        // Capturing reuses the authorization's TransactionId, and the reversal after it targets
        // that same authorization.
        Assert.True(client.MakeAuthorizationRequest(new AuthorizationRequest { TransactionAmount = 30, TransactionId = auth.TransactionId, Capture = true }).IsApproved);
        Assert.True(client.MakeReversalRequest(new ReversalRequest { TransactionId = auth.TransactionId, TransactionAmount = 30 }).IsApproved);
        Assert.True(client.MakeVoidRequest(new() { TransactionId = sale.TransactionId }).IsApproved);
        var again = client.MakeVoidRequest(new() { TransactionId = sale.TransactionId });
        Assert.Equal((false, true, "3002"), (again.IsApproved, again.HasErrors, again.Errors));
    });

    [Fact]
    public void FreedomPay_token_card_read_ping_abort_and_the_local_answers() => On("FreedomPay", () =>
    {
        var token = client.MakeTokenRequest(new TokenRequest { LaneId = 2 });
        Assert.Equal((true, false, "411111"), (token.IsApproved, token.HasErrors, token.BinValue));
        var deleted = client.MakeTokenDeleteRequest(new() { PaymentAccountId = token.PaymentAccountId });
        Assert.True(deleted.IsApproved);
        // The deletion is only confirmed through the message text inside RawResponse.
        Assert.Contains("Message: Token Flagged For Deletion", deleted.RawResponse);
        var card = client.MakeCardReadRequest(new CardReadRequest { PinPadId = 2 });
        // Only the first 18 characters of the card data are compared.
        Assert.Equal((true, ";4111111111111111="), (card.IsApproved, card.CardNumber[..18]));
        Assert.Contains("The Request was accepted.", client.MakePingRequest(new PingRequest()).Response);
        Assert.True(client.MakeAbortRequest(new AbortRequest { LaneId = 2 }).IsApproved);
        var inquiry = client.MakeTransactionInquiry(new TransactionRequest());
        // The inquiry comes back flagged offline with a fixed not-implemented message.
        Assert.Equal((true, "MakeTransactionInquiry not yet implemented"), (inquiry.IsOffline, inquiry.RawResponse));
    });

    [Fact]
    public void FreedomPay_pay_at_table_checks_are_opened_paid_acknowledged_and_closed() => On("FreedomPay", () =>
    {
        // One item of 2 at 15 makes the 30 total and the 30 amount due.
        var open = new PATOpenCheckRequest { PosId = "C7", CheckNumber = "7", TotalAmount = 30, AmountDue = 30, Items = { new SaleItem { Id = 1, Quantity = 2, UnitPrice = 15, TotalAmount = 30 } } };
        Assert.Equal("Check Opened for Table #7", client.MakePATOpenCheckRequest(open).RawResponse);
        var escrowed = client.MakePATGetEscrowedPaymentsRequest(new() { PosId = "C7" }).Payments.Single();
        Assert.Equal((30, "VISA", "Sale"), (escrowed.AmountPaid, escrowed.NetworkName, escrowed.PaymentType));
        // Closing fails while the escrowed payment is still unacknowledged, so the acknowledgement
        // must come before the close further down.
        Assert.Equal((true, "Check was not Closed"), (client.MakePATCloseCheckRequest(new() { PosId = "C7" }) is var open7 ? (open7.HasFailed, open7.Response) : default));
        Assert.Equal("Payment Acknowledged", client.MakePATAcknowledgeEscrowedPaymentsRequest(new() { PosId = "C7", PaymentIdKeys = escrowed.PaymentIdKey }).Response);
        Assert.Equal("All payments Acknowledged", client.MakePATGetEscrowedPaymentsRequest(new() { PosId = "C7" }).Response);
        Assert.Equal("Check Closed", client.MakePATCloseCheckRequest(new() { PosId = "C7" }).Response);
        // The same open request is reused for a second check, C8.
        open.PosId = "C8";
        client.MakePATOpenCheckRequest(open);
        // Asking for payments against the 30 total yields one payment approved for 30.
        var paid = client.MakePATGetPaymentsRequest(new() { PosId = "C8", TotalAmount = 30 });
        Assert.Equal((1, 30), (paid.NumPayments, paid.SaleResponses[0].ApprovedAmount));
        // A 5 cash payment raises the check total from 30 to 35.
        Assert.Equal("Payment Added", client.MakePATAddPaymentRequest(new() { PosId = "C8", PaymentIdKey = "CASH1", PaymentType = "CASH", PaymentAmount = 5, NewTotalAmount = 35 }).Response);
        // IncludeAcked is set, and the cash payment is picked out by its key among the payments
        // listed.
        Assert.Equal(5, client.MakePATGetEscrowedPaymentsRequest(new() { PosId = "C8", IncludeAcked = true }).Payments.Single(p => p.PaymentIdKey == "CASH1").AmountPaid);
        Assert.Equal("Check Closed", client.MakePATCloseCheckRequest(new() { PosId = "C8" }).Response);
    });

    [Fact]
    public void Adyen_sale_inquiry_refund_and_reversal_are_answered_by_the_terminal() => On("Adyen", () =>
    {
        // Each Adyen request carries its own reference, operator and ticket number.
        var sale = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 10, ReferenceNumber = "A1", OperatorName = "POS1", TicketNumber = "41" });
        Assert.Equal((true, false, 10), (sale.IsApproved, sale.IsOffline, sale.ApprovedAmount));
        // The lookup follows the ticket in QueryParameters, 41, not the request's own
        // TicketNumber, 42, and still finds the sale.
        var found = client.MakeTransactionInquiry(new TransactionRequest { QueryParameters = "OperatorName:POS1,TicketNumber:41,MessageCategoryType:Payment", OperatorName = "POS1", TicketNumber = "42" });
        Assert.Equal((true, sale.TransactionId), (found.IsApproved, found.TransactionId));
        Assert.True(client.MakeRefundRequest(new RefundRequest { TransactionAmount = 4, ReferenceNumber = "A2", OperatorName = "POS1", TicketNumber = "43" }).IsApproved);
        // The reversal names the sale by its TransactionId and TimeStamp. The same object is then
        // given an unknown id and is refused.
        var reversal = new ReversalRequest { TransactionId = sale.TransactionId, TimeStamp = sale.TransactionDateTime, TransactionAmount = 10, ReferenceNumber = "A3", OperatorName = "POS1", TicketNumber = "44" };
        Assert.Equal((true, 10), (client.MakeReversalRequest(reversal) is var reversed ? (reversed.IsApproved, reversed.TotalAmount) : default));
        reversal.TransactionId = "unknown";
        var declined = client.MakeReversalRequest(reversal);
        Assert.Equal((false, "Original transaction not found"), (declined.IsApproved, declined.Errors));
    });
}
