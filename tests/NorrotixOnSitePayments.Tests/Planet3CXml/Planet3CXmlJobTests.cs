/*
 * Starts the built service with the Planet3CXml provider, pointed at the port and FE server of one
 * shared static Terminal, and drives it through the gRPC payment, media and status clients. Each
 * test uses its own references and checks both the gRPC response and, through Kind, the
 * transaction type the Terminal recorded under that reference. The service process and the
 * Terminal outlive single tests. Tests that change CustomerTime or HostLineDown set them back
 * afterwards, and NaksReceived is only compared against its value before the test.
 */
using Grpc.Core;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using NorrotixOnSitePayments.Tests.Service;
using Planet3CXmlTerminal;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Planet3CXml;

/// <summary>The service with Payment:PaymentProvider Planet3CXml, against the terminal and FE server stand-in.</summary>
public sealed class Planet3CXmlService() : RunningService(Settings)
{
    /// <summary>
    /// Static, so the static Settings can read its Port and FeServer while the base constructor
    /// runs, and so the test class can reach the same instance.
    /// </summary>
    public static readonly Terminal Terminal = new();

    /// <summary>
    /// With $$ a single brace stays literal JSON and only {{...}} interpolates, so PedPort goes in
    /// as a bare number and FeServer as a quoted string.
    /// </summary>
    private static string Settings => $$"""
        {"Common":{"Currency":"EUR","PosClientName":"POS","PosClientVersion":"1.0","Locale":"en-US"},
         "Payment":{"PaymentProvider":"Planet3CXml","TerminalId":"T1","AllowPartialApprovals":false,
          "Planet3CXml":{"LocationId":"L1","PedAddress":"127.0.0.1","PedPort":{{Terminal.Port}},"FeServer":"{{Terminal.FeServer}}"} } }
        """;
}

/// <summary>
/// IClassFixture starts one service for the whole class, so references must not repeat across
/// tests. Capture and ReAuth derive their own by appending "c" or "t" to the original.
/// </summary>
public class Planet3CXmlJobTests(Planet3CXmlService service) : IClassFixture<Planet3CXmlService>
{
    private static Terminal Terminal => Planet3CXmlService.Terminal;
    /// <summary>
    /// A new client is built on each access, but all of them share the fixture's one channel.
    /// </summary>
    private PaymentContract.PaymentContractClient Payment => new(service.Channel);
    private MediaContract.MediaContractClient Media => new(service.Channel);

    private Task<SaleResponse> Sale(string reference, decimal amount) =>
        Payment.SaleAsync(new SaleRequest { TransactionAmount = amount, Reference = reference, OperatorName = "Clerk", GpsStoreApprovalDetails = new() { CustomerId = "C01" } }, RunningService.Auth).ResponseAsync;

    private Task<AuthorizationResponse> Authorize(string reference, decimal amount) =>
        Payment.AuthorizationAsync(new AuthorizationRequest { TransactionAmount = amount, Reference = reference, OperatorName = "Clerk", GpsStoreApprovalDetails = new() { CustomerId = "C01" } }, RunningService.Auth).ResponseAsync;

    /// <summary>
    /// The tip is passed separately from the amount, and the Capture test expects the approved
    /// amount to include it, for example 80 + 5 gives 85.
    /// </summary>
    private Task<AuthorizationResponse> Capture(string original, string authCode, decimal amount, decimal tip = 0) =>
        Payment.AuthorizationCaptureAsync(new AuthorizationCaptureRequest { TransactionAmount = amount, TipAmount = tip, Reference = original + "c", OperatorName = "Clerk", OriginalReference = original, BankAuthCode = authCode }, RunningService.Auth).ResponseAsync;

    private Task<AuthorizationResponse> ReAuth(string original, decimal amount) =>
        Payment.AuthorizationReAuthAsync(new AuthorizationReAuthRequest { TransactionAmount = amount, Reference = original + "t", OperatorName = "Clerk", OriginalReference = original }, RunningService.Auth).ResponseAsync;

    /// <summary>
    /// Takes EftSettlementType when the recorded element has one, else EftAuthorizationType. The
    /// explicit string cast of an XElement yields null when neither exists.
    /// </summary>
    private static string Kind(string reference) => (string)(Terminal.Seen[reference].Element("EftSettlementType") ?? Terminal.Seen[reference].Element("EftAuthorizationType"));

