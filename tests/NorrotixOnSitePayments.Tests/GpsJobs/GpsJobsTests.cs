// Gps (010) jobs through the started service against the gateway stand-in (stubs/Hosts GpsGateway),
// with the Adyen terminal stand-in as the payment provider.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using Adyen.Security;
using AdyenTerminal;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Gps.Models;
using NorrotixOnSitePayments.Tests.Service;
using Xunit;
using G = Norrotix.OnSitePayments.Contracts.GiftCard;

namespace NorrotixOnSitePayments.Tests.GpsJobs;

/// <summary>
/// The primary constructor passes Settings() to RunningService, so Settings runs before the base
/// constructor, starting the gateway and filling the static fields first.
/// </summary>
public sealed class GpsService() : RunningService(Settings()), IDisposable
{
    /// <summary>
    /// Static because Settings runs as a base constructor argument, before any instance field
    /// exists; the offline test also replaces Gateway.
    /// </summary>
    public static Terminal Terminal;
    public static WebApplication Gateway;
    public static int GatewayPort;

    private static string Settings()
    {
        // The port is stored in the same call so the offline test can restart the gateway at the
        // address the settings name.
        Gateway = Hosts.GpsGateway.Start(GatewayPort = RunningService.FreePort());
        // Stored the way 010's GpsConfigurationExtensions.PrepareGpsCredentials writes them.
        string Stored(string value) => EncryptionHelper.Encrypt(value, "<ENCRYPTION_KEY>", true);
        // $$ makes {{...}} the interpolation holes, so single braces stay as JSON. ClientId and
        // ClientSecret are stored encrypted, and PaymentSection adds the terminal section with
        // tokenization on and returns the terminal through out.
        return $$"""
            { "UseSimulator": true, "Common": { "Currency": "USD", "PosClientName": "POS", "PosClientVersion": "1.0", "Locale": "en-US" },
              "Gps": { "TokenServer": "http://127.0.0.1:{{GatewayPort}}", "ApiServer": "http://127.0.0.1:{{GatewayPort}}", "PassportClient": "POS",
                "ClientId": "{{Stored("pos-client")}}", "ClientSecret": "{{Stored("pos-secret")}}", "GpsPaymentMerchantId": "42" },
              "GiftCard": { "GiftCardProvider": "Gps", "Gps": { "MerchantId": "43" } },
              {{AdyenJobs.AdyenService.PaymentSection(out Terminal, "\"IsTokenizationEnabled\": true, ")}} }
            """;
    }


    /// <summary>
    /// The service stops first, then the terminal, then whichever gateway instance is current.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose();
        Terminal.Dispose();
        Gateway.StopAsync().Wait();
    }
}

/// <summary>
/// All tests share one service, gateway and queue, so they use separate cards and references.
/// </summary>
public class GpsJobsTests(GpsService service) : IClassFixture<GpsService>
{
    private readonly PaymentContract.PaymentContractClient _payment = new(service.Channel);
    private readonly G.GiftCardContract.GiftCardContractClient _giftCard = new(service.Channel);
    private readonly StatusContract.StatusContractClient _status = new(service.Channel);
    private static readonly Metadata Auth = RunningService.Auth;
    private const string Clerk = "Clerk", Card1 = "8000000000000001", Card2 = "8000000000000002";

    private static GpsStoreApprovedTransactionDetails Customer => new() { CustomerId = "C-1" };

    /// <summary>
    /// The reference comes from the amount: Sale(30m) uses "R30" and Sale(12m) uses "R12", which
    /// the reversal's OriginalReference points to.
    /// </summary>
    private static SaleRequest Sale(decimal amount, string token = "") => new() { TransactionAmount = amount, Reference = "R" + amount, OperatorName = Clerk, PaymentToken = token, GpsStoreApprovalDetails = Customer };

    /// <summary>
    /// The number of sales stored while the gateway was unreachable.
    /// </summary>
    private async Task<int> QueuedAsync() => (await _status.GetOfflineGpsTransactionCountAsync(new GetOfflineGpsTransactionCountRequest(), Auth)).Count;

