// Adyen (008) jobs through the started service against the terminal stand-in (stubs/AdyenTerminal).
using System.Net;
using System.Net.Sockets;
using Adyen.Security;
using AdyenTerminal;
using Grpc.Core;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using NorrotixOnSitePayments.Tests.Service;
using Xunit;

namespace NorrotixOnSitePayments.Tests.AdyenJobs;

/// <summary>
/// AdyenService is one gRPC service run with the JSON from Settings(). Building that JSON also
/// starts the terminal and stores it in the static Terminal through the out parameter. So Terminal
/// is set while the base constructor arguments are evaluated, before any test in the class runs.
/// </summary>
public sealed class AdyenService() : RunningService(Settings()), IDisposable
{
    /// <summary>
    /// Static, so every AdyenJobsTests instance reaches the same terminal through its Terminal
    /// property. It holds whatever PaymentSection last assigned.
    /// </summary>
    public static Terminal Terminal;

    /// <summary>
    /// With $$, single braces stay literal JSON and only {{...}} interpolates. The returned Payment
    /// section is spliced in as a further property of the root object.
    /// </summary>
    private static string Settings() => $$"""
        { "UseSimulator": true, "Common": { "Currency": "EUR", "PosClientName": "POS", "PosClientVersion": "1.0", "Locale": "en-US" },
          {{PaymentSection(out Terminal)}} }
        """;

    /// <summary>
    /// Starts a terminal stand-in and gives the Payment section for Adyen against it, the credentials stored the way
    /// 008's AdyenConfigurationExtensions.DecryptCredentials reads them back.
    /// </summary>
    internal static string PaymentSection(out Terminal terminal, string adyenSettings = "")
    {
        // The terminal listens on terminalPort, which the service dials as PedPort. The service
        // listens on listenerPort as StatusListenerPort, and the terminal posts its notifications
        // to the /DisplayNotifications/TerminalNotification path there.
        int terminalPort = RunningService.FreePort(), listenerPort = RunningService.FreePort();
        // The terminal is handed these key details in plain form, while the configuration carries
        // the same identifier and password encrypted with Stored. Once the service decrypts them,
        // both sides hold the same values.
        var key = new EncryptionCredentialDetails { KeyIdentifier = "StandInKey", Password = "stand-in passphrase", KeyVersion = 1, AdyenCryptoVersion = 1 };
        terminal = new Terminal(terminalPort, key, $"http://127.0.0.1:{listenerPort}/DisplayNotifications/TerminalNotification");
        // Encrypts with the fixed key name "OnSitePaymentsAdyenCredentialKey" in deterministic
        // mode, so the same input yields the same stored text on every run.
        string Stored(string value) => EncryptionHelper.Encrypt(value, "OnSitePaymentsAdyenCredentialKey", useDeterministicEncryption: true);
        // adyenSettings is pasted verbatim just before "AdyenCredentials". A caller passing extra
        // properties must end them with a comma; the empty default leaves the section as shown.
        return $$"""
            "Payment": { "PaymentProvider": "Adyen", "TerminalId": "V400m-324688179", "Adyen": { "PedAddress": "127.0.0.1", "PedPort": {{terminalPort}},
                "StatusListenerPort": {{listenerPort}}, {{adyenSettings}}"AdyenCredentials": { "KeyVersion": 1, "AdyenCryptoVersion": 1,
                  "KeyIdentifier": "{{Stored(key.KeyIdentifier)}}", "Password": "{{Stored(key.Password)}}" } } }
            """;
    }


    /// <summary>
    /// Dispose() here calls the non-explicit Dispose visible on this class. It runs first, so the
    /// service shuts down before its terminal is disposed.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose();
        Terminal.Dispose();
    }
}

/// <summary>
/// xUnit builds one AdyenService for the whole class and a new AdyenJobsTests for each test.
/// Per-test state on the shared terminal is therefore reset in the constructor.
/// </summary>
public class AdyenJobsTests : IClassFixture<AdyenService>
{
    /// <summary>
    /// All three clients share the service's single channel.
    /// </summary>
    private readonly PaymentContract.PaymentContractClient _payment;
    private readonly MediaContract.MediaContractClient _media;
    private readonly StatusContract.StatusContractClient _status;
    private static Terminal Terminal => AdyenService.Terminal;

    /// <summary>
    /// Resets the shared terminal before every test: no customer delay, no simulated timeouts, and
    /// an empty Received list. Assertions on Received then see only the requests of the current
    /// test.
    /// </summary>
    public AdyenJobsTests(AdyenService service)
    {
        (_payment, _media, _status) = (new(service.Channel), new(service.Channel), new(service.Channel));
        (Terminal.CustomerTime, Terminal.SimulateTimeouts) = (TimeSpan.Zero, false);
        Terminal.Received.Clear();
    }

