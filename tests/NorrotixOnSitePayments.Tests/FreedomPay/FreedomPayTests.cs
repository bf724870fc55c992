/*
 * Runs the service with the FreedomPay payment provider against a local controller and drives
 * payment, media, status and configuration jobs over gRPC. Each test checks the gRPC result, the
 * controller's state, the FCC files written to a temporary folder, or the service's log.
 * FreedomPayService serializes the static Config to JSON, with enums as names and nulls omitted,
 * and hands it to RunningService as settings. All tests in the class share that one service and
 * controller through the class fixture. WaitForCard polls the controller so a cancel is sent only
 * while a job waits for a card.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using FreedomPayStandIn;
using Grpc.Core;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using NorrotixOnSitePayments.Tests.Service;
using Xunit;

namespace NorrotixOnSitePayments.Tests.FreedomPay;

/// <summary>014 with Payment:PaymentProvider FreedomPay, against the controller stand-in (also its Freeway health check).</summary>
public sealed class FreedomPayService() : RunningService(JsonSerializer.Serialize(Config, new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() }, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull }))
{
    // Static fields initialize in textual order. Controller and Fcc must stay above Config, which
    // reads Controller.Port for both the FCC server port and the Freeway URL, and Fcc for the
    // installation path.
    public static readonly FreedomPayController Controller = new(0, TimeSpan.FromSeconds(1.5));
    // A new temporary folder serves as the FCC installation path. The configuration test writes
    // its config files into it.
    public static readonly string Fcc = Directory.CreateTempSubdirectory("fcc").FullName;
    // Besides feeding the service's settings, Config is reused by the configuration test as the
    // base of its SetRequest.
    public static readonly OpsConfiguration Config = new()
    {
        Common = new() { Currency = "CHF", PosClientName = "POS", PosClientVersion = "1.0", Locale = "de-CH" },
        Payment = new()
        {
            PaymentProvider = "FreedomPay", TerminalId = "T1",
            FreedomPay = new()
            {
                StoreId = "S1",
                FccConfiguration = new()
                {
                    FccInstallationPath = Fcc, CardStoreUrl = "http://127.0.0.1/cards", ReceiptFormatter = "Default",
                    FccServer = new() { Port = Controller.Port, FreewayServerUrl = $"http://127.0.0.1:{Controller.Port}/", OfflineFloorLimit = "0" },
                    FccClient = new() { TetraDefaultDeviceType = "iCT250", TeliumDefaultDeviceType = "iPP350", PaymentGatewayUrl = "http://127.0.0.1/gw" }
                }
            }
        }
    };
}

public class FreedomPayTests(FreedomPayService service) : IClassFixture<FreedomPayService>
{
    /// <summary>
    /// These properties create a new client on the shared channel at each access.
    /// </summary>
    private PaymentContract.PaymentContractClient Payment => new(service.Channel);
    private MediaContract.MediaContractClient Media => new(service.Channel);
    private static readonly GpsStoreApprovedTransactionDetails Gps = new() { CustomerId = "C01" };

    /// <summary>
    /// The basket holds one item priced at the whole total with zero tax, so the basket always
    /// agrees with the transaction amount.
    /// </summary>
    private static TransactionBasketDetails Basket(decimal total) => new() { TransactionTotal = total, TaxTotal = 0m, TransactionItems = { new TransactionBasketItem { Quantity = 1m, TotalPriceBeforeDiscounts = total, TotalPriceAfterDiscounts = total, ProductCode = "P1", Name = "Item" } } };

    /// <summary>
    /// Reference is "S" plus the amount, e.g. 9m gives "S9". Returning ResponseAsync lets the
    /// cancel test start a sale and await it later.
    /// </summary>
    private Task<SaleResponse> Sale(decimal amount) =>
        Payment.SaleAsync(new SaleRequest { TransactionAmount = amount, Reference = "S" + amount, OperatorName = "Clerk", GpsStoreApprovalDetails = Gps, TransactionBasketDetails = Basket(amount) }, RunningService.Auth).ResponseAsync;

    [Fact]
    public async Task Sale_is_approved_with_the_card_the_reader_holds()
    {
        var sale = await Sale(12.34m);

        Assert.Equal((ApprovalResult.Approved, 12.34m, "VS", "411111******1111", "S12.34"), (sale.Result, (decimal)sale.ApprovedAmount, sale.CardBrand, sale.CardNumber, sale.Reference));
        // The invoice is "FP", six digits, an underscore, then more text. Other tests split on '_'
        // to recover the first part.
        Assert.Matches("^FP\\d{6}_.+$", sale.Invoice);
    }

    [Fact]
    public async Task Sale_over_the_card_limit_is_declined_with_the_controllers_error()
    {
        // 1500 exceeds the controller's card limit, and its error code and text come back as the
        // single error.
        var sale = await Sale(1500m);

        Assert.Equal((ApprovalResult.Declined, "3001: Declined: over the card limit"), (sale.Result, sale.Errors.Single()));
    }

    [Fact]
    public async Task Refund_with_the_token_of_a_sale_is_approved()
    {
        var sale = await Sale(5m);
        // The refund carries no card data of its own, only the PaymentToken the sale returned.
        var refund = await Payment.RefundAsync(new RefundRequest { TransactionAmount = 2m, Reference = "R1", OperatorName = "Clerk", PaymentToken = sale.PaymentToken }, RunningService.Auth);

        Assert.Equal((ApprovalResult.Approved, "R1"), (refund.Result, refund.Reference));
    }

    [Fact]
    public async Task Sale_reversal_voids_once_then_the_controller_refuses()
    {
        var sale = await Sale(7m);
        var reversal = new SaleReversalRequest { TransactionAmount = 7m, Reference = "V1", OriginalReference = "S7", Invoice = sale.Invoice, OperatorName = "Clerk" };

        Assert.Equal(ApprovalResult.Approved, (await Payment.SaleReversalAsync(reversal, RunningService.Auth)).Result);
        // The identical reversal sent a second time is declined. Code 3002 names the invoice part
        // before '_', e.g. "FP123456" from "FP123456_x".
        var again = await Payment.SaleReversalAsync(reversal, RunningService.Auth);
        Assert.Equal((ApprovalResult.Declined, $"3002: No transaction {sale.Invoice.Split('_')[0]} to Void"), (again.Result, again.Errors.Single()));
    }

    [Fact]
    public async Task Sale_reversal_with_an_invoice_not_of_the_providers_form_is_refused()
    {
        // "FP1" has no underscore, so it does not match the invoice pattern ^(.+)_(.+)$ and the
        // call ends with InvalidArgument.
        var reversal = new SaleReversalRequest { TransactionAmount = 7m, Reference = "V2", OriginalReference = "S7", Invoice = "FP1", OperatorName = "Clerk" };

        var error = await Assert.ThrowsAsync<RpcException>(() => Payment.SaleReversalAsync(reversal, RunningService.Auth).ResponseAsync);
        Assert.Equal((StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustMatchRegex("invoice", "^(.+)_(.+)$")), (error.StatusCode, error.Status.Detail));
    }

    [Fact]
    public async Task Authorization_then_capture_with_a_tip_reauthorizes_and_captures_the_total()
    {
        var auth = await Payment.AuthorizationAsync(new AuthorizationRequest { TransactionAmount = 20m, Reference = "A1", OperatorName = "Clerk", GpsStoreApprovalDetails = Gps, TransactionBasketDetails = Basket(20m) }, RunningService.Auth);
        // Capturing 20 authorized plus a 3 tip must approve 23. The log must show that a
        // reauthorization preceded the capture.
        var capture = await Payment.AuthorizationCaptureAsync(new AuthorizationCaptureRequest { TransactionAmount = 20m, TipAmount = 3m, AuthorizedAmount = 20m, Reference = "C1", Invoice = auth.Invoice, PaymentToken = auth.PaymentToken, OperatorName = "Clerk", TransactionBasketDetails = Basket(20m) }, RunningService.Auth);

        Assert.Equal(ApprovalResult.Approved, auth.Result);
        Assert.Equal((ApprovalResult.Approved, 23m), (capture.Result, (decimal)capture.ApprovedAmount));
        Assert.Contains("ReAuth before Capture approved", ReadLog());
    }

    [Fact]
    public async Task Transaction_inquiry_returns_what_the_controller_approved()
    {
        var sale = await Sale(9m);
        // The inquiry takes only the invoice part before '_' and returns it unchanged as the
        // response's Invoice.
        var requestId = sale.Invoice.Split('_')[0];
        var inquiry = await Payment.TransactionInquiryAsync(new TransactionInquiryRequest { Reference = "I1", OriginalReference = "S9", Invoice = requestId, OperatorName = "Clerk" }, RunningService.Auth);

        Assert.Equal((TransactionInquiryResponse.Types.TransactionInquiryResult.Approved, 9m, requestId), (inquiry.Result, (decimal)inquiry.ApprovedAmount, inquiry.Invoice));
    }

    [Fact]
    public async Task Cancel_in_progress_aborts_a_sale_waiting_for_the_card()
    {
        // The sale is not awaited yet. WaitForCard holds the cancel back until the controller is
        // waiting for a card.
        var sale = Sale(4m);
        await WaitForCard();
        await Payment.CancelInProgressAsync(new CancelInProgressRequest(), RunningService.Auth);

        Assert.Equal((ApprovalResult.Declined, "3033: Aborted by the POS"), ((await sale).Result, (await sale).Errors.Single()));
    }

    [Fact]
    public async Task Read_returns_the_swiped_card()
    {
        var read = await Media.ReadAsync(new ReadRequest(), RunningService.Auth);

        Assert.Equal((ReadResult.Success, InputMethod.Swipe), (read.Result, read.InputMethod));
        // Swiped media comes back as track text beginning ";" and the card number followed by "=".
        Assert.StartsWith(";4111111111111111=", read.Media);
    }

    [Fact]
    public async Task Cancel_ends_a_read_waiting_for_the_card()
    {
        var read = Media.ReadAsync(new ReadRequest(), RunningService.Auth).ResponseAsync;
        await WaitForCard();
        await Media.CancelAsync(new CancelRequest(), RunningService.Auth);

        Assert.Equal(ReadResult.Canceled, (await read).Result);
    }

    [Fact]
    public async Task Ping_reports_the_device_and_freeway_online()
    {
        var ping = await new StatusContract.StatusContractClient(service.Channel).PingAsync(new PingRequest(), RunningService.Auth);

        Assert.Equal((PingResult.Ok, PingResponse.Types.OnlineStatus.Online), (ping.Result, ping.OnlineStatusCheckResult));
    }

    [Fact]
    public async Task Configuration_sync_writes_the_fcc_files_then_fails_at_the_service_restart()
    {
        // Minimal versions of the three FCC files give the sync something to rewrite.
        File.WriteAllText(Path.Combine(FreedomPayService.Fcc, "FreeWayServerService.exe.config"), "<configuration><appSettings /></configuration>");
        File.WriteAllText(Path.Combine(FreedomPayService.Fcc, "FreeWayClientService.exe.config"), "<configuration><appSettings /></configuration>");
        File.WriteAllText(Path.Combine(FreedomPayService.Fcc, "LaneConfig.xml"), "<laneConfigMap><lanes /></laneConfigMap>");
        // Payment is cloned before StoreId changes, so the shared Config the service started with
        // stays as it was.
        var request = new SetRequest { Common = FreedomPayService.Config.Common, Payment = FreedomPayService.Config.Payment.Clone() };
        request.Payment.FreedomPay.StoreId = "S2";

        var error = await Assert.ThrowsAsync<RpcException>(() => new ConfigurationContract.ConfigurationContractClient(service.Channel).SetAsync(request, RunningService.Auth).ResponseAsync);

        // The call fails as Unknown, yet both config files have already been rewritten. The log
        // records the failed service stop, and the service still answers Ping with Ok.
        Assert.Equal(StatusCode.Unknown, error.StatusCode);
        Assert.Contains($"<add key=\"xmlPort\" value=\"{FreedomPayService.Controller.Port}\" />", File.ReadAllText(Path.Combine(FreedomPayService.Fcc, "FreeWayServerService.exe.config")));
        Assert.Contains("<add key=\"poi.DisplayCurrencyIsoCodeOnDevice\" value=\"true\" />", File.ReadAllText(Path.Combine(FreedomPayService.Fcc, "FreeWayClientService.exe.config")));
        Assert.Contains("Unable to stop FCCServerSvc after updating configuration.", ReadLog());
        Assert.Equal(PingResult.Ok, (await new StatusContract.StatusContractClient(service.Channel).PingAsync(new PingRequest(), RunningService.Auth)).Result);
    }

    private string ReadLog()
    {
        // FileShare.ReadWrite lets the test read the log while the service still holds it open for
        // writing. Single() requires exactly one file in the logs folder.
        using var log = new FileStream(Directory.GetFiles(Path.Combine(service.Folder, "logs")).Single(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        return new StreamReader(log).ReadToEnd();
    }

    private static async Task WaitForCard()
    {
        // Polls every 20 ms with no upper bound, until the controller reports that it waits for a
        // card.
        while (!FreedomPayService.Controller.WaitingForCard)
        {
            await Task.Delay(20);
        }
    }
}