    [Fact]
    public async Task A_gift_card_is_activated_reloaded_and_its_balance_follows()
    {
        var activate = await _giftCard.ActivateAsync(new() { CardNumber = Card1, Pin = "1234", Amount = 25m }, Auth);
        var reload = await _giftCard.ReloadAsync(new() { CardNumber = Card1, Pin = "1234", Amount = 10m }, Auth);
        var balance = await _giftCard.BalanceInquiryAsync(new() { CardNumber = Card1, Pin = "1234" }, Auth);
        var again = await _giftCard.ActivateAsync(new() { CardNumber = Card1, Pin = "1234", Amount = 5m }, Auth);

        // Activation at 25 plus a reload of 10 gives 35, and the balance inquiry agrees.
        Assert.Equal((G.ApprovalResult.Approved, 25m, 35m, 35m), (activate.Result, (decimal)activate.Balance, (decimal)reload.Balance, (decimal)balance.Balance));
        // Activating the card a second time is declined with the gateway's error.
        Assert.Equal((G.ApprovalResult.Declined, "CARD_INVALID: Card not usable for activate"), (again.Result, again.Errors.Single()));
    }

    [Fact]
    public async Task A_gift_card_sale_is_reversed_refunded_and_the_refund_reversed()
    {
        await _giftCard.ActivateAsync(new() { CardNumber = Card2, Pin = "4321", Amount = 50m }, Auth);
        var sale = await _giftCard.SaleAsync(new() { CardNumber = Card2, Pin = "4321", Amount = 20m }, Auth);
        var reversal = await _giftCard.SaleReversalAsync(new() { Amount = 20m, ProviderTransactionDetails = sale.ProviderTransactionDetails }, Auth);
        var refund = await _giftCard.RefundAsync(new() { CardNumber = Card2, Pin = "4321", Amount = 5m }, Auth);
        var refundReversal = await _giftCard.RefundReversalAsync(new() { CardNumber = Card2, Pin = "4321", Amount = 5m }, Auth);
        var unknown = await _giftCard.SaleReversalAsync(new() { Amount = 1m, ProviderTransactionDetails = new() { PaymentReference = "SV0" } }, Auth);

        Assert.Equal((G.ApprovalResult.Approved, 20m, 30m), (sale.Result, (decimal)sale.ApprovedAmount, (decimal)sale.Balance));
        // The sale of 20 takes 50 down to 30, the reversal restores 50, a refund of 5 raises it to
        // 55, and reversing that refund returns 50.
        Assert.Equal((50m, 55m, 50m), ((decimal)reversal.Balance, (decimal)refund.Balance, (decimal)refundReversal.Balance));
        // SV0 references no sale, so it is declined with that reference named.
        Assert.Equal((G.ApprovalResult.Declined, "RESOURCE_STATE_INVALID: Reference SV0 not usable"), (unknown.Result, unknown.Errors.Single()));
    }

    [Fact]
    public async Task Gift_card_reversals_without_a_card_or_reference_are_refused_with_the_providers_message()
    {
        var refundReversal = await Assert.ThrowsAsync<RpcException>(() => _giftCard.RefundReversalAsync(new() { Amount = 5m }, Auth).ResponseAsync);
        var saleReversal = await Assert.ThrowsAsync<RpcException>(() => _giftCard.SaleReversalAsync(new() { Amount = 5m }, Auth).ResponseAsync);

        // Both are refused before reaching the gateway, as InvalidArgument with the provider's own
        // detail text.
        Assert.Equal((StatusCode.InvalidArgument, "Missing card number - GPS can only process RefundReversal with CardNumber. Returning failure"), (refundReversal.StatusCode, refundReversal.Status.Detail));
        Assert.Equal("Either PaymentReference or CardNumber must be provided.", saleReversal.Status.Detail);
    }

    [Fact]
    public async Task A_terminal_sale_is_stored_and_its_token_sells_refunds_and_reverses_through_the_gateway()
    {
        // With no token the sale goes through the terminal, and the result is stored so its token
        // can be used later.
        var sale = await _payment.SaleAsync(Sale(30m), Auth);
        var tokenSale = await _payment.SaleAsync(Sale(12m, sale.PaymentToken), Auth);
        var reversal = new SaleReversalRequest { TransactionAmount = 12m, Reference = "V1", OriginalReference = "R12", OperatorName = Clerk, Invoice = tokenSale.Invoice };
        var reversed = await _payment.SaleReversalAsync(reversal, Auth);
        // The same reversal is sent twice; the second one is declined because the payment was
        // already reversed.
        var again = await _payment.SaleReversalAsync(reversal, Auth);
        var refund = await _payment.RefundAsync(new() { TransactionAmount = 5m, Reference = "F1", OperatorName = Clerk, PaymentToken = sale.PaymentToken }, Auth);
        var refundReversal = await _payment.RefundReversalAsync(new() { TransactionAmount = 5m, Reference = "V2", OriginalReference = "F1", OperatorName = Clerk, Invoice = refund.Invoice }, Auth);

        // The token is "customer:payment reference:" with the last part empty; compare the offline
        // case below, where the middle part is empty and the offline id comes last.
        Assert.Equal((true, $"C-1:{sale.GpsPaymentTransactionDetails.PaymentReference}:"), (sale.GpsPaymentTransactionDetails.IsSuccess, sale.PaymentToken));
        Assert.Equal((ApprovalResult.Approved, 12m, "411111******1111"), (tokenSale.Result, (decimal)tokenSale.ApprovedAmount, tokenSale.CardNumber));
        Assert.All([reversed, refundReversal], response => Assert.Equal(ApprovalResult.Approved, response.Result));
        Assert.Equal(ApprovalResult.Approved, refund.Result);
        Assert.StartsWith("RESOURCE_STATE_INVALID: RESOURCE_STATE_INVALID(Cannot refund PR", again.Errors.Single());
    }