    /// <summary>
    /// The reference is "R" plus the amount, e.g. 12.34m gives "R12.34". Later tests pass that
    /// string back as OriginalReference.
    /// </summary>
    private static SaleRequest Sale(decimal amount) => new() { TransactionAmount = amount, Reference = "R" + amount, OperatorName = "Clerk", GpsStoreApprovalDetails = new() { CustomerId = "C-1" } };

    /// <summary>
    /// Polls every 50 ms, at most 200 times (about 10 s), until the terminal has received a request
    /// whose text starts with category. It returns without error if none arrives.
    /// </summary>
    private static async Task Until(string category)
    {
        for (var i = 0; i < 200 && !Terminal.Received.Any(r => r.StartsWith(category)); i++)
        {
            await Task.Delay(50);
        }
    }

    [Fact]
    public async Task Sale_is_approved_for_its_amount_and_reference_and_its_reversal_names_it()
    {
        // The reversal names the sale through its Invoice and through OriginalReference "R12.34",
        // which is the sale's own reference.
        var sale = await _payment.SaleAsync(Sale(12.34m), RunningService.Auth);
        var reversal = await _payment.SaleReversalAsync(new SaleReversalRequest { TransactionAmount = 12.34m, Reference = "V1", OriginalReference = "R12.34", OperatorName = "Clerk", Invoice = sale.Invoice }, RunningService.Auth);

        // The masked card number comes from the terminal's approval.
        Assert.Equal((ApprovalResult.Approved, 12.34m, "R12.34", "411111******1111"), (sale.Result, (decimal)sale.ApprovedAmount, sale.Reference, sale.CardNumber));
        Assert.Equal((ApprovalResult.Approved, 12.34m, sale.Invoice), (reversal.Result, (decimal)reversal.TransactionAmount, reversal.Invoice));
    }

    [Fact]
    public async Task Refund_is_approved_for_its_amount()
    {
        var refund = await _payment.RefundAsync(new RefundRequest { TransactionAmount = 5m, Reference = "F1", OperatorName = "Clerk" }, RunningService.Auth);

        Assert.Equal((ApprovalResult.Approved, "F1"), (refund.Result, refund.Reference));
        // Single() requires the refund to have reached the terminal as exactly one request, and
        // that request must contain "Payment".
        Assert.Contains("Payment", Terminal.Received.Single());
    }

    [Fact]
    public async Task Inquiry_finds_an_earlier_sale_by_its_sequence_id_and_an_unknown_one_is_not_found()
    {
        // Inquiry is keyed by the sale's SequenceId. Passing "1", which no sale returned, must
        // make the service answer NotFound.
        var sale = await _payment.SaleAsync(Sale(7m), RunningService.Auth);
        TransactionInquiryRequest Inquiry(string sequenceId) => new() { Reference = "Q1", OriginalReference = "R7", OperatorName = "Clerk", OriginalSequenceId = sequenceId };

        var found = await _payment.TransactionInquiryAsync(Inquiry(sale.SequenceId), RunningService.Auth);
        var error = await Assert.ThrowsAsync<RpcException>(() => _payment.TransactionInquiryAsync(Inquiry("1"), RunningService.Auth).ResponseAsync);

        Assert.Equal((TransactionInquiryResponse.Types.TransactionInquiryResult.Approved, 7m, sale.Invoice), (found.Result, (decimal)found.ApprovedAmount, found.Invoice));
        Assert.Equal((StatusCode.NotFound, "Transaction not found."), (error.StatusCode, error.Status.Detail));
    }

    /// <summary>
    /// Customer time of 1.5 s plus simulated timeouts makes the service ask the terminal for
    /// TransactionStatus at least twice before the sale completes as approved.
    /// </summary>
    [Fact]
    public async Task A_sale_past_its_timeout_is_inquired_about_while_in_progress_until_it_completes()
    {
        (Terminal.CustomerTime, Terminal.SimulateTimeouts) = (TimeSpan.FromSeconds(1.5), true);

        var sale = await _payment.SaleAsync(Sale(9m), RunningService.Auth);

        Assert.Equal((ApprovalResult.Approved, 9m), (sale.Result, (decimal)sale.ApprovedAmount));
        Assert.True(Terminal.Received.Count(r => r.StartsWith("TransactionStatus")) >= 2);
    }

    [Fact]
    public async Task CancelInProgress_aborts_the_sale_waiting_at_the_terminal()
    {
        // A 30 s customer delay keeps the sale open at the terminal. The call is started without
        // awaiting it, and Until("Payment") waits until the terminal holds the request, so the
        // cancel has something to abort.
        Terminal.CustomerTime = TimeSpan.FromSeconds(30);
        var sale = _payment.SaleAsync(Sale(3m), RunningService.Auth).ResponseAsync;
        await Until("Payment");

        await _payment.CancelInProgressAsync(new CancelInProgressRequest(), RunningService.Auth);

        // Both awaits use the same task, so the response is read only once.
        Assert.Equal((ApprovalResult.Declined, "Transaction aborted"), ((await sale).Result, (await sale).Errors.Single()));
    }