    /// <summary>Runs a job while watching MonitorPaymentStatus; once its status reached the watcher, runs the next step.</summary>
    private async Task<(T Result, StatusUpdateEvent Status)> Watching<T>(Func<Task<T>> job, Func<Task> then = null)
    {
        // The 60-second deadline keeps a stuck status stream from hanging the test.
        using var monitor = Payment.MonitorPaymentStatus(new MonitorPaymentStatusRequest(), RunningService.Auth, DateTime.UtcNow.AddSeconds(60));
        // Gives the subscription time to be in place on the server before the job starts, so the
        // job's first status is not missed.
        await Task.Delay(500);
        var running = job();
        // Waits for the first status before running then, so a cancel is only sent once the job is
        // known to be in progress.
        Assert.True(await monitor.ResponseStream.MoveNext());
        // With no then step this awaits an already completed task.
        await (then?.Invoke() ?? Task.CompletedTask);
        // Only the first status is returned. Current still holds it after the single MoveNext.
        return (await running, monitor.ResponseStream.Current);
    }

    [Fact]
    public async Task Sale_is_approved_at_the_terminal()
    {
        var sale = await Sale("S1", 12.5m);

        Assert.Equal((ApprovalResult.Approved, 12.5m, "476173******0119", "VS"), (sale.Result, (decimal)sale.ApprovedAmount, sale.CardNumber, sale.CardBrand));
        // The auth code handed to the POS must be the BankAuthCode the Terminal recorded for S1.
        Assert.Equal(Terminal.Seen["S1"].Element("BankAuthCode").Value, sale.AuthCode);
        // The receipt text is split on Environment.NewLine, so each assertion works on whole
        // lines. The first line is trimmed before comparing, and the amount line must match
        // exactly, dots included.
        var receipt = sale.CompactCustomerReceiptText.Split(Environment.NewLine);
        Assert.Equal("APPROVED", receipt[0].Trim());
        Assert.Contains("Amount..........: 12.50", receipt);
    }

    [Fact]
    public async Task A_partial_approval_not_allowed_is_reversed_and_declined()
    {
        // CardLimit + 100 is more than the card allows. With AllowPartialApprovals false in
        // Settings, the partial approval is reversed, so S2 ends with Sale-Reversal and a decline.
        var sale = await Sale("S2", Terminal.CardLimit + 100);

        Assert.Equal((ApprovalResult.Declined, "Insufficient funds", "Sale-Reversal"), (sale.Result, sale.Errors.Single(), Kind("S2")));
    }

    [Fact]
    public async Task Refund_is_approved_at_the_terminal()
    {
        var refund = await Payment.RefundAsync(new RefundRequest { TransactionAmount = 5m, Reference = "F1", OperatorName = "Clerk" }, RunningService.Auth);

        Assert.Equal((ApprovalResult.Approved, "Refund-Terminal"), (refund.Result, Kind("F1")));
    }

    [Fact]
    public async Task Authorization_is_approved_at_the_terminal()
    {
        var auth = await Authorize("A1", 80m);

        Assert.Equal((ApprovalResult.Approved, 80m, "PreAuth-Terminal"), (auth.Result, (decimal)auth.ApprovedAmount, Kind("A1")));
    }

    [Fact]
    public async Task Capture_goes_to_the_fe_server_with_the_auth_code()
    {
        var auth = await Authorize("A2", 80m);

        // A code the authorization never got is declined. The second capture then succeeds with
        // the real code under the same derived reference A2c.
        var wrongCode = await Capture("A2", "999999x", 80m);
        var capture = await Capture("A2", auth.AuthCode, 80m, 5m);

        Assert.Equal((ApprovalResult.Declined, "No PreAuth found for A2"), (wrongCode.Result, wrongCode.Errors.Single()));
        Assert.Equal((ApprovalResult.Approved, 85m, "Completion"), (capture.Result, (decimal)capture.ApprovedAmount, Kind("A2")));
    }