    [Fact]
    public async Task An_authorization_is_stored_re_authorized_captured_and_reversed_through_the_gateway()
    {
        var auth = await _payment.AuthorizationAsync(new() { TransactionAmount = 20m, Reference = "A1", OperatorName = Clerk, GpsStoreApprovalDetails = Customer }, Auth);
        // Re-authorizes the same invoice from 20 to 25.
        var reAuth = await _payment.AuthorizationReAuthAsync(new() { TransactionAmount = 25m, Reference = "A2", OperatorName = Clerk, Invoice = auth.Invoice }, Auth);
        // The capture is 22 plus a tip of 3, which equals the 25 authorized, and the approved
        // amount is 25.
        var capture = new AuthorizationCaptureRequest { TransactionAmount = 22m, TipAmount = 3m, AuthorizedAmount = 25m, Reference = "A3", OperatorName = Clerk, Invoice = auth.Invoice };
        var captured = await _payment.AuthorizationCaptureAsync(capture, Auth);
        // A second capture of the same invoice is declined with ResourceStateInvalid.
        var twice = await _payment.AuthorizationCaptureAsync(capture, Auth);
        var captureReversal = await _payment.AuthorizationCaptureReversalAsync(new() { TransactionAmount = 25m, Reference = "A4", OriginalReference = "A3", OperatorName = Clerk, Invoice = auth.Invoice }, Auth);
        var tokenAuth = await _payment.AuthorizationAsync(new() { TransactionAmount = 8m, Reference = "A5", OperatorName = Clerk, PaymentToken = auth.PaymentToken, GpsStoreApprovalDetails = Customer }, Auth);
        var reversed = await _payment.AuthorizationReversalAsync(new() { TransactionAmount = 8m, Reference = "A6", OriginalReference = "A5", OperatorName = Clerk, Invoice = tokenAuth.Invoice }, Auth);

        Assert.Equal((25m, 25m), ((decimal)reAuth.ApprovedAmount, (decimal)captured.ApprovedAmount));
        Assert.All([reAuth, captured, tokenAuth], response => Assert.Equal(ApprovalResult.Approved, response.Result));
        Assert.All([captureReversal, reversed], response => Assert.Equal(ApprovalResult.Approved, response.Result));
        Assert.Equal((ApprovalResult.Declined, GpsTransactionResponse.Types.GpsApprovalResult.ResourceStateInvalid), (twice.Result, twice.GpsTransactionResponse.Result));
    }

    [Fact]
    public void A_capture_refused_without_an_error_name_is_declined()
    {
        // Builds a capture response directly, with status ERROR and null for the fields after the
        // message, and maps it without going to the gateway.
        var refused = new GpsCaptureResponse("ERROR", "E1", "Refused", null, null).ToAuthorizationResponse(new AuthorizationCaptureRequest { TransactionAmount = 5m, Reference = "C1" }, "1");
        Assert.Equal((ApprovalResult.Declined, GpsTransactionResponse.Types.GpsApprovalResult.Declined), (refused.Result, refused.GpsTransactionResponse.Result));
    }

    [Fact]
    public async Task A_terminal_refund_is_reversed_once_through_the_gateway()
    {
        // A refund with no token goes through the terminal.
        var refund = await _payment.RefundAsync(new() { TransactionAmount = 4m, Reference = "F2", OperatorName = Clerk }, Auth);
        var reversal = new RefundReversalRequest { TransactionAmount = 4m, Reference = "V3", OriginalReference = "F2", OperatorName = Clerk, Invoice = refund.Invoice };

        Assert.Equal(ApprovalResult.Approved, (await _payment.RefundReversalAsync(reversal, Auth)).Result);
        // Only the first reversal is approved; the repeat is declined.
        Assert.Equal(ApprovalResult.Declined, (await _payment.RefundReversalAsync(reversal, Auth)).Result);
    }

