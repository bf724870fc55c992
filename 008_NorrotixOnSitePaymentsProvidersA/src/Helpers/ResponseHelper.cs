/*
 * Translates Terminal API replies from an Adyen payment terminal, wrapped in a SaleToPOIResponse,
 * into the gRPC contract messages for ping, sale, authorization, refund, reversal, transaction
 * inquiry and card read. Apart from ping, each Map method first pulls the expected payload out of
 * the envelope and throws an ArgumentException when the payload type does not fit. It then decodes
 * the Base64 JSON additional response and fills the contract fields through shared helpers for
 * approval result, errors, receipts, card expiry, invoice and amounts. Receipt text is rebuilt
 * from URL-encoded name/value pairs and wrapped at about 40 characters. The class holds no state
 * beyond its logger, so the helpers can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Adyen.Models;
using Adyen.Model.TerminalApi;
using Grpc.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using ReversalResponse = Adyen.Model.TerminalApi.ReversalResponse;

namespace Norrotix.OnSitePayments.Providers.Adyen.Helpers;

/// <summary>
/// Stateless apart from the static logger. Most helpers are extension methods on Terminal API model
/// types and are shared by several mapping methods.
/// </summary>
public static class ResponseHelper
{
    /// <summary>
    /// Prefix that marks the name part of an &amp;-separated receipt entry. SplitReceiptText strips
    /// it and URL-unescapes the rest.
    /// </summary>
    private const string ReceiptTextSectionHeaderName = "name=";
    private const string ReceiptTextSectionHeaderValue = "value=";

    /// <summary>
    /// Unlike the other Map methods, this one does not throw on an unexpected payload. It reports
    /// Failure instead.
    /// </summary>
    public static PingResponse MapAdyenResponseToPingResponse(
        SaleToPOIResponse adyenResponse)
    {
        // Any payload other than a diagnosis reply is a failed ping. Reachability is read only
        // from the first host status, and a missing flag counts as offline.
        return adyenResponse.MessagePayload is DiagnosisResponse diagnosisResponse
            ? new PingResponse
            {
                Provider = "Adyen",
                Result = diagnosisResponse.Response.Result == ResultType.Success
                    ? PingResult.Ok
                    : PingResult.Failure,
                OnlineStatusCheckResult = diagnosisResponse.HostStatus?.FirstOrDefault()?.IsReachableFlag == true
                    ? PingResponse.Types.OnlineStatus.Online
                    : PingResponse.Types.OnlineStatus.Offline,
            }
            : new PingResponse
            {
                Provider = "Adyen",
                Result = PingResult.Failure,
            };
    }

    /// <summary>
    /// The payload may be a direct PaymentResponse or a TransactionStatusResponse. A status reply
    /// therefore yields the same shape. When that reply carried no repeated message, only Response
    /// is set, so amounts fall back to 0 and card and receipt fields to null.
    /// </summary>
    public static ProviderSaleResponse MapAdyenResponseToProviderSaleResponse(
        SaleToPOIResponse adyenResponse,
        SaleRequest saleRequest,
        LanguageResourceContainer languageResourceContainer,
        string sequenceId)
    {
        // Throws ArgumentException for any other payload type, so nothing below runs on an
        // unexpected reply.
        var paymentResponse = GetPaymentResponseFromSaleToPoiResponse(adyenResponse);
        // May be null when the Base64 or JSON is malformed. Every use below therefore goes through
        // ?. or a helper that accepts null.
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(paymentResponse.Response?.AdditionalResponse);

        // Reference prefers the transaction ID echoed in SaleData over the request's own.
        // TotalRequestAmount is 0 for declines. TransactionDateTime is the terminal timestamp
        // converted to UTC and written without an offset. TransactionReference becomes an empty
        // string, not null, when the acquirer ID is missing. DccUsed is true whenever a DCC
        // converted amount is present.
        return new ProviderSaleResponse
        {
            SaleResponse = new SaleResponse
            {
                ApprovedAmount = paymentResponse.PaymentResult?.AmountsResp?.AuthorizedAmount ?? 0,
                Reference = paymentResponse.SaleData?.SaleTransactionID?.TransactionID ?? saleRequest.Reference,
                Result = GetApprovalResult(paymentResponse.Response),
                SequenceId = sequenceId,
                Errors = { GetErrors(paymentResponse, adyenAdditionalResponse, languageResourceContainer) },
                MerchantReceiptText = GetMerchantReceiptText(paymentResponse),
                CustomerReceiptText = GetCustomerReceiptText(paymentResponse),
                TipAmount = paymentResponse.PaymentResult?.AmountsResp?.TipAmount ?? 0,
                TotalRequestAmount = GetTotalRequestAmount(paymentResponse, saleRequest),
                Invoice = GetInvoice(paymentResponse),
                CardBrand = PaymentBrandMappingHelper.MapPaymentBrandToCardBrand(
                    paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrand),
                CardExpiryMonth = GetCardExpiryMonth(paymentResponse),
                CardExpiryYear = GetCardExpiryYear(paymentResponse),
                CardNumber = paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.MaskedPAN,
                AuthCode = paymentResponse.PaymentResult?.PaymentAcquirerData?.ApprovalCode,
                PaymentToken = null,
                IsOffline = GetOfflineFlag(adyenAdditionalResponse),
            },
            EntryMode = GetEntryMode(paymentResponse),
            DccUsed = adyenAdditionalResponse?.GetDccUsedFlag() ?? false,
            ProcessorResponseMessage = paymentResponse.Response.Result.ToString(),
            TransactionDateTime = paymentResponse.POIData?.POITransactionID
                ?.TimeStamp.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"),
            TransactionReference = paymentResponse.PaymentResult?.PaymentAcquirerData?.AcquirerTransactionID
                ?.TransactionID ?? string.Empty,
            ProviderPaymentToken = adyenAdditionalResponse?.AdditionalData?.RecurringDetailReference,
        };
    }

    /// <summary>
    /// The return type is fully qualified because the ReversalResponse alias at the top of the file
    /// names the Terminal API type. That type is the input payload here.
    /// </summary>
    public static Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse MapAdyenResponseToSaleReversalResponse(
        SaleToPOIResponse adyenResponse,
        SaleReversalRequest saleReversalRequest,
        LanguageResourceContainer languageResourceContainer,
        string sequenceId)
    {
        // Only a ReversalResponse payload is accepted. A status reply is not unwrapped here as it
        // is for payments.
        var reversalResponse = GetReversalResponseFromSaleToPoiResponse(adyenResponse);
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(reversalResponse.Response?.AdditionalResponse);

        // Reference is taken from the request, because the reversal reply is not read for a sale
        // transaction ID. TransactionAmount is the reversed amount, or 0 when it is absent.
        return new Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse
        {
            Result = GetApprovalResult(reversalResponse.Response),
            Reference = saleReversalRequest.Reference,
            Invoice = GetInvoice(reversalResponse),
            SequenceId = sequenceId,
            Errors = { GetErrors(reversalResponse, adyenAdditionalResponse, languageResourceContainer) },
            TransactionAmount = reversalResponse.ReversedAmount ?? 0,
            MerchantReceiptText = GetMerchantReceiptText(reversalResponse),
            CustomerReceiptText = GetCustomerReceiptText(reversalResponse),
            CompactCustomerReceiptText = null,
            AuthCode = null,
        };
    }

    /// <summary>
    /// Same mapping as the sale path, with two differences. TotalRequestAmount passes a request tip
    /// of 0, so any tip comes from the terminal reply. AuthorisationData from the additional
    /// response is copied through.
    /// </summary>
    public static ProviderAuthorizationResponse MapAdyenResponseToProviderAuthorizationResponse(
        SaleToPOIResponse adyenResponse,
        AuthorizationRequest authRequest,
        LanguageResourceContainer languageResourceContainer,
        string sequenceId)
    {
        var paymentResponse = GetPaymentResponseFromSaleToPoiResponse(adyenResponse);
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(paymentResponse.Response?.AdditionalResponse);

        return new ProviderAuthorizationResponse
        {
            AuthorizationResponse = new AuthorizationResponse
            {
                ApprovedAmount = paymentResponse.PaymentResult?.AmountsResp?.AuthorizedAmount ?? 0,
                Reference = paymentResponse.SaleData?.SaleTransactionID?.TransactionID ?? authRequest.Reference,
                Result = GetApprovalResult(paymentResponse.Response),
                SequenceId = sequenceId,
                Errors = { GetErrors(paymentResponse, adyenAdditionalResponse, languageResourceContainer) },
                MerchantReceiptText = GetMerchantReceiptText(paymentResponse),
                CustomerReceiptText = GetCustomerReceiptText(paymentResponse),
                TipAmount = paymentResponse.PaymentResult?.AmountsResp?.TipAmount ?? 0,
                TotalRequestAmount = GetTotalRequestAmount(paymentResponse, authRequest),
                Invoice = GetInvoice(paymentResponse),
                CardBrand = PaymentBrandMappingHelper.MapPaymentBrandToCardBrand(
                    paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrand),
                CardExpiryMonth = GetCardExpiryMonth(paymentResponse),
                CardExpiryYear = GetCardExpiryYear(paymentResponse),
                CardNumber = paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.MaskedPAN,
                AuthCode = paymentResponse.PaymentResult?.PaymentAcquirerData?.ApprovalCode,
                PaymentToken = null,
                IsOffline = GetOfflineFlag(adyenAdditionalResponse),
            },
            EntryMode = GetEntryMode(paymentResponse),
            DccUsed = adyenAdditionalResponse?.GetDccUsedFlag() ?? false,
            ProcessorResponseMessage = paymentResponse.Response.Result.ToString(),
            TransactionDateTime = paymentResponse.POIData?.POITransactionID
                ?.TimeStamp.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"),
            TransactionReference = paymentResponse.PaymentResult?.PaymentAcquirerData?.AcquirerTransactionID
                ?.TransactionID ?? string.Empty,
            ProviderPaymentToken = adyenAdditionalResponse?.AdditionalData?.RecurringDetailReference,
            AuthorizationData = adyenAdditionalResponse?.AdditionalData?.AuthorisationData,
        };
    }

    /// <summary>
    /// Refund replies arrive as PaymentResponse payloads, so the payment unwrapping and helpers are
    /// reused. No amounts are mapped, only result, card details, receipts, invoice and errors.
    /// </summary>
    public static RefundResponse MapAdyenResponseToRefundResponse(
        SaleToPOIResponse adyenResponse, RefundRequest refundRequest,
        LanguageResourceContainer languageResourceContainer, string sequenceId)
    {
        var paymentResponse = GetPaymentResponseFromSaleToPoiResponse(adyenResponse);
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(paymentResponse.Response?.AdditionalResponse);

        return new RefundResponse
        {
            Result = GetApprovalResult(paymentResponse.Response),
            CardBrand = PaymentBrandMappingHelper.MapPaymentBrandToCardBrand(
                paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrand),
            CardExpiryMonth = GetCardExpiryMonth(paymentResponse),
            CardExpiryYear = GetCardExpiryYear(paymentResponse),
            CardNumber = paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.MaskedPAN,
            AuthCode = paymentResponse.PaymentResult?.PaymentAcquirerData?.ApprovalCode,
            PaymentToken = null,
            Reference = paymentResponse.SaleData?.SaleTransactionID?.TransactionID ?? refundRequest.Reference,
            Invoice = GetInvoice(paymentResponse),
            SequenceId = sequenceId,
            MerchantReceiptText = GetMerchantReceiptText(paymentResponse),
            CustomerReceiptText = GetCustomerReceiptText(paymentResponse),
            CompactCustomerReceiptText = null,
            Errors = { GetErrors(paymentResponse, adyenAdditionalResponse, languageResourceContainer) },
        };
    }

    /// <summary>
    /// The result comes from GetTransactionInquiryResult. It throws an RpcException with NotFound
    /// when the terminal reports the transaction as unknown, so no response object is built in that
    /// case.
    /// </summary>
    public static ProviderTransactionInquiryResponse MapAdyenResponseToProviderTransactionInquiryResponse(
        SaleToPOIResponse adyenResponse, LanguageResourceContainer languageResourceContainer, string sequenceId)
    {
        var paymentResponse = GetPaymentResponseFromSaleToPoiResponse(adyenResponse);
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(paymentResponse.Response?.AdditionalResponse);

        // A TransactionStatusResponse without a repeated message yields a PaymentResponse holding
        // only Response. In-progress replies therefore map with empty card, amount and receipt
        // fields.
        return new ProviderTransactionInquiryResponse
        {
            TransactionInquiryResponse = new TransactionInquiryResponse
            {
                Result = GetTransactionInquiryResult(paymentResponse.Response),
                AuthCode = paymentResponse.PaymentResult?.PaymentAcquirerData?.ApprovalCode,
                ApprovedAmount = paymentResponse.PaymentResult?.AmountsResp?.AuthorizedAmount ?? 0,
                PaymentToken = null,
                Invoice = GetInvoice(paymentResponse),
                SequenceId = sequenceId,
                Errors = { GetErrors(paymentResponse, adyenAdditionalResponse, languageResourceContainer) },
                MerchantReceiptText = GetMerchantReceiptText(paymentResponse),
                CustomerReceiptText = GetCustomerReceiptText(paymentResponse),
                IsOffline = GetOfflineFlag(adyenAdditionalResponse),
            },
            CardExpiryMonth = GetCardExpiryMonth(paymentResponse),
            CardExpiryYear = GetCardExpiryYear(paymentResponse),
            AccountNumber = paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.MaskedPAN,
            EntryMode = GetEntryMode(paymentResponse),
            DccUsed = adyenAdditionalResponse?.GetDccUsedFlag() ?? false,
            ProcessorResponseMessage = paymentResponse.Response.Result.ToString(),
            TransactionDateTime = paymentResponse.POIData?.POITransactionID
                ?.TimeStamp.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"),
            TransactionReference = paymentResponse.PaymentResult?.PaymentAcquirerData?.AcquirerTransactionID
                ?.TransactionID ?? string.Empty,
            ProviderPaymentToken = adyenAdditionalResponse?.AdditionalData?.RecurringDetailReference,
            AuthorizationData = adyenAdditionalResponse?.AdditionalData?.AuthorisationData,
        };
    }

    /// <summary>
    /// Media is read from SensitiveCardData.PAN, not from the MaskedPAN used by the payment
    /// mappings.
    /// </summary>
    public static ReadResponse MapAdyenResponseToCardReadResponse(
        SaleToPOIResponse adyenResponse, LanguageResourceContainer languageResourceContainer)
    {
        var cardAcquisitionResponse = GetCardAcquisitionResponseFromSaleToPoiResponse(adyenResponse);
        var adyenAdditionalResponse = GetAdyenAdditionalResponse(cardAcquisitionResponse.Response?.AdditionalResponse);

        // InputMethod falls back to None when the additional response failed to parse, because
        // GetInputMethod dereferences its argument.
        return new ReadResponse
        {
            Media = GetCardNumber(cardAcquisitionResponse),
            ExpiryMonth = GetCardExpiryMonth(cardAcquisitionResponse),
            ExpiryYear = GetCardExpiryYear(cardAcquisitionResponse),
            Result = GetCardReadResult(cardAcquisitionResponse),
            Errors = { GetCardReadErrors(cardAcquisitionResponse, adyenAdditionalResponse, languageResourceContainer) },
            InputMethod = adyenAdditionalResponse != null
                ? GetInputMethod(adyenAdditionalResponse)
                : InputMethod.None,
        };
    }

    /// <summary>
    /// Partial approvals stay distinct. A null Response, or any result other than Success or
    /// Partial, counts as Declined. GetErrors uses this same rule to decide whether to fill error
    /// texts.
    /// </summary>
    internal static ApprovalResult GetApprovalResult(Response adyenResponse)
    {
        return adyenResponse == null
            ? ApprovalResult.Declined
            : adyenResponse.Result switch
            {
                ResultType.Success => ApprovalResult.Approved,
                ResultType.Partial => ApprovalResult.Partial,
                _ => ApprovalResult.Declined,
            };
    }

    /// <summary>
    /// Failure is refined by ErrorCondition. InProgress maps to InProgress, NotFound aborts with a
    /// gRPC NotFound exception, and any other condition is Declined. A null Response is Declined.
    /// </summary>
    internal static TransactionInquiryResponse.Types.TransactionInquiryResult GetTransactionInquiryResult(
        Response adyenResponse)
    {
        return adyenResponse == null
            ? TransactionInquiryResponse.Types.TransactionInquiryResult.Declined
            : adyenResponse.Result switch
            {
                ResultType.Success => TransactionInquiryResponse.Types.TransactionInquiryResult.Approved,
                ResultType.Failure => adyenResponse.ErrorCondition switch
                {
                    ErrorConditionType.InProgress => TransactionInquiryResponse.Types.TransactionInquiryResult.InProgress,
                    ErrorConditionType.NotFound => throw new RpcException(new Status(
                        StatusCode.NotFound,
                        "Transaction not found.")),
                    _ => TransactionInquiryResponse.Types.TransactionInquiryResult.Declined,
                },
                ResultType.Partial => TransactionInquiryResponse.Types.TransactionInquiryResult.Partial,
                _ => TransactionInquiryResponse.Types.TransactionInquiryResult.Declined,
            };
    }

    /// <summary>
    /// Normalises three reply shapes to one PaymentResponse. These are a direct payment reply, a
    /// status reply without a repeated message, and a status reply whose repeated body holds the
    /// original payment as a typed object or as raw JSON.
    /// </summary>
    private static PaymentResponse GetPaymentResponseFromSaleToPoiResponse(SaleToPOIResponse adyenResponse)
    {
        const string invalidResponseMessage =
            "Adyen Payment response was not a valid PaymentResponse or TransactionStatusResponse";

        // Example: when the repeated body's payload is a JObject, it is turned back into text and
        // read with Newtonsoft into a PaymentResponse. If that yields null, the trailing ??
        // throws. A null body reaches the default arm and is logged and rejected.
        return (adyenResponse.MessagePayload switch
        {
            PaymentResponse adyenPaymentResponse => adyenPaymentResponse,
            TransactionStatusResponse { RepeatedMessageResponse: null } transactionStatusResponse =>
                new PaymentResponse { Response = transactionStatusResponse.Response },
            TransactionStatusResponse transactionStatusResponse =>
                transactionStatusResponse.RepeatedMessageResponse.RepeatedResponseMessageBody?.MessagePayload switch
                {
                    PaymentResponse adyenPaymentStatusResponse => adyenPaymentStatusResponse,
                    JObject jsonObject => JsonConvert.DeserializeObject<PaymentResponse>(jsonObject.ToString()),
                    _ => throw LogInvalidResponse(invalidResponseMessage),
                },
            _ => throw LogInvalidResponse(invalidResponseMessage),
        }) ?? throw new ArgumentException("Adyen Payment response is null");

        // Logs the message and returns the exception instead of throwing it, so the switch arms
        // can use it in a throw expression.
        static ArgumentException LogInvalidResponse(string message)
        {
            _log.Error(message);
            return new ArgumentException(message);
        }
    }

    private static ReversalResponse GetReversalResponseFromSaleToPoiResponse(SaleToPOIResponse adyenResponse)
    {
        if (adyenResponse.MessagePayload is not ReversalResponse reversalResponse)
        {
            _log.Error("Adyen Reversal response was not a valid ReversalResponse");
            throw new ArgumentException("Adyen Reversal response was not a valid ReversalResponse");
        }

        return reversalResponse;
    }

    /// <summary>
    /// Decodes the Base64 text to UTF-8 JSON and reads it with System.Text.Json. Blank input gives
    /// an empty object. Bad Base64 or bad JSON is logged at Info level and gives null, so callers
    /// must accept both an empty and a null result.
    /// </summary>
    public static AdyenAdditionalResponse GetAdyenAdditionalResponse(string base64EncodedAdyenAdditionalResponse)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(base64EncodedAdyenAdditionalResponse))
            {
                return new AdyenAdditionalResponse();
            }

            var jsonBytes = Convert.FromBase64String(base64EncodedAdyenAdditionalResponse);
            var jsonString = Encoding.UTF8.GetString(jsonBytes);
            // A JSON literal null also returns null here, without an exception.
            return System.Text.Json.JsonSerializer.Deserialize<AdyenAdditionalResponse>(jsonString);
        }
        catch (Exception exception)
        {
            _log.Info(
                exception, $"Failed to parse AdyenAdditionalResponse from string: {
                    base64EncodedAdyenAdditionalResponse}");
            return null;
        }
    }

    /// <summary>
    /// Error texts are filled only for declines. Approved and partial replies give an empty array.
    /// </summary>
    private static string[] GetErrors(
        this PaymentResponse paymentResponse, AdyenAdditionalResponse adyenAdditionalResponse,
        LanguageResourceContainer languageResourceContainer)
    {
        return GetApprovalResult(paymentResponse.Response) == ApprovalResult.Declined
            ? GetErrorMessage(adyenAdditionalResponse, languageResourceContainer)
            : [];
    }

    /// <summary>
    /// Same rule for reversal replies, keyed on the reversal's own Response.
    /// </summary>
    private static string[] GetErrors(
        this ReversalResponse reversalResponse, AdyenAdditionalResponse adyenAdditionalResponse,
        LanguageResourceContainer languageResourceContainer)
    {
        return GetApprovalResult(reversalResponse.Response) == ApprovalResult.Declined
            ? GetErrorMessage(adyenAdditionalResponse, languageResourceContainer)
            : [];
    }

    /// <summary>
    /// Picks the most specific error text available. First come Message and RefusalReason together,
    /// deduplicated, then the acquirer response code alone, then the localised UnknownError string.
    /// A null additional response falls through to UnknownError.
    /// </summary>
    internal static string[] GetErrorMessage(
        AdyenAdditionalResponse adyenAdditionalResponse, LanguageResourceContainer languageResourceContainer)
    {
        var errorList = new List<string>();
        if (!string.IsNullOrWhiteSpace(adyenAdditionalResponse?.Message))
        {
            errorList.Add(adyenAdditionalResponse.Message);
        }

        if (!string.IsNullOrWhiteSpace(adyenAdditionalResponse?.RefusalReason))
        {
            errorList.Add(adyenAdditionalResponse.RefusalReason);
        }

        if (errorList.Count > 0)
        {
            // Example: Message "Refused" and RefusalReason "Refused" give one entry. Differing
            // values give both, with Message first.
            return [.. errorList.Distinct()];
        }

        // Used only when neither Message nor RefusalReason has text.
        if (!string.IsNullOrWhiteSpace(adyenAdditionalResponse?.AdditionalData?.AcquirerResponseCode))
        {
            return [adyenAdditionalResponse.AdditionalData.AcquirerResponseCode];
        }

        return [languageResourceContainer.GetLocalizedString("UnknownError")];
    }

    /// <summary>
    /// The cashier receipt is used as the merchant copy.
    /// </summary>
    private static string GetMerchantReceiptText(PaymentResponse paymentResponse)
    {
        return GetReceiptText(paymentResponse.PaymentReceipt, DocumentQualifierType.CashierReceipt);
    }

    private static string GetCustomerReceiptText(PaymentResponse paymentResponse)
    {
        return GetReceiptText(paymentResponse.PaymentReceipt, DocumentQualifierType.CustomerReceipt);
    }

    private static string GetMerchantReceiptText(ReversalResponse reversalResponse)
    {
        return GetReceiptText(reversalResponse.PaymentReceipt, DocumentQualifierType.CashierReceipt);
    }

    /// <summary>
    /// DCC counts as used whenever the additional data has a non-blank converted amount. Its value
    /// is not checked.
    /// </summary>
    internal static bool GetDccUsedFlag(this AdyenAdditionalResponse adyenAdditionalResponse)
    {
        return !string.IsNullOrWhiteSpace(adyenAdditionalResponse.AdditionalData?.DccConvertedAmount);
    }

    private static string GetCustomerReceiptText(ReversalResponse reversalResponse)
    {
        return GetReceiptText(reversalResponse.PaymentReceipt, DocumentQualifierType.CustomerReceipt);
    }

    /// <summary>
    /// Returns the text of the first receipt matching the qualifier, or null when none matches or
    /// the array is null. Each output text entry is formatted from its name/value form, wrapped
    /// near 40 characters, and each piece is written as its own line.
    /// </summary>
    private static string GetReceiptText(
        PaymentReceipt[] receipts, DocumentQualifierType documentQualifierType)
    {
        if (receipts != null)
        {
            foreach (var receipt in receipts)
            {
                // Later receipts with the same qualifier are ignored because of the early return.
                if (receipt.DocumentQualifier == documentQualifierType)
                {
                    var stringBuilder = new StringBuilder();

                    foreach (var outputTextItem in receipt.OutputContent.OutputText)
                    {
                        foreach (var receiptLine in SplitReceiptLines(FormatReceiptLine(outputTextItem.Text)))
                        {
                            stringBuilder.AppendLine(receiptLine);
                        }
                    }

                    // AppendLine writes Environment.NewLine, which differs by platform. The built
                    // text is therefore passed through the shared line-ending helper before it is
                    // returned.
                    return ReceiptHelper.StandardizeLineEndingsToCrLf(stringBuilder.ToString());
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Turns one encoded entry into "name value", or just the name when the value is empty.
    /// Example: "name=Total&amp;value=%2410.00" gives "Total $10.00". Text with neither prefix
    /// gives an empty string, which later becomes a blank receipt line.
    /// </summary>
    internal static string FormatReceiptLine(string receiptText)
    {
        if (string.IsNullOrWhiteSpace(receiptText))
        {
            return string.Empty;
        }

        SplitReceiptText(receiptText, out var name, out var value);

        return name + (string.IsNullOrEmpty(value) ? string.Empty : $" {value}");
    }

    /// <summary>
    /// Both outputs start empty, so a missing part stays empty instead of null.
    /// </summary>
    internal static void SplitReceiptText(string receiptText, out string name, out string value)
    {
        name = string.Empty;
        value = string.Empty;

        if (string.IsNullOrWhiteSpace(receiptText))
        {
            return;
        }

        // Multiple receipt items can occur within a receipt line item. Fuse component is: "name=Value data&value=Due: $4.99"
        // All "&" separated items are considered a single receipt line item.
        var receiptTextSections = receiptText.Split("&");

        // If a prefix appears in more than one section, the last one wins. Sections with any other
        // prefix are ignored, and each kept part is URL-unescaped after its prefix is removed.
        foreach (var receiptTextSection in receiptTextSections)
        {
            if (receiptTextSection.StartsWith(ReceiptTextSectionHeaderName))
            {
                name = Uri.UnescapeDataString(receiptTextSection.Substring(
                    ReceiptTextSectionHeaderName.Length,
                    receiptTextSection.Length - ReceiptTextSectionHeaderName.Length));
            }

            if (receiptTextSection.StartsWith(ReceiptTextSectionHeaderValue))
            {
                value = Uri.UnescapeDataString(receiptTextSection.Substring(
                    ReceiptTextSectionHeaderValue.Length,
                    receiptTextSection.Length - ReceiptTextSectionHeaderValue.Length));
            }
        }
    }

    /// <summary>
    /// The month is the first two characters of the four-character expiry, and the year is the last
    /// two. Both are null when the expiry is missing or is not exactly four characters long.
    /// </summary>
    internal static string GetCardExpiryMonth(this PaymentResponse paymentResponse)
    {
        return paymentResponse.GetCardExpiryDate()?[..2];
    }

    internal static string GetCardExpiryYear(this PaymentResponse paymentResponse)
    {
        return paymentResponse.GetCardExpiryDate()?.Substring(2, 2);
    }

    /// <summary>
    /// Expiration Date from 4-digit switch into a 4-character expiry date in MMYY format.
    /// </summary>
    private static string GetCardExpiryDate(this PaymentResponse paymentResponse)
    {
        var expiryDate = paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.SensitiveCardData?.ExpiryDate;
        // A null value, or a length other than 4, gives null. This keeps the slicing in the
        // callers from going out of range.
        return expiryDate?.Length switch
        {
            4 => expiryDate,
            _ => null,
        };
    }

    /// <summary>
    /// Only the first element of the EntryMode array is used, as its ToString text. A null or empty
    /// array gives null.
    /// </summary>
    internal static string GetEntryMode(this PaymentResponse paymentResponse)
    {
        return paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.EntryMode?.Length switch
        {
            > 0 => paymentResponse.PaymentResult?.PaymentInstrumentData?.CardData?.EntryMode[0].ToString(),
            _ => null,
        };
    }

    /// <summary>
    /// Payment and reversal replies share one invoice format built from POIData.
    /// </summary>
    internal static string GetInvoice(this PaymentResponse paymentResponse)
    {
        return GetInvoiceInternal(paymentResponse.POIData);
    }

    internal static string GetInvoice(this ReversalResponse reversalResponse)
    {
        return GetInvoiceInternal(reversalResponse.POIData);
    }

    /// <summary>
    /// Builds five underscore-separated fields: UTC timestamp, POI transaction ID, and three empty
    /// slots that UpdateInvoice later fills. Example: with no POIData both values are empty and the
    /// result is "____", which still splits into five empty fields.
    /// </summary>
    private static string GetInvoiceInternal(POIData poiData)
    {
        var transactionId = poiData?.POITransactionID?.TransactionID;
        // The timestamp is converted to UTC and formatted without fractional seconds or an offset.
        // This is the same format used for TransactionDateTime.
        var transactionDateTime = poiData?.POITransactionID?.TimeStamp.ToUniversalTime()
            .ToString("yyyy-MM-ddTHH:mm:ss");
        var paymentReference =
            $"{transactionDateTime}_{transactionId}___";
        return paymentReference;
    }

    /// <summary>
    /// Wraps text into chunks near 40 characters. It breaks at the last space seen since the
    /// current start and drops that space, or cuts hard at 40 characters when there is no such
    /// space. Example: 45 characters with one space at index 30 give [0,30) and then [31,45).
    /// </summary>
    internal static IEnumerable<string> SplitReceiptLines(string receiptText)
    {
        var startIndex = 0;
        var endIndex = 0;
        for (var i = 0; i < receiptText.Length; i++)
        {
            if (receiptText[i] is ' ')
            {
                // Records the most recent space. After a break it may lie before the current
                // start, and the endIndex > startIndex check below excludes that case.
                endIndex = i;
            }

            // Nothing is emitted until the window from startIndex reaches 40 characters.
            if (i - startIndex < 40)
            {
                continue;
            }

            if (endIndex > startIndex)
            {
                var receiptLine = receiptText.Substring(startIndex, endIndex - startIndex);
                startIndex = endIndex + 1;
                yield return receiptLine;
            }
            else
            {
                // Example: 100 characters without spaces are cut at 40 and at 80. The remaining 20
                // characters are emitted after the loop.
                var receiptLineLastResort = receiptText.Substring(startIndex, i - startIndex);
                // Unlike the space branch, no character is skipped: the character at i starts the
                // next line.
                startIndex = i;
                yield return receiptLineLastResort;
            }
        }

        // The remainder is emitted even when it is empty. Empty input therefore yields one empty
        // line, and a break at a final space yields an empty last line.
        yield return receiptText.Substring(startIndex, receiptText.Length - startIndex);
    }

    internal static decimal GetTotalRequestAmount(this PaymentResponse response, SaleRequest saleRequest)
    {
        return GetTotalRequestAmount(response, saleRequest.TransactionAmount, saleRequest.TipAmount);
    }

    /// <summary>
    /// Authorizations pass a request tip of 0, so only a tip reported by the terminal is added.
    /// </summary>
    internal static decimal GetTotalRequestAmount(this PaymentResponse response, AuthorizationRequest authRequest)
    {
        return GetTotalRequestAmount(response, authRequest.TransactionAmount, 0);
    }

    /// <summary>
    /// Example: amount 10 with request tip 2 gives 12, whatever the reply says. Amount 10, request
    /// tip 0 and reply tip 1.5 give 11.5. A declined or null Response gives 0.
    /// </summary>
    private static decimal GetTotalRequestAmount(
        this PaymentResponse paymentResponse, DecimalValue transactionAmount, DecimalValue requestTipAmount)
    {
        if (paymentResponse.Response.IsDeclined())
        {
            return 0m;
        }

        // For card present transactions where the tip amount has been pre-applied, we need to extract the tip amounts
        // from the response and add that on top of the transaction amount from the original sale transaction request.
        // For COP transactions, the tip amount will be included in the request in the TipAmount field, and here we need
        // to add it on top of the transaction amount.
        return requestTipAmount > 0
            ? transactionAmount + requestTipAmount
            : transactionAmount + (paymentResponse.PaymentResult?.AmountsResp?.TipAmount ?? 0);
    }

    /// <summary>
    /// Matches GetApprovalResult: only Success and Partial are not declined, and a null Response is
    /// declined.
    /// </summary>
    internal static bool IsDeclined(this Response adyenResponse)
    {
        return adyenResponse == null || adyenResponse.Result switch
        {
            ResultType.Success => false,
            ResultType.Partial => false,
            _ => true,
        };
    }

    internal static bool GetOfflineFlag(this AdyenAdditionalResponse adyenResponse)
    {
        // Parsed with bool.TryParse, so "true" in any letter case gives true. A missing value,
        // unparseable text or a null response gives false.
        return bool.TryParse(adyenResponse?.AdditionalData?.Offline, out var isOffline) && isOffline;
    }

    /// <summary>
    /// Joined with colons in the order customer, payment reference, offline auth ID. A null part
    /// becomes empty, so "C1", null, "A1" gives "C1::A1".
    /// </summary>
    internal static string CreatePaymentToken(string customerId, string paymentReference, string offlineAuthId)
    {
        return $"{customerId}:{paymentReference}:{offlineAuthId}";
    }

    /// <summary>
    /// Replaces the last three of the five invoice fields and keeps the timestamp and transaction
    /// ID. Example: "T_X___" with paymentReference "P", offlineAuthId null and customerId "C" gives
    /// "T_X_P__C".
    /// </summary>
    internal static string UpdateInvoice(
        string originalInvoice, string paymentReference, string offlineAuthId, string customerId)
    {
        if (string.IsNullOrEmpty(originalInvoice))
        {
            throw GrpcResponse.RpcException(
                StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustNotBeNullOrEmpty(
                    nameof(originalInvoice)));
        }

        // Every invoice regardless of the transaction type has 4 "_" delimiters separating 5 values.
        var invoiceSplit = originalInvoice.Split("_");
        // Any string that does not split into exactly five fields is rejected with InvalidArgument
        // instead of being rewritten.
        if (invoiceSplit.Length != 5)
        {
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, "originalInvoice format is invalid.");
        }

        // Index 2 = Payment Reference, Index 3 = OfflineAuthId, Index 4 = CustomerId
        invoiceSplit[2] = paymentReference ?? string.Empty;
        invoiceSplit[3] = offlineAuthId ?? string.Empty;
        invoiceSplit[4] = customerId ?? string.Empty;

        return string.Join("_", invoiceSplit);
    }

    internal static string GetCardNumber(this CardAcquisitionResponse cardAcquisitionResponse)
    {
        return cardAcquisitionResponse.PaymentInstrumentData?.CardData?.SensitiveCardData?.PAN;
    }

    internal static string GetCardExpiryMonth(this CardAcquisitionResponse cardAcquisitionResponse)
    {
        return cardAcquisitionResponse.GetCardExpiryDate()?[..2];
    }

    internal static string GetCardExpiryYear(this CardAcquisitionResponse cardAcquisitionResponse)
    {
        return cardAcquisitionResponse.GetCardExpiryDate()?.Substring(2, 2);
    }

    /// <summary>
    /// Expiration Date from 4-digit switch into a 4-character expiry date in MMYY format.
    /// </summary>
    private static string GetCardExpiryDate(this CardAcquisitionResponse cardAcquisitionResponse)
    {
        var expiryDate =
            cardAcquisitionResponse.PaymentInstrumentData?.CardData?.SensitiveCardData?.ExpiryDate;
        return expiryDate?.Length switch
        {
            4 => expiryDate,
            _ => null,
        };
    }

    internal static ReadResult GetCardReadResult(this CardAcquisitionResponse cardAcquisitionResponse)
    {
        // Success wins. Otherwise Cancel and Aborted count as a cancelled read, and every other
        // condition, including a missing Response, is a failure.
        return cardAcquisitionResponse.Response?.Result == ResultType.Success
            ? ReadResult.Success
            : cardAcquisitionResponse.Response?.ErrorCondition switch
            {
                ErrorConditionType.Cancel or ErrorConditionType.Aborted => ReadResult.Canceled,
                _ => ReadResult.Failed,
            };
    }

    internal static string[] GetCardReadErrors(
        this CardAcquisitionResponse cardAcquisitionResponse, AdyenAdditionalResponse adyenAdditionalResponse,
        LanguageResourceContainer languageResourceContainer)
    {
        // Error texts are produced only for ReadResult.Failed. A cancelled read returns an empty
        // list.
        return cardAcquisitionResponse.GetCardReadResult() != ReadResult.Failed
            ? []
            : GetErrorMessage(adyenAdditionalResponse, languageResourceContainer);
    }

    internal static InputMethod GetInputMethod(this AdyenAdditionalResponse adyenAdditionalResponse)
    {
        // The comparison ignores letter case. Unknown or missing modes map to None and are
        // not rejected.
        return adyenAdditionalResponse.AdditionalData?.CardEntryMode?.ToUpperInvariant() switch
        {
            "CONTACTLESS" or "TAPPED" or "CLESS" or "CLESS_CHIP" => InputMethod.Contactless,
            "ICC" or "SYNCHRONOUSICC" or "CHIP" => InputMethod.Insert,
            "SWIPE" or "MSR" or "MAGSTRIPE" => InputMethod.Swipe,
            "MANUAL" or "KEYED" or "FILE" => InputMethod.ManualEntry,
            _ => InputMethod.None,
        };
    }

    private static CardAcquisitionResponse GetCardAcquisitionResponseFromSaleToPoiResponse(
        SaleToPOIResponse adyenResponse)
    {
        // Any payload other than a card acquisition reply is logged and rejected with
        // ArgumentException.
        if (adyenResponse.MessagePayload is not CardAcquisitionResponse cardAcquisitionResponse)
        {
            _log.Error("Adyen Card Acquisition response was not a valid response");
            throw new ArgumentException("Adyen Card Acquisition response was not a valid response");
        }

        return cardAcquisitionResponse;
    }

    /// <summary>
    /// Shared by every helper above. A static field initialiser runs before any static member of
    /// the class is first used, so placing it at the end is fine.
    /// </summary>
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
}
