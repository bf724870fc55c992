/*
 * Turns payment requests and configuration into Adyen Terminal API SaleToPOIRequest messages, and
 * parses the invoice strings and payment tokens that travel with them. Each public builder
 * combines the same parts: BuildMessageHeader for the header, BuildSaleData for the sale data
 * (which adds acquirer data from GetSaleToAcquirerData), and BuildPaymentTransaction for amounts
 * and tips. Reversal, refund-reversal and token flows first split their input string with one of
 * the two static patterns. When the string does not match, they stop with an InvalidArgument
 * RpcException. Apart from the logger and the pattern strings, there is no shared state, so the
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Adyen.Models;
using Adyen.Model.Terminal;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Google.Protobuf.Collections;

namespace Norrotix.OnSitePayments.Providers.Adyen.Helpers;

public static class RequestHelper
{
    /// <summary>
    /// Invoice format: an optional timestamp in yyyy-MM-ddTHH:mm:ss form (group 1, which may be
    /// empty), then four underscore-prefixed fields. Groups 2 to 4 are lazy and group 5 is greedy,
    /// so any extra underscores end up in the last field. For example, "_A_B_C_D" gives groups "",
    /// A, B, C, D, and "_A_B_C_D_E" gives "", A, B, C, "D_E". An input with fewer than four
    /// underscores does not match.
    /// </summary>
    private static readonly string _regexPattern =
          "^((?:[0-9]{4}-[0-9]{2}-[0-9]{2}T[0-9]{2}:[0-9]{2}:[0-9]{2})?)"
        + $"{Regex.Escape("_")}(.*?)"
        + $"{Regex.Escape("_")}(.*?)"
        + $"{Regex.Escape("_")}(.*?)"
        + $"{Regex.Escape("_")}(.*)$"
    ;

    /// <summary>
    /// Payment token format: exactly three colon-separated fields, none of which may contain a
    /// colon. Fields may be empty, so "cust:ref:" gives "cust", "ref" and "". Both "a:b" and
    /// "a:b:c:d" fail to match.
    /// </summary>
    private static readonly string _paymentTokenRegexPattern =
          $"^([^{Regex.Escape(":")}]*)"
        + $"{Regex.Escape(":")}([^{Regex.Escape(":")}]*)"
        + $"{Regex.Escape(":")}([^{Regex.Escape(":")}]*)$";

    private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

    private const string AcceptedAnimatedReferenceId = "AcceptedAnimated";
    private const string DefaultSaleId = "OnSitePaymentsSystem";
    /// <summary>
    /// Shortest customer id accepted when tokenization is enabled; GetSaleToAcquirerData checks it
    /// with GrpcGuard before the id goes into the request.
    /// </summary>
    private const int CustomerIdMinLength = 3;
    
    /// <summary>
    /// Builds a host diagnosis request. It gets a freshly generated ServiceID and uses the fixed
    /// DefaultSaleId as SaleID, so it needs no operator and no sequence id from the caller.
    /// </summary>
    public static SaleToPOIRequest BuildPingRequest(PaymentConfiguration paymentConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = new MessageHeader
            {
                MessageClass = MessageClassType.Service,
                MessageCategory = MessageCategoryType.Diagnosis,
                MessageType = MessageType.Request,
                ServiceID = Common.Helpers.SequenceIdHelper.GenerateOpsSequenceId(),
                SaleID = DefaultSaleId,
                POIID = paymentConfig.TerminalId
            },
            MessagePayload = new DiagnosisRequest
            {
                HostDiagnosisFlag = true
            }
        };
    }

    /// <summary>
    /// Builds a sale. The customer id comes from GpsStoreApprovalDetails through a
    /// null-conditional, so a request without approval details gets no tokenization fields. The tip
    /// is taken from the request and resolved by GetTipAmount.
    /// </summary>
    public static SaleToPOIRequest BuildSaleRequest(
        SaleRequest request,
        string sequenceId,
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        AdyenConfiguration providerConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, request.OperatorName, paymentConfig),
            MessagePayload = new PaymentRequest
            {
                SaleData = BuildSaleData(
                    request.Reference,
                    commonConfig,
                    paymentConfig,
                    providerConfig,
                    request.GpsStoreApprovalDetails?.CustomerId),
                PaymentTransaction = BuildPaymentTransaction(request.TransactionAmount, request.TipAmount, commonConfig, providerConfig)
            }
        };
    }

    /// <summary>
    /// Builds a reversal of an earlier payment. The invoice is parsed to identify the original POI
    /// transaction. No customer id is passed, so reversals never request a shopper token.
    /// </summary>
    public static SaleToPOIRequest BuildSaleReversalRequest(
        SaleReversalRequest request,
        string sequenceId,
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        AdyenConfiguration providerConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, request.OperatorName, paymentConfig, MessageCategoryType.Reversal),
            MessagePayload = new ReversalRequest
            {
                OriginalPOITransaction = BuildOriginalPoiTransaction(request.Invoice),
                ReversalReason = ReversalReasonType.MerchantCancel,
                ReversedAmount = request.TransactionAmount,
                SaleData = BuildSaleData(
                    request.Reference,
                    commonConfig,
                    paymentConfig,
                    providerConfig)
            }
        };
    }

    /// <summary>
    /// Builds a pre-authorisation. isAuthorization makes GetSaleToAcquirerData add the PreAuth and
    /// manualCapture data and leave out partial authorisation. forceNoTip keeps TipAmount null even
    /// when the configuration prompts for a tip.
    /// </summary>
    public static SaleToPOIRequest BuildAuthorizationRequest(
        AuthorizationRequest request,
        string sequenceId,
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        AdyenConfiguration providerConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, request.OperatorName, paymentConfig),
            MessagePayload = new PaymentRequest
            {
                SaleData = BuildSaleData(
                    request.Reference,
                    commonConfig,
                    paymentConfig,
                    providerConfig,
                    request.GpsStoreApprovalDetails?.CustomerId,
                    isAuthorization: true),
                PaymentTransaction = BuildPaymentTransaction(request.TransactionAmount, null, commonConfig, providerConfig, true)
            }
        };
    }

    /// <summary>
    /// Sends a refund as a PaymentRequest like a sale; the PaymentData with PaymentType.Refund is
    /// what marks it as a refund. The tip is forced off, and no customer id is sent.
    /// </summary>
    public static SaleToPOIRequest BuildRefundRequest(
        RefundRequest request,
        string sequenceId,
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        AdyenConfiguration providerConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, request.OperatorName, paymentConfig),
            MessagePayload = new PaymentRequest
            {
                SaleData = BuildSaleData(
                    request.Reference,
                    commonConfig,
                    paymentConfig,
                    providerConfig),
                PaymentTransaction = BuildPaymentTransaction(request.TransactionAmount, null, commonConfig, providerConfig, true),
                PaymentData = BuildPaymentData()
            }
        };
    }

    public static SaleToPOIRequest BuildTransactionInquiryRequest(
        TransactionInquiryRequest request,
        string sequenceId,
        PaymentConfiguration paymentConfig)
    {
        // The request's OperatorName becomes the SaleID of the status query.
        return BuildTransactionInquiryRequest(sequenceId, request.OperatorName, request.OriginalSequenceId, paymentConfig);
    }

    /// <summary>
    /// Asks the terminal for the status of an earlier payment, identified by its original
    /// ServiceID. The reference category is always Payment, whatever the original category was. The
    /// reprint flag and both document qualifiers request the cashier and customer receipts again.
    /// </summary>
    public static SaleToPOIRequest BuildTransactionInquiryRequest(
        string sequenceId,
        string saleId,
        string originalSequenceId,
        PaymentConfiguration paymentConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, saleId, paymentConfig, MessageCategoryType.TransactionStatus),
            MessagePayload = new TransactionStatusRequest
            {
                ReceiptReprintFlag = true,
                DocumentQualifier =
                [
                    DocumentQualifierType.CashierReceipt,
                    DocumentQualifierType.CustomerReceipt
                ],
                MessageReference = new MessageReference
                {
                    MessageCategory = MessageCategoryType.Payment,
                    ServiceID = originalSequenceId
                }
            }
        };
    }

    /// <summary>
    /// Cancels an in-flight request. It reuses the original SaleID and derives the abort ServiceID
    /// from the original ServiceID. The reference copies the original category, so this works for
    /// any request built here. originalRequest.MessageHeader must be set.
    /// </summary>
    public static SaleToPOIRequest BuildAbortRequest(SaleToPOIRequest originalRequest, PaymentConfiguration paymentConfig)
    {
        var originalSaleId = originalRequest.MessageHeader.SaleID;
        var originalServiceId = originalRequest.MessageHeader.ServiceID;
        var abortSequenceId = SequenceIdHelper.GetSequenceIdForAbort(originalServiceId);

        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(abortSequenceId, originalSaleId, paymentConfig, MessageCategoryType.Abort),
            MessagePayload = new AbortRequest
            {
                AbortReason = "MerchantAbort",
                MessageReference = new MessageReference
                {
                    MessageCategory = originalRequest.MessageHeader.MessageCategory,
                    ServiceID = originalServiceId
                }
            }
        };
    }

    /// <summary>
    /// Turns a sale reversal into a refund by taking the payment reference and offline auth id out
    /// of the invoice. An invoice that does not match the pattern throws before any object is
    /// built.
    /// </summary>
    public static RefundRequest BuildOpsRefundRequestFromSaleReversalRequest(SaleReversalRequest request)
    {
        var invoiceDetails = ExtractInvoiceDetails(request.Invoice);

        return new RefundRequest
        {
            Reference = request.Reference,
            TransactionAmount = request.TransactionAmount,
            OperatorName = request.OperatorName,
            GpsOriginalTransactionDetails = new GpsOriginalTransactionDetails
            {
                PaymentReference = invoiceDetails.PaymentReference,
                OfflineAuthId = invoiceDetails.OfflineAuthId
            }
        };
    }

    /// <summary>
    /// The reverse direction: undoing a refund becomes a new sale that reuses the customer id,
    /// payment reference and offline auth id parsed from the invoice.
    /// </summary>
    public static SaleRequest BuildSaleRequestFromRefundReversalRequest(RefundReversalRequest request)
    {
        var invoiceDetails = ExtractInvoiceDetails(request.Invoice);

        return new SaleRequest
        {
            Reference = request.Reference,
            TransactionAmount = request.TransactionAmount,
            OperatorName = request.OperatorName,
            GpsSubsequentPaymentRequest = new GpsSubsequentPaymentDetails
            {
                CustomerId = invoiceDetails.CustomerId,
                PaymentReference = invoiceDetails.PaymentReference,
                OfflineAuthId = invoiceDetails.OfflineAuthId
            }
        };
    }

    /// <summary>
    /// Builds a card read. The machine name is the SaleID, and the machine name plus the sequence
    /// id is the transaction id. Passing null for both configurations works only because
    /// isCardAcquisitionRequest is true, which skips GetSaleToAcquirerData, the only place that
    /// reads them.
    /// </summary>
    public static SaleToPOIRequest BuildCardReadRequest(string sequenceId, PaymentConfiguration paymentConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, Environment.MachineName, paymentConfig, MessageCategoryType.CardAcquisition),
            MessagePayload = new CardAcquisitionRequest
            {
                SaleData = BuildSaleData(
                    Environment.MachineName + sequenceId,
                    null,
                    paymentConfig,
                    null,
                    null,
                    false,
                    true),
                CardAcquisitionTransaction = new CardAcquisitionTransaction()
            }
        };
    }

    /// <summary>
    /// Ends a card read. EnableService with AbortTransaction closes the acquisition, and the
    /// customer display shows the predefined content named by AcceptedAnimatedReferenceId, with no
    /// text lines.
    /// </summary>
    public static SaleToPOIRequest BuildCardReadCompletionRequest(string sequenceId, PaymentConfiguration paymentConfig)
    {
        return new SaleToPOIRequest
        {
            MessageHeader = BuildMessageHeader(sequenceId, Environment.MachineName, paymentConfig, MessageCategoryType.EnableService),
            MessagePayload = new EnableServiceRequest
            {
                TransactionAction = TransactionActionType.AbortTransaction,
                DisplayOutput = new DisplayOutput
                {
                    Device = DeviceType.CustomerDisplay,
                    InfoQualify = InfoQualifyType.Display,
                    OutputContent = new OutputContent
                    {
                        PredefinedContent = new PredefinedContent
                        {
                            ReferenceID = AcceptedAnimatedReferenceId
                        },
                        OutputFormat = OutputFormatType.Text,
                        OutputText = []
                    }
                }
            }
        };
    }

    /// <summary>
    /// Header used by every builder except the ping. The second argument is written into SaleID,
    /// whether the caller passes an operator name, a machine name or an original SaleID.
    /// </summary>
    private static MessageHeader BuildMessageHeader(
        string sequenceId,
        string operatorName,
        PaymentConfiguration paymentConfig,
        MessageCategoryType messageCategoryType = MessageCategoryType.Payment)
    {
        return new MessageHeader
        {
            MessageClass = MessageClassType.Service,
            MessageCategory = messageCategoryType,
            MessageType = MessageType.Request,
            ServiceID = sequenceId,
            SaleID = operatorName,
            POIID = paymentConfig.TerminalId
        };
    }

    /// <summary>
    /// Every call asks the terminal for a customer token, and the timestamp is the current UTC
    /// time. Acquirer data, which reads commonConfig and providerConfig, is added only when this is
    /// not a card acquisition.
    /// </summary>
    private static SaleData BuildSaleData(
        string reference,
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        AdyenConfiguration providerConfig,
        string customerId = null,
        bool isAuthorization = false,
        bool isCardAcquisitionRequest = false)
    {
        var saleData = new SaleData
        {
            SaleTransactionID = new TransactionIdentification
            {
                TransactionID = reference,
                TimeStamp = DateTime.UtcNow
            },
            TokenRequestedType = TokenRequestedType.Customer
        };

        if (!isCardAcquisitionRequest)
        {
            saleData.SaleToAcquirerData = GetSaleToAcquirerData(
                commonConfig,
                paymentConfig,
                customerId,
                isAuthorization,
                providerConfig);
        }

        return saleData;
    }

    /// <summary>
    /// The currency comes from the common configuration. When forceNoTip is set, GetTipAmount is
    /// not called, so TipAmount stays null regardless of the requested tip or the prompt setting.
    /// </summary>
    private static PaymentTransaction BuildPaymentTransaction(
        DecimalValue transactionAmount,
        DecimalValue tipAmount,
        CommonConfiguration commonConfig,
        AdyenConfiguration providerConfig,
        bool forceNoTip = false)
    {
        return new PaymentTransaction
        {
            AmountsReq = new AmountsReq
            {
                Currency = commonConfig.Currency,
                RequestedAmount = transactionAmount,
                TipAmountSpecified = null,
                TipAmount = forceNoTip
                    ? null
                    : GetTipAmount(tipAmount, providerConfig)
            }
        };
    }

    /// <summary>
    /// Refund is the only payment type this helper sets explicitly; the other PaymentRequests leave
    /// PaymentData unset.
    /// </summary>
    private static PaymentData BuildPaymentData()
    {
        return new PaymentData
        {
            PaymentType = PaymentType.Refund
        };
    }

    /// <summary>
    /// Rebuilds the original transaction identity from the invoice. DateTime.ParseExact throws a
    /// FormatException when the parsed timestamp is not exactly in yyyy-MM-ddTHH:mm:ss form. The
    /// styles treat the value as UTC and keep it in UTC.
    /// </summary>
    private static OriginalPOITransaction BuildOriginalPoiTransaction(string invoice)
    {
        var invoiceDetails = ExtractInvoiceDetails(invoice);

        return new OriginalPOITransaction
        {
            POITransactionID = new TransactionIdentification
            {
                TransactionID = invoiceDetails.TransactionId,
                TimeStamp = DateTime.ParseExact(
                    invoiceDetails.PaymentTimestamp,
                    "yyyy-MM-ddTHH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal)
            }
        };
    }

    /// <summary>
    /// Tip rule. A null tip compares false with &gt; 0, so only a positive requested tip is sent as
    /// is: 2.50 gives 2.50. A tip of 0 or null gives 0 when PromptForTip is on, which makes the
    /// terminal ask for a tip; otherwise it gives null, which sends no tip.
    /// </summary>
    internal static decimal? GetTipAmount(decimal? tipAmount, AdyenConfiguration providerConfig)
    {
        // First check if the tip has been set on the OPS request
        if (tipAmount > 0)
        {
            return tipAmount;
        }

        // If the provider config is set to prompt for a tip,
        // we want the POI to prompt the user for their tip amount
        if (providerConfig.PromptForTip)
        {
            return 0;
        }

        // Otherwise, don't send a tip amount
        return null;
    }

    /// <summary>
    /// Builds the acquirer-side options. The tender options are always joined with commas: with
    /// partial approvals allowed on a sale the result is
    /// "ReceiptHandler,AllowPartialAuthorisation", while on an authorisation it is only
    /// "ReceiptHandler".
    /// </summary>
    internal static SaleToAcquirerData GetSaleToAcquirerData(
        CommonConfiguration commonConfig,
        PaymentConfiguration paymentConfig,
        string customerId,
        bool isAuthorizationRequest,
        AdyenConfiguration providerConfig)
    {
        var saleToAcquirerData = new SaleToAcquirerData();
        var tenderOptions = new List<string> { "ReceiptHandler" };

        if (paymentConfig.AllowPartialApprovals && !isAuthorizationRequest)
        {
            tenderOptions.Add("AllowPartialAuthorisation");
        }

        saleToAcquirerData.TenderOption = string.Join(",", tenderOptions);
        saleToAcquirerData.Currency = commonConfig.Currency;

        // Tokenization needs both the provider flag and a customer id. The id's length is checked
        // before it is logged and stored as ShopperReference for unscheduled card-on-file use.
        if (providerConfig.IsTokenizationEnabled && customerId != null)
        {
            GrpcGuard.HasMinimumLength(customerId, CustomerIdMinLength, nameof(customerId));
            _log.Info($"Request has customerId - {customerId}, requesting token from Adyen");
            saleToAcquirerData.ShopperReference = customerId;
            saleToAcquirerData.RecurringProcessingModel = "UnscheduledCardOnFile";
        }

        // Marks the request as a pre-authorisation that is captured manually later.
        if (isAuthorizationRequest)
        {
            saleToAcquirerData.AdditionalData = new Dictionary<string, string>
            {
                { "authorisationType", "PreAuth" },
                { "manualCapture", "true" }
            };
        }

        return saleToAcquirerData;
    }

    /// <summary>
    /// Passes the five captured groups to InvoiceDetails in pattern order (timestamp first). A
    /// string that does not match is reported as InvalidArgument, with the expected pattern in the
    /// message.
    /// </summary>
    internal static InvoiceDetails ExtractInvoiceDetails(string invoice)
    {
        var match = Regex.Match(invoice, _regexPattern);

        if (!match.Success)
        {
            throw GrpcResponse.RpcException(
                Grpc.Core.StatusCode.InvalidArgument,
                CommonErrorMessages.InvalidArgumentValueMustMatchRegex(nameof(invoice), _regexPattern)
            );
        }

        return new InvoiceDetails(
            match.Groups[1].Value,
            match.Groups[2].Value,
            match.Groups[3].Value,
            match.Groups[4].Value,
            match.Groups[5].Value
        );
    }

    /// <summary>
    /// Keeps the part of the transaction id before the first dot: "X.Y.Z" gives "X", and an id with
    /// no dot is returned whole. Invalid invoices throw the same way as in ExtractInvoiceDetails.
    /// </summary>
    internal static string ExtractTenderReference(string invoice)
    {
        return ExtractInvoiceDetails(invoice).TransactionId.Split(".")[0];
    }
    
    /// <summary>
    /// Changes the request in place, replacing any GpsSubsequentPaymentRequest it had with values
    /// parsed from its PaymentToken.
    /// </summary>
    internal static void PopulateGpsSubsequentPaymentRequestDetails(SaleRequest request)
    {
        var paymentTokenDetails = ExtractPaymentTokenDetails(request.PaymentToken);

        request.GpsSubsequentPaymentRequest = new GpsSubsequentPaymentDetails
        {
            CustomerId = paymentTokenDetails.CustomerId,
            PaymentReference = paymentTokenDetails.PaymentReference,
            OfflineAuthId = paymentTokenDetails.OfflineAuthId
        };
    }
    
    /// <summary>
    /// Same mapping as BuildOpsRefundRequestFromSaleReversalRequest, but the caller supplies the
    /// payment reference and offline auth id, so no invoice is parsed.
    /// </summary>
    internal static RefundRequest CreateRefundRequestFromSaleReversalRequest(
        SaleReversalRequest saleReversalRequest,
        string paymentReference,
        string offlineAuthId)
    {
        return new RefundRequest
        {
            OperatorName = saleReversalRequest.OperatorName,
            Reference = saleReversalRequest.Reference,
            TransactionAmount = saleReversalRequest.TransactionAmount,
            GpsOriginalTransactionDetails = new GpsOriginalTransactionDetails
            {
                PaymentReference = paymentReference,
                OfflineAuthId = offlineAuthId
            }
        };
    }
    
    /// <summary>
    /// Changes the refund in place from its PaymentToken. The customer id in the token is parsed
    /// and validated but not copied, because the original transaction details carry only the
    /// reference and the offline auth id.
    /// </summary>
    internal static void PopulateGpsOriginalTransactionDetails(RefundRequest request)
    { 
        var paymentTokenDetails = ExtractPaymentTokenDetails(request.PaymentToken);

        request.GpsOriginalTransactionDetails = new GpsOriginalTransactionDetails
        {
            PaymentReference = paymentTokenDetails.PaymentReference,
            OfflineAuthId = paymentTokenDetails.OfflineAuthId
        };
    }

    /// <summary>
    /// Splits a token into customer id, payment reference and offline auth id. The customer id must
    /// not be blank, and at least one of the other two must be non-blank, so "cust::" is rejected
    /// by the guard even though it matches the pattern.
    /// </summary>
    internal static PaymentTokenDetails ExtractPaymentTokenDetails(string paymentToken)
    {
        var match = Regex.Match(paymentToken, _paymentTokenRegexPattern);

        if (!match.Success)
        {
            throw GrpcResponse.RpcException(
                Grpc.Core.StatusCode.InvalidArgument,
                CommonErrorMessages.InvalidArgumentValueMustMatchRegex(nameof(paymentToken), _paymentTokenRegexPattern)
            );
        }

        var customerId = match.Groups[1].Value;
        var paymentReference = match.Groups[2].Value;
        var offlineAuthId = match.Groups[3].Value;

        GrpcGuard.IsNotNullOrWhiteSpace(customerId, nameof(customerId));

        GrpcGuard.AtLeastOneItemNotNullOrWhiteSpace(
            [paymentReference, offlineAuthId],
            nameof(paymentReference) + " and " + nameof(offlineAuthId)
        );

        return new PaymentTokenDetails(
            customerId,
            paymentReference,
            offlineAuthId
        );
    }
}