    [Fact]
    public async Task Capture_through_the_fe_server_without_an_auth_code_is_refused()
    {
        // An empty auth code fails request validation, so the call ends as an RpcException with
        // InvalidArgument rather than a declined response.
        var error = await Assert.ThrowsAsync<RpcException>(() => Capture("A1", "", 80m));

        Assert.Equal((StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueNullOrWhitespace("BankAuthCode")), (error.StatusCode, error.Status.Detail));
    }

    [Fact]
    public async Task ReAuth_goes_to_the_fe_server()
    {
        var auth = await Authorize("A3", 50m);

        var reAuth = await ReAuth("A3", 70m);

        // The re-authorization keeps the original auth code and reports the new total of 70, not
        // the 20 difference.
        Assert.Equal((ApprovalResult.Approved, 70m, auth.AuthCode, "TopUp"), (reAuth.Result, (decimal)reAuth.ApprovedAmount, reAuth.AuthCode, Kind("A3")));
    }

    [Fact]
    public async Task Each_reversal_is_approved_once_at_the_terminal()
    {
        // Sets up one original of each kind, V1 to V5, so each of the five reversal calls below
        // has its own transaction to undo.
        await Sale("V1", 10m);
        await Payment.RefundAsync(new RefundRequest { TransactionAmount = 10m, Reference = "V2", OperatorName = "Clerk" }, RunningService.Auth);
        await Authorize("V3", 10m);
        await Capture("V4", (await Authorize("V4", 10m)).AuthCode, 10m);
        await Authorize("V5", 10m);
        await ReAuth("V5", 20m);
        var sale = new SaleReversalRequest { TransactionAmount = 10m, Reference = "V1r", Invoice = "I", OriginalReference = "V1", OperatorName = "Clerk" };

        var reversals = new[]
        {
            await Payment.SaleReversalAsync(sale, RunningService.Auth),
            await Payment.RefundReversalAsync(new RefundReversalRequest { TransactionAmount = 10m, Reference = "V2r", Invoice = "I", OriginalReference = "V2", OperatorName = "Clerk" }, RunningService.Auth),
            await Payment.AuthorizationReversalAsync(new AuthorizationReversalRequest { TransactionAmount = 10m, Reference = "V3r", Invoice = "I", OriginalReference = "V3", OperatorName = "Clerk" }, RunningService.Auth),
            await Payment.AuthorizationCaptureReversalAsync(new AuthorizationCaptureReversalRequest { TransactionAmount = 10m, Reference = "V4r", Invoice = "I", OriginalReference = "V4", OperatorName = "Clerk" }, RunningService.Auth),
            await Payment.AuthorizationReAuthReversalAsync(new AuthorizationReversalRequest { TransactionAmount = 20m, Reference = "V5r", Invoice = "I", OriginalReference = "V5", OperatorName = "Clerk" }, RunningService.Auth),
        };
        // Repeating the first reversal is declined because V1 no longer holds a sale after being
        // reversed once.
        var again = await Payment.SaleReversalAsync(sale, RunningService.Auth);

        Assert.All(reversals, reversal => Assert.Equal(ApprovalResult.Approved, reversal.Result));
        // The kinds are read under the original references, so each reversal is recorded against
        // the transaction it undid.
        Assert.Equal(["Sale-Reversal", "Refund-Reversal", "PreAuth-BankReversal", "Completion-Reversal", "PreAuth-Reversal"], new[] { "V1", "V2", "V3", "V4", "V5" }.Select(Kind));
        Assert.Equal((ApprovalResult.Declined, "No Sale found for V1"), (again.Result, again.Errors.Single()));
    }

    [Fact]
    public async Task TransactionInquiry_reports_the_last_transaction_of_a_reference()
    {
        var sale = await Sale("Q1", 20m);
        // Both inquiries share the reference Q1i and differ only in the original. Q0 was never
        // used, so it is not found.
        TransactionInquiryRequest Inquiry(string original) => new() { Reference = "Q1i", OriginalReference = original, OperatorName = "Clerk" };

        var found = await Payment.TransactionInquiryAsync(Inquiry("Q1"), RunningService.Auth);
        var missing = await Payment.TransactionInquiryAsync(Inquiry("Q0"), RunningService.Auth);

        Assert.Equal((TransactionInquiryResponse.Types.TransactionInquiryResult.Approved, 20m, sale.AuthCode, sale.Invoice), (found.Result, (decimal)found.ApprovedAmount, found.AuthCode, found.Invoice));
        Assert.Equal((TransactionInquiryResponse.Types.TransactionInquiryResult.Declined, "Transaction not found"), (missing.Result, missing.Errors.Single()));
    }

