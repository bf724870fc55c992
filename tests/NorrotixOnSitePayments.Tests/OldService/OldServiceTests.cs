/*
 * Starts the older payment service once inside the test process and drives it through gRPC,
 * against loopback hosts for its 3Cx terminal, Windcave, GPS and Pay@Table sale back ends.
 * OldServiceFixture picks ports, starts the hosts, passes their addresses to Program.Main as
 * command-line settings, and waits for the gRPC port to accept connections. Tests switch the
 * gateway or a single setting through With, which writes into the static OldProgram.Configuration
 * and restores it afterwards. The Pay@Table test instead speaks framed TCP directly to the
 * service's listener.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Grpc.Core;
using Grpc.Net.Client;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using NorrotixOnSitePayments.Tests.Service;
using OPS;
using Xunit;
using OldProgram = norrotix.OnsitePaymentService.Program;

namespace NorrotixOnSitePayments.Tests.OldService;

/// <summary>
/// The older service (003) started by its Program.Main in this process, its outside hosts by
/// stubs/Hosts on free loopback ports (the Pay@Table sale host on its fixed port 6000).
/// </summary>
public class OldServiceFixture
{
    /// <summary>
    /// Chosen before Main starts, so the same number can go into the listener setting and be used
    /// by PayAtTable to connect.
    /// </summary>
    public readonly int PayAtTablePort = RunningService.FreePort();
    public readonly GlobalPaymentSolution.GlobalPaymentSolutionClient Client;

    public OldServiceFixture()
    {
        // gRPC, GPS, the 3Cx terminal and Windcave each get their own free port.
        int port = RunningService.FreePort(), gps = RunningService.FreePort(), terminal = RunningService.FreePort(), windcave = RunningService.FreePort();
        Hosts.GpsGateway.Start(gps);
        Hosts.ThreeCxTerminal.Start(terminal);
        Hosts.WindcaveHost.Start(windcave);
        Hosts.SaleHost.Start(6000);
        // Arguments use the --section:key=value form. The 3Cx URL is host:port with no scheme,
        // while Windcave's is a full URL with a trailing slash.
        string[] args = [$"--paymentCommonConfig:Port={port}", "--paymentCommonConfig:Timeout=10000", $"--Logging:Location={Path.GetTempPath()}",
            $"--3CxPayment:URL=127.0.0.1:{terminal}", "--3CxPayment:EnablePayAtTable=true", $"--3CxPayment:PayAtTablePortListener={PayAtTablePort}",
            $"--Windcave:APIURL=http://127.0.0.1:{windcave}/"];
        // Both GPS sections point their base and token URLs at the same GPS host.
        foreach (string section in new[] { "globalPaymentService", "globalPaymentServiceSVC" })
        {
            args = [.. args, $"--{section}:baseUrl=http://127.0.0.1:{gps}", $"--{section}:tokenBaseUrl=http://127.0.0.1:{gps}"];
        }
        // Main runs on its own thread so the constructor can go on, and as a background thread it
        // does not hold the test process open at exit.
        new Thread(() => OldProgram.Main(args)) { IsBackground = true }.Start();
        // The channel is made before the server listens, because a gRPC channel only connects on
        // the first call.
        Client = new(GrpcChannel.ForAddress($"http://127.0.0.1:{port}"));
        // Polls at most 100 times with 100 ms pauses, about 10 seconds. If the port never opens,
        // the loop just ends and the first call fails instead.
        for (int i = 0; i < 100 && !Listening(port); i++)
        {
            Thread.Sleep(100);
        }
    }

    private static bool Listening(int port)
    {
        try
        {
            // A connection that opens and is closed straight away counts as listening; a refused
            // connect throws SocketException and counts as not listening.
            using var client = new TcpClient("127.0.0.1", port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

}

/// <summary>
/// Sharing the OldService collection means one running service for these tests and the gateway
/// tests, run one at a time.
/// </summary>
[Collection("OldService")]
public class OldServiceTests(OldServiceFixture service)
{
    private readonly GlobalPaymentSolution.GlobalPaymentSolutionClient client = service.Client;

    /// <summary>
    /// Runs check with a setting changed, then puts the setting back.
    /// </summary>
    internal static void With(string key, string value, Action check)
    {
        // The old value is null when the key was never set, and that null is what gets written
        // back.
        string old = OldProgram.Configuration[key];
        OldProgram.Configuration[key] = value;
        try
        {
            check();
        }
        finally
        {
            // Because this runs in finally, a failing check still restores the value. With nested
            // With calls, the inner key is restored first.
            OldProgram.Configuration[key] = old;
        }
    }

    [Fact]
    public void ThreeCx_sale_inquiry_refund_reversal_and_authorization_are_approved_by_the_terminal() => With("paymentCommonConfig:Gateway", "3CxPayment", () =>
    {
        // Unlike the triPOS lane, the tip is kept apart: ApprovedAmount stays 10 and TipAmount is
        // 1.5.
        var sale = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 10, TipAmount = 1.5, ReferenceNumber = "S1", TicketNumber = "1" });
        Assert.True(sale.IsApproved);
        Assert.Equal((10, 1.5, "TS1"), (sale.ApprovedAmount, sale.TipAmount, sale.TransactionId));
        // The inquiry finds the sale by its reference S1 and ticket 1.
        Assert.Equal("TS1", client.MakeTransactionInquiry(new TransactionRequest { ReferenceNumber = "S1", TicketNumber = "1" }).TransactionId);
        Assert.True(client.MakeRefundRequest(new RefundRequest { TransactionAmount = 4, ReferenceNumber = "S2" }).IsApproved);
        // The sale is reversed by its reference S1 with a negative amount, -10.
        Assert.True(client.MakeReversalRequest(new ReversalRequest { Type = "sale", TransactionAmount = -10, ReferenceNumber = "S1" }).IsApproved);
        var auth = client.MakeAuthorizationRequest(new AuthorizationRequest { TransactionAmount = 20, ReferenceNumber = "S3" });
        Assert.Equal((true, 20), (auth.IsApproved, auth.ApprovedAmount));
    });

    [Fact]
    public void ThreeCx_token_card_read_ping_and_abort_go_framed_when_handshake_is_on() => With("paymentCommonConfig:Gateway", "3CxPayment", () => With("3CxPayment:UseHandshake", "true", () =>
    {
        var token = client.MakeTokenRequest(new TokenRequest { PaymentAccountReferenceNumber = "K1", CustomerId = "C1" });
        Assert.Equal((true, "TKK1", "476173"), (token.IsApproved, token.PaymentAccountId, token.BinValue));
        var card = client.MakeCardReadRequest(new CardReadRequest { ReferenceNumber = "K2" });
        // Card data comes back masked, with month and year as separate two-digit strings.
        Assert.Equal(("476173******0119", "12", "28"), (card.CardNumber, card.ExpirationMonth, card.ExpirationYear));
        Assert.Contains("Type=\"EftTerminalStatus\"", client.MakePingRequest(new PingRequest()).Response);
        Assert.Contains("Cancel success", client.MakeAbortRequest(new AbortRequest { ReferenceNumber = "K3" }).RawResponse);
    }));

    [Fact]
    public void Mistakes_are_answered_as_the_code_says()
    {
        // An empty terminal URL makes ping answer with a configuration message instead of failing
        // the call.
        With("3CxPayment:URL", "", () => Assert.Contains("URL has not been configured", client.MakePingRequest(new PingRequest()).Response));
        // Under triPOS the ping is not served, and the gRPC call throws with
        // StatusCode.Unimplemented.
        With("paymentCommonConfig:Gateway", "triPOS", () => Assert.Equal(StatusCode.Unimplemented, Assert.Throws<RpcException>(() => client.MakePingRequest(new PingRequest())).StatusCode));
    }

    [Fact]
    public void PayAtTable_lists_the_table_stores_the_payment_in_gps_and_prints_its_receipt()
    {
        // The list inquiry for table 7 and invoice 70 must show an amount of 42.5.
        Assert.Contains("<Amount>42.5</Amount>", PayAtTable("<Request Type=\"EftTransListInquiry\" RequesterTransRefNum=\"P1\"><TableRef>7</TableRef><InvoiceId>70</InvoiceId></Request>"));
        // The result for request P2 carries the card, an amount of 20 and table TBL:7, and must be
        // answered with Result A.
        Assert.Contains("<Result>A</Result>", PayAtTable("<Request Type=\"EftTransResult\" RequesterTransRefNum=\"P2\"><AmountTotal>20</AmountTotal><AttendantId>5</AttendantId><BankAuthCode>123456</BankAuthCode>"
            + "<CardExpiryDate>2812</CardExpiryDate><CardNumber>476173******0119</CardNumber><CardSchemeName>VISA CREDIT</CardSchemeName><UserData1>TBL:7</UserData1></Request>"));
        // The receipt asks for P2 again, so it depends on the result above. Its text lists the
        // amount, the masked card and a PR reference.
        Assert.Matches("PAID 20\nCARD 476173\\*+0119\nREF PR\\d+", PayAtTable("<Request Type=\"EftReceipt\" RequesterTransRefNum=\"P2\" />"));
    }

    /// <summary>
    /// Sends one framed request to the Pay@Table listener, as the terminal does, and reads the reply.
    /// </summary>
    private string PayAtTable(string xml)
    {
        // Each request opens a new connection, and PrepareData frames the XML before it is
        // written.
        using var terminal = new TcpClient("127.0.0.1", service.PayAtTablePort);
        terminal.GetStream().Write(SocketMessageHelper.PrepareData(xml));
        var reply = new StringBuilder();
        var buffer = new byte[4096];
        // Reads until the closing </Response> tag has arrived, since one reply may come in over
        // several reads.
        while (!reply.ToString().Contains("</Response>"))
        {
            reply.Append(Encoding.UTF8.GetString(buffer, 0, terminal.GetStream().Read(buffer)));
        }
        return reply.ToString();
    }

    [Fact]
    public void Windcave_sale_button_and_receipt_are_mapped_from_the_scr_replies() => With("paymentCommonConfig:Gateway", "Windcave", () =>
    {
        var sale = client.MakeSaleRequest(new SaleRequest { TransactionAmount = 12.5, ReferenceNumber = "W1", PinPadId = 3 });
        Assert.Equal((true, 12.5, "VIS", "12", "WW1"), (sale.IsApproved, sale.ApprovedAmount, sale.CardLogo, sale.ExpirationMonth, sale.ApprovalNumber));
        // A button press must name the reference of a known transaction: W1 succeeds, while W9
        // fails with TxnRef not matched.
        Assert.False(client.MakePinPadButtonRequest(new PinPadButtonRequest { ButtonName = "B1", ButtonValue = "YES", ReferenceNumber = "W1" }).HasFailed);
        var unknown = client.MakePinPadButtonRequest(new PinPadButtonRequest { ButtonName = "B1", ButtonValue = "YES", ReferenceNumber = "W9" });
        Assert.Equal((true, "TxnRef not matched"), (unknown.HasFailed, unknown.ErrorMessage));
        // A duplicate customer receipt comes back 30 wide, with DUPLICATE RECEIPT as its last
        // line.
        var receipt = client.MakeWindcaveReceiptRequest(new WindcaveReceiptRequest { ReferenceNumber = "W1", DuplicateFlag = true, ReceiptType = 2 });
        Assert.Equal((false, 30, "CUSTOMER COPY\nPURCHASE 12.50\nAPPROVED\nDUPLICATE RECEIPT"), (receipt.HasFailed, receipt.ReceiptWidth, receipt.ReceiptText));
    });

    [Fact]
    public void Gps_stores_charges_refunds_and_voids_payments()
    {
        // The stored external payment's reference is the base for the sale and, later, for the
        // voids.
        var stored = client.MakeGlobalPaymentStoreExternalTransaction(new GlobalPaymentStoreTransRequest { AuthAmount = 30, CaptureAmount = 30, MaskedPan = "411111******1111", CardType = "VIS" });
        Assert.False(stored.HasFailed);
        // The sale charges 12 against the stored payment by reference alone and reports the stored
        // masked PAN.
        var sale = client.MakeSaleRequest(new SaleRequest { GpsSubsequentPaymentRequest = new() { PaymentReference = stored.PaymentReference, AuthTotal = 12 } });
        Assert.Equal((true, 12, "411111******1111"), (sale.IsApproved, sale.ApprovedAmount, sale.AccountNumber));
        var refund = new GlobalPaymentRefundPaymentRequest { PaymentReference = sale.GpsTransResponse.PaymentReference, Amount = 5 };
        Assert.Equal("OK", client.MakeRefundRequest(new RefundRequest { GpRefundPaymentRequest = refund }).GpRefundResponse.Status);
        // The same refund object is reused: 5 already refunded plus 10 more would be 15, above the
        // 12 charged, so GPS answers RESOURCE_STATE_INVALID.
        refund.Amount = 10;
        var tooMuch = client.MakeRefundRequest(new RefundRequest { GpRefundPaymentRequest = refund });
        Assert.Equal((false, "RESOURCE_STATE_INVALID"), (tooMuch.IsApproved, tooMuch.GpRefundResponse.ErrorCode));
        // Voiding the stored payment works once; a second void of the same reference is not
        // approved.
        Assert.True(client.MakeVoidRequest(new VoidRequest { PaymentReference = stored.PaymentReference }).IsApproved);
        Assert.False(client.MakeVoidRequest(new VoidRequest { PaymentReference = stored.PaymentReference }).IsApproved);
    }

    [Fact]
    public void Svc_cards_are_registered_activated_reloaded_spent_reversed_and_cashed_out()
    {
        // Balances chain through the steps: 50 created, a reload of 10 gives 60, and a preauth of
        // 20 leaves 40. Capturing 15 of that 20 gives back 5 for 45, and a 5 sale followed by its
        // cancel returns to 45. Reversing the reload then takes 10 off, leaving 35.
        var card = client.MakeCreateRegisterSVCRequest(new PreCheckSVCRequest { Amount = 50 });
        var pin = new BalanceInquirySVCRequest { CardNumber = card.CardNumber, Pin = card.Pin };
        Assert.Equal(50, card.Balance);
        var reload = client.MakeSVCReloadRequest(new PreCheckSVCRequest { Amount = 10, CardNumber = card.CardNumber, Pin = card.Pin });
        // TransactionTime is a timestamp to the second, with no zone and no fraction.
        Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d$", reload.TransactionTime);
        var preAuth = client.MakeSVCPreAuthorizationRequest(new PreAuthSVCRequest { Amount = 20, CardNumber = card.CardNumber, Pin = card.Pin });
        Assert.Equal((60, 40), (reload.Balance, preAuth.Balance));
        Assert.Equal(45, client.MakeSVCCaptureRequest(new CaptureSVCRequest { PaymentReference = preAuth.PaymentReference, Amount = 15 }).Balance);
        var sale = client.MakeSVCSaleRequest(new SaleSVCRequest { Amount = 5, CardNumber = card.CardNumber, Pin = card.Pin, OrderId = "O1" });
        Assert.Equal(45, client.MakeCancelSVCRequest(new CancelSVCRequest { PaymentReference = sale.PaymentReference, Amount = 5 }).Balance);
        Assert.Equal(35, client.MakeSVCReversalRequest(new ReversalSVCRequest { PaymentReference = reload.PaymentReference }).Balance);
        Assert.Equal(35, client.MakeSVCBalanceInquiryRequest(pin).Balance);
        // Cash-out pays the whole 35, after which a balance inquiry on the card fails.
        Assert.Equal(35, client.MakeSVCCashBackRequest(pin).CashOutAmount);
        Assert.True(client.MakeSVCBalanceInquiryRequest(pin).HasFailed);
        // A second card with a fixed number and PIN is activated with 25; activating it again
        // fails with CARD_INVALID.
        var activate = new PreCheckSVCRequest { Amount = 25, CardNumber = "7000000000000001", Pin = "1234" };
        Assert.Equal((false, 25), (client.MakeActivateSVCRequest(activate).HasFailed, client.MakeSVCBalanceInquiryRequest(new() { CardNumber = "7000000000000001", Pin = "1234" }).Balance));
        Assert.StartsWith("CARD_INVALID", client.MakeActivateSVCRequest(activate).ErrorMessage);
    }
}