    [Fact]
    public async Task A_sale_made_while_the_gateway_is_down_is_queued_and_sent_by_the_sync_once_it_is_back()
    {
        Assert.Equal((GpsConnectionResult.Ok, 0), ((await _status.PingAsync(new PingRequest(), Auth)).GpsResult, await QueuedAsync()));
        // While the gateway is stopped, ping reports Error, yet the sale is still approved and one
        // entry is queued.
        await GpsService.Gateway.StopAsync();
        var down = await _status.PingAsync(new PingRequest(), Auth);
        var sale = await _payment.SaleAsync(Sale(7.5m), Auth);
        var queued = await QueuedAsync();
        // Restarted on the same port because the service's settings fix that URL.
        GpsService.Gateway = Hosts.GpsGateway.Start(GpsService.GatewayPort);

        await SyncOncePassAsync();
        var refund = await _payment.RefundAsync(new() { TransactionAmount = 7.5m, Reference = "F3", OperatorName = Clerk, PaymentToken = sale.PaymentToken }, Auth);

        Assert.Equal((GpsConnectionResult.Error, ApprovalResult.Approved, 1), (down.GpsResult, sale.Result, queued));
        // The offline sale's token is "C-1::<offline id>": no payment reference yet, with the
        // offline id as the third part.
        Assert.Equal($"C-1::{sale.GpsPaymentTransactionDetails.OfflineAuthId}", sale.PaymentToken);
        // After the sync pass the queue is empty, and the token can be refunded through the
        // gateway.
        Assert.Equal((0, ApprovalResult.Approved), (await QueuedAsync(), refund.Result));
    }

    /// <summary>
    /// The sync service's loop waits 2 minutes, then 10 between passes, with no setting to shorten
    /// that: its per-row step runs here over the service's queue, deleting what it sent as the loop does.
    /// </summary>
    private async Task SyncOncePassAsync()
    {
        // The test project does not reference the service's assembly: it is loaded from the started copy.
        var built = Path.Combine(service.Folder, "Norrotix.OnSitePayments.Service.dll");
        // Resolves the service's dependencies from its own deps file. The handlers are added to
        // the default load context each time this method runs.
        var resolver = new AssemblyDependencyResolver(built);
        AssemblyLoadContext.Default.Resolving += (context, name) => resolver.ResolveAssemblyToPath(name) is { } path ? context.LoadFromAssemblyPath(path) : null;
        AssemblyLoadContext.Default.ResolvingUnmanagedDll += (_, name) => resolver.ResolveUnmanagedDllToPath(name) is { } path ? System.Runtime.InteropServices.NativeLibrary.Load(path) : 0;
        Type Type(string name) => AssemblyLoadContext.Default.LoadFromAssemblyPath(built).GetType("Norrotix.OnSitePayments.Service." + name);
        // IsTestRun makes AddGpsServices register all but the timed sync, on the queue file named here.
        var settings = new ConfigurationBuilder().AddJsonFile(Path.Combine(service.Folder, "appsettings.json")).AddInMemoryCollection(new Dictionary<string, string> { ["IsTestRun"] = "true", ["GpsOfflineTrxQueueDbPath"] = Path.Combine(service.Folder, "messages.sqlite") }).Build();
        // Builds a separate container the way the service does, and AddGpsServices then adds the
        // Gps registrations to it.
        var services = new ServiceCollection().AddMemoryCache().AddHttpClient().AddScoped(typeof(IPaymentProvider), Type("FallbackPaymentProvider"));
        // AddGpsServices is a static extension method, so it is invoked with a null target and the
        // collection and configuration as arguments.
        Type("Extensions.PaymentProviderExtensions").GetMethod("AddGpsServices").Invoke(null, [services, settings]);
        var provider = services.BuildServiceProvider();
        // dynamic lets ReadDataAsync and DeleteDataAsync bind at run time on a type this project
        // does not reference.
        dynamic queue = provider.GetService(Type("TransactionSync.GpsOfflineTransactionDbAccess"));
        var sync = Type("TransactionSync.GpsOfflineTransactionSyncService");
        // The per-row step is private, hence NonPublic | Instance.
        var step = sync.GetMethod("ProcessTransactionFromQueueAsync", BindingFlags.NonPublic | BindingFlags.Instance);
        // ActivatorUtilities fills the constructor's parameters from the provider.
        var instance = ActivatorUtilities.CreateInstance(provider, sync);
        foreach (var row in await queue.ReadDataAsync())
        {
            // A row is deleted only when the step returns true, so a row that fails to send stays
            // queued.
            if (await (Task<bool>)step.Invoke(instance, new object[] { row }))
            {
                await queue.DeleteDataAsync(row.Id);
            }
        }
    }
}