    [Fact]
    public async Task Read_returns_the_presented_card_and_closes_the_reader()
    {
        var read = await _media.ReadAsync(new ReadRequest(), RunningService.Auth);

        Assert.Equal((ReadResult.Success, "4111111111111111", "12", "30", InputMethod.Contactless), (read.Result, read.Media, read.ExpiryMonth, read.ExpiryYear, read.InputMethod));
        // Closing the reader shows up as an EnableService request, which must be the last one the
        // terminal received.
        Assert.StartsWith("EnableService", Terminal.Received.Last());
    }

    [Fact]
    public async Task Cancel_aborts_the_card_read_waiting_at_the_terminal()
    {
        // Same pattern as the sale cancel: the read waits at the terminal until
        // Until("CardAcquisition") confirms the request, then Cancel ends it.
        Terminal.CustomerTime = TimeSpan.FromSeconds(30);
        var read = _media.ReadAsync(new ReadRequest(), RunningService.Auth).ResponseAsync;
        await Until("CardAcquisition");

        await _media.CancelAsync(new CancelRequest(), RunningService.Auth);

        Assert.Equal(ReadResult.Canceled, (await read).Result);
    }

    [Fact]
    public async Task Ping_reports_the_terminal_online()
    {
        var ping = await _status.PingAsync(new PingRequest(), RunningService.Auth);

        Assert.Equal(("Adyen", PingResult.Ok, PingResponse.Types.OnlineStatus.Online), (ping.Provider, ping.Result, ping.OnlineStatusCheckResult));
    }

    [Fact]
    public async Task A_terminal_notification_reaches_status_subscribers()
    {
        // The 20 s deadline bounds the loop below. If nothing ever arrives, MoveNext completes by
        // failing, and awaiting it throws.
        using var call = _payment.MonitorPaymentStatus(new MonitorPaymentStatusRequest(), RunningService.Auth, DateTime.UtcNow.AddSeconds(20));
        var next = call.ResponseStream.MoveNext();
        while (!next.IsCompleted)
        {
            // Sent again until it arrives: the subscription and the listener may still be starting.
            _ = Terminal.NotifyAsync("Card inserted");
            // Waits for the next message or 200 ms, whichever comes first, then loops to resend.
            await Task.WhenAny(next, Task.Delay(200));
        }

        Assert.True(await next);
        Assert.Equal("Card inserted", call.ResponseStream.Current.StatusMessage);
    }

    [Fact]
    public async Task Jobs_that_need_gps_or_a_terminal_invoice_are_refused_with_their_message()
    {
        // Three jobs that must be refused before anything reaches the terminal. Task.WhenAll keeps
        // the errors in the order of the calls.
        var authorization = new AuthorizationRequest { TransactionAmount = 4m, Reference = "A1", OperatorName = "Clerk", GpsStoreApprovalDetails = new() { CustomerId = "C-1" } };
        var refundReversal = new RefundReversalRequest { TransactionAmount = 4m, Reference = "V2", OriginalReference = "F1", OperatorName = "Clerk", Invoice = "____" };
        var saleReversal = new SaleReversalRequest { TransactionAmount = 4m, Reference = "V3", OriginalReference = "R4", OperatorName = "Clerk", Invoice = "____" };

        var errors = await Task.WhenAll(
            Assert.ThrowsAsync<RpcException>(() => _payment.AuthorizationAsync(authorization, RunningService.Auth).ResponseAsync),
            Assert.ThrowsAsync<RpcException>(() => _payment.RefundReversalAsync(refundReversal, RunningService.Auth).ResponseAsync),
            Assert.ThrowsAsync<RpcException>(() => _payment.SaleReversalAsync(saleReversal, RunningService.Auth).ResponseAsync));

        // The refund reversal fails with InvalidArgument on its merchant id; the other two fail
        // with FailedPrecondition.
        Assert.Equal((StatusCode.FailedPrecondition, StatusCode.InvalidArgument, StatusCode.FailedPrecondition), (errors[0].StatusCode, errors[1].StatusCode, errors[2].StatusCode));
        Assert.StartsWith("GPS details are required", errors[0].Status.Detail);
        Assert.Equal("Invalid GpsPaymentMerchantId. GpsPaymentMerchantId can't be empty.", errors[1].Status.Detail);
        Assert.StartsWith("Invalid invoice format", errors[2].Status.Detail);
        // An empty Received list shows that none of the three requests reached the terminal.
        Assert.Empty(Terminal.Received);
    }
}