    [Fact]
    public async Task Terminal_status_messages_reach_MonitorPaymentStatus_subscribers()
    {
        var (sale, status) = await Watching(() => Sale("M1", 7.25m));

        Assert.Equal((ApprovalResult.Approved, "Present card for 7.25"), (sale.Result, status.StatusMessage));
    }

    [Fact]
    public async Task CancelInProgress_ends_the_sale_at_the_terminal()
    {
        // 30 seconds of customer time keeps the sale open at the Terminal long enough for the
        // cancel to arrive. It is reset to zero so later tests on the shared Terminal are not
        // slowed.
        Terminal.CustomerTime = TimeSpan.FromSeconds(30);
        var (sale, _) = await Watching(() => Sale("C1", 9m), () => Payment.CancelInProgressAsync(new CancelInProgressRequest(), RunningService.Auth).ResponseAsync);
        Terminal.CustomerTime = TimeSpan.Zero;

        Assert.Equal((ApprovalResult.Declined, "Cancel requested"), (sale.Result, sale.Errors.Single()));
    }

    [Fact]
    public async Task Read_returns_the_card_at_the_terminal()
    {
        var read = await Media.ReadAsync(new ReadRequest(), RunningService.Auth);

        Assert.Equal((ReadResult.Success, "476173******0119", "12", "28", InputMethod.Insert), (read.Result, read.Media, read.ExpiryMonth, read.ExpiryYear, read.InputMethod));
    }

    [Fact]
    public async Task Media_cancel_ends_the_read_at_the_terminal()
    {
        Terminal.CustomerTime = TimeSpan.FromSeconds(30);
        // Same pattern as the sale cancel, with Media.Cancel sent once the read's first status has
        // arrived.
        var (read, _) = await Watching(() => Media.ReadAsync(new ReadRequest(), RunningService.Auth).ResponseAsync, () => Media.CancelAsync(new CancelRequest(), RunningService.Auth).ResponseAsync);
        Terminal.CustomerTime = TimeSpan.Zero;

        Assert.Equal((ReadResult.Failed, "Cancel requested"), (read.Result, read.Errors.Single()));
    }

    [Fact]
    public async Task Ping_reports_online_or_offline_host_from_the_line_check()
    {
        var status = new StatusContract.StatusContractClient(service.Channel);

        var online = await status.PingAsync(new PingRequest(), RunningService.Auth);
        // Ping stays Ok either way. Only the reported online status changes with the Terminal's
        // line check.
        Terminal.HostLineDown = true;
        var offlineHost = await status.PingAsync(new PingRequest(), RunningService.Auth);
        Terminal.HostLineDown = false;

        Assert.Equal((PingResult.Ok, PingResponse.Types.OnlineStatus.Online), (online.Result, online.OnlineStatusCheckResult));
        Assert.Equal((PingResult.Ok, PingResponse.Types.OnlineStatus.OfflineHost), (offlineHost.Result, offlineHost.OnlineStatusCheckResult));
    }

    [Fact]
    public async Task A_block_with_a_bad_crc_is_naked_and_resent_until_the_third_failure()
    {
        // NaksReceived accumulates on the shared Terminal, so the count from before the test is
        // the baseline.
        var naks = Terminal.NaksReceived;
        // One corrupt frame costs one NAK and a resend, and the sale is still approved. Three
        // corrupt frames cost three NAKs, then the exchange is abandoned with "Unknown error".
        // Together that is 1 + 3 = 4 NAKs over the baseline.
        Terminal.CorruptFrames = 1;
        var resent = await Sale("B1", 3m);
        Terminal.CorruptFrames = 3;
        var abandoned = await Sale("B2", 3m);

        Assert.Equal((ApprovalResult.Approved, ApprovalResult.Declined, "Unknown error"), (resent.Result, abandoned.Result, abandoned.Errors.Single()));
        Assert.Equal(naks + 4, Terminal.NaksReceived);
    }
}
