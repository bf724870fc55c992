/*
 * Turns a FreedomPayResponse into the contract response types for ping, card read, sale, reversal,
 * authorization, refund and transaction inquiry. Each converter maps blank strings to null, splits
 * ExpiryDate into month and year, and copies ReceiptText into both the merchant and the customer
 * receipt with standardized line endings. IsDeclined, meaning any Decision other than "A", drives
 * the rest: it selects Declined results, sets the requested total to zero and fills the error
 * list. GetApprovalResult compares the approved amount with a total that each converter supplies
 * in its own way, and that choice decides whether Partial can appear at all.
 */
using System;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.FreedomPay.Constants;
using Norrotix.OnSitePayments.Providers.FreedomPay.Helpers;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;

public static class FreedomPayResponseExtensions
{
    /// <summary>
    /// Used as the error text when a declined response has a blank Message.
    /// </summary>
    private const string UnknownError = "Unknown error";
    /// <summary>
    /// Sortable 24-hour layout with no fraction and no time-zone offset.
    /// </summary>
    private const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

    /// <summary>
    /// Only the Decision decides the result; a null or blank Decision, or any value other than "A"
    /// in any case, gives Failure.
    /// </summary>
    public static PingResponse ToPingResponse(this FreedomPayResponse response)
    {
        var responseAsApprovalResult = IsDeclined(response)
            ? PingResult.Failure
            : PingResult.Ok;

        return new() { Provider = "FreedomPay", Result = responseAsApprovalResult };
    }

    /// <summary>
    /// A non-blank Track2 gives Success even when an error code is also present, because
    /// GetCardReadResult checks Track2 first.
    /// </summary>
    public static ReadResponse ToReadResponse(this FreedomPayResponse response)
    {
        var readResponse = new ReadResponse
        {
            Media = string.IsNullOrWhiteSpace(response.Track2)
                ? null
                : response.Track2,
            Result = GetCardReadResult(response),
            InputMethod = GetInputMethod(response)
        };

        return readResponse;
    }

    /// <summary>
    /// The total is computed first because GetApprovalResult compares ApprovedAmount against it; a
    /// declined response gives a total of 0.
    /// </summary>
    public static ProviderSaleResponse ToProviderSaleResponse
    (
        this FreedomPayResponse response,
        SaleRequest saleRequest,
        string sequenceId
    )
    {
        var totalRequestAmount = response.GetTotalRequestAmount(saleRequest);

        // ExpiryDate is read as month and then year from its first four characters, so "0427"
        // gives month "04" and year "27". A non-blank value shorter than four characters throws.
        var paymentResponse = new SaleResponse
        {
            Result = response.GetApprovalResult(totalRequestAmount),
            Reference = string.IsNullOrWhiteSpace(response.MerchantReferenceCode)
                ? null
                : response.MerchantReferenceCode,
            ApprovedAmount = response.ApprovedAmount,
            CardBrand = PaymentBrandMappingHelper.MapBrandToCardBrand(response.Brand),
            CardExpiryMonth = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate[..2],
            CardExpiryYear = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate?[2..4],
            CardNumber = string.IsNullOrWhiteSpace(response.MaskedCardNumber)
                ? null
                : response.MaskedCardNumber,
            AuthCode = string.IsNullOrWhiteSpace(response.ApprovalCode)
                ? null
                : response.ApprovalCode,
            PaymentToken = string.IsNullOrWhiteSpace(response.Token) ? null : response.Token,
            TipAmount = response.TipAmount,
            TotalRequestAmount = totalRequestAmount,
            Invoice = response.GetInvoice(sequenceId),
            SequenceId = sequenceId,

            MerchantReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            CustomerReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            // Not supported - otherwise, populate with non-empty values.
            CompactCustomerReceiptText = null
        };

        // Adds the GetErrors entries; there are none unless the response is declined.
        paymentResponse.Errors.Add(response.GetErrors());
        paymentResponse.CustomerVerificationResults = response.GetCustomerVerificationResults();
        // IsOffline is set from the error code alone, whatever the Decision is.
        paymentResponse.IsOffline = response.GetOfflineFlag();

        // A null DccAccepted is reported as DCC not used. ProcessorResponseMessage and EntryMode
        // are copied as given, blank values included.
        var providerPaymentResponse = new ProviderSaleResponse
        {
            SaleResponse = paymentResponse,
            ProcessorResponseMessage = response.Message,
            EntryMode = response.EntryMode,
            DccUsed = response.DccAccepted ?? false
        };

        return providerPaymentResponse;
    }

    /// <summary>
    /// Using ApprovedAmount as its own total means the result can only be Approved or Declined:
    /// with 40 approved, 40 &lt; 40 is false, and a null amount fails the null check.
    /// </summary>
    public static ReversalResponse ToReversalResponse
        (this FreedomPayResponse response, string sequenceId)
    {
        // Invoice here is the bare RequestId, without the sequence id suffix that GetInvoice adds.
        var paymentResponse = new ReversalResponse
        {
            Result = response.GetApprovalResult(response.ApprovedAmount ?? 0),
            Reference = string.IsNullOrWhiteSpace(response.MerchantReferenceCode)
                ? null
                : response.MerchantReferenceCode,
            TransactionAmount = response.ApprovedAmount,
            AuthCode = string.IsNullOrWhiteSpace(response.ApprovalCode)
                ? null
                : response.ApprovalCode,
            Invoice = string.IsNullOrWhiteSpace(response.RequestId)
                ? null
                : response.RequestId,
            SequenceId = sequenceId,

            MerchantReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            CustomerReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            // Not supported - otherwise, populate with non-empty values.
            CompactCustomerReceiptText = null
        };

        // Reversals get the error list, but no IsOffline flag and no verification results.
        paymentResponse.Errors.Add(response.GetErrors());

        return paymentResponse;
    }

    /// <summary>
    /// Uses the request's TransactionAmount alone as the total, with no tip added and no zeroing on
    /// decline. The result is then wrapped together with the processor message, entry mode and DCC
    /// flag.
    /// </summary>
    public static ProviderAuthorizationResponse ToAuthorizationResponse
    (
        this FreedomPayResponse response,
        AuthorizationRequest request,
        string sequenceId
    )
    {
        var paymentResponse = response.ToAuthorizationResponse
            (request.TransactionAmount, sequenceId);

        var providerPaymentResponse = new ProviderAuthorizationResponse
        {
            AuthorizationResponse = paymentResponse,
            ProcessorResponseMessage = response.Message,
            EntryMode = response.EntryMode,
            DccUsed = response.DccAccepted ?? false
        };

        return providerPaymentResponse;
    }

    /// <summary>
    /// Shared builder for both authorization paths. The caller supplies the total, which is copied
    /// to TotalRequestAmount and also used to detect Partial. A null Brand skips the brand mapping.
    /// </summary>
    public static AuthorizationResponse ToAuthorizationResponse
    (
        this FreedomPayResponse response,
        decimal? totalRequestAmount,
        string sequenceId
    )
    {
        var paymentResponse = new AuthorizationResponse
        {
            Result = response.GetApprovalResult(totalRequestAmount),
            Reference = string.IsNullOrWhiteSpace(response.MerchantReferenceCode)
                ? null
                : response.MerchantReferenceCode,
            ApprovedAmount = response.ApprovedAmount,
            TotalRequestAmount = totalRequestAmount,
            TipAmount = response.TipAmount,
            CardBrand = response.Brand is null
                ? null
                : PaymentBrandMappingHelper.MapBrandToCardBrand(response.Brand),
            CardExpiryMonth = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate[..2],
            CardExpiryYear = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate?[2..4],
            CardNumber = string.IsNullOrWhiteSpace(response.MaskedCardNumber)
                ? null
                : response.MaskedCardNumber,
            PaymentToken = string.IsNullOrWhiteSpace(response.Token) ? null : response.Token,
            AuthCode = string.IsNullOrWhiteSpace(response.ApprovalCode)
                ? null
                : response.ApprovalCode,
            Invoice = response.GetInvoice(sequenceId),
            SequenceId = sequenceId,


            MerchantReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            CustomerReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            // Not supported - otherwise, populate with non-empty values.
            CompactCustomerReceiptText = null
        };

        paymentResponse.Errors.Add(response.GetErrors());
        paymentResponse.CustomerVerificationResults = response.GetCustomerVerificationResults();
        paymentResponse.IsOffline = response.GetOfflineFlag();

        return paymentResponse;
    }

    /// <summary>
    /// The total comes from GetTotalRequestAmount, so it includes a tip and is 0 when the response
    /// is declined.
    /// </summary>
    public static AuthorizationResponse ToAuthorizationResponse
    (
        this FreedomPayResponse response,
        AuthorizationCaptureRequest request,
        string sequenceId
    )
    {
        var totalRequestAmount = response.GetTotalRequestAmount(request);
        var paymentResponse = response.ToAuthorizationResponse(totalRequestAmount, sequenceId);

        return paymentResponse;
    }

    /// <summary>
    /// As with the reversal, the total equals ApprovedAmount, so Partial never appears. CardBrand
    /// is the raw Brand string, not mapped through PaymentBrandMappingHelper.
    /// </summary>
    public static RefundResponse ToRefundResponse
        (this FreedomPayResponse response, string sequenceId)
    {
        var paymentResponse = new RefundResponse
        {
            Result = response.GetApprovalResult(response.ApprovedAmount ?? 0),
            CardBrand = string.IsNullOrWhiteSpace(response.Brand) ? null : response.Brand,
            CardExpiryMonth = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate[..2],
            CardExpiryYear = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate?[2..4],
            CardNumber = string.IsNullOrWhiteSpace(response.MaskedCardNumber)
                ? null
                : response.MaskedCardNumber,
            AuthCode = string.IsNullOrWhiteSpace(response.ApprovalCode)
                ? null
                : response.ApprovalCode,
            PaymentToken = string.IsNullOrWhiteSpace(response.Token) ? null : response.Token,
            Reference = string.IsNullOrWhiteSpace(response.MerchantReferenceCode)
                ? null
                : response.MerchantReferenceCode,
            Invoice = response.GetInvoice(sequenceId),
            SequenceId = sequenceId,

            MerchantReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            CustomerReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            // Not supported - otherwise, populate with non-empty values.
            CompactCustomerReceiptText = null
        };

        paymentResponse.Errors.Add(response.GetErrors());

        return paymentResponse;
    }

    /// <summary>
    /// With a total of 0, Partial is possible only for a negative approved amount, so any null or
    /// non-negative amount gives Approved or Declined.
    /// </summary>
    public static ProviderTransactionInquiryResponse ToProviderTransactionInquiryResponse
        (this FreedomPayResponse response, string sequenceId)
    {
        var transactionInquiryResponse = new TransactionInquiryResponse
        {
            Result = response.GetTransactionInquiryResult(0),
            ApprovedAmount = response.ApprovedAmount,
            AuthCode = string.IsNullOrWhiteSpace(response.ApprovalCode)
                ? null
                : response.ApprovalCode,
            PaymentToken = string.IsNullOrWhiteSpace(response.Token) ? null : response.Token,
            Invoice = string.IsNullOrWhiteSpace(response.RequestId)
                ? null
                : response.RequestId,
            SequenceId = sequenceId,

            MerchantReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            CustomerReceiptText = string.IsNullOrWhiteSpace(response.ReceiptText)
                ? null
                : ReceiptHelper.StandardizeLineEndingsToCrLf(response.ReceiptText),

            // Not supported but prefer non-existence of value over empty attribute.
            CompactCustomerReceiptText = null
        };

        transactionInquiryResponse.Errors.Add(response.GetErrors());
        transactionInquiryResponse.IsOffline = response.GetOfflineFlag();

        // The transaction time comes from LastReplayAttempt when that value parses, and otherwise
        // from the local current time.
        var providerTransactionInquiryResponse = new ProviderTransactionInquiryResponse
        {
            TransactionInquiryResponse = transactionInquiryResponse,
            TransactionDateTime = response.GetTransactionDateTime(),
            CardSchemeName = string.IsNullOrWhiteSpace(response.Brand) ? null : response.Brand,

            AccountNumber = string.IsNullOrWhiteSpace(response.MaskedCardNumber)
                ? null
                : response.MaskedCardNumber,

            CardExpiryMonth = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate[..2],

            CardExpiryYear = string.IsNullOrWhiteSpace(response.ExpiryDate)
                ? null
                : response.ExpiryDate?[2..4],

            ProcessorResponseMessage = string.IsNullOrWhiteSpace(response.Message)
                ? null
                : response.Message,

            EntryMode = string.IsNullOrWhiteSpace(response.EntryMode) ? null : response.EntryMode,
            DccUsed = response.DccAccepted ?? false
        };

        return providerTransactionInquiryResponse;
    }

    /// <summary>
    /// Uppercasing makes "a" count as approved; a null Decision becomes an empty string and counts
    /// as declined.
    /// </summary>
    public static bool IsDeclined(this FreedomPayResponse response) =>
        !(response.Decision?.ToUpper() ?? string.Empty).Equals("A");

    internal static ApprovalResult GetApprovalResult
        (this FreedomPayResponse response, decimal? totalRequestAmount)
    {
        // Partial needs a non-null approved amount strictly below the requested total. For
        // example, 40 approved of 50 requested is Partial. A null total makes the comparison
        // false, which gives Approved.
        return response.IsDeclined()
            ? ApprovalResult.Declined
            : response.ApprovedAmount < totalRequestAmount && response.ApprovedAmount != null
                ? ApprovalResult.Partial
                : ApprovalResult.Approved;
    }

    /// <summary>
    /// Declined, and any other ApprovalResult value, map to Declined.
    /// </summary>
    internal static TransactionInquiryResponse.Types.TransactionInquiryResult
        GetTransactionInquiryResult(this FreedomPayResponse response, decimal? totalRequestAmount)
    {
        var approvalResult = response.GetApprovalResult(totalRequestAmount);

        return approvalResult switch
        {
            ApprovalResult.Approved => TransactionInquiryResponse.Types.TransactionInquiryResult
                .Approved,
            ApprovalResult.Partial => TransactionInquiryResponse.Types.TransactionInquiryResult
                .Partial,
            _ => TransactionInquiryResponse.Types.TransactionInquiryResult.Declined
        };
    }

    /// <summary>
    /// A declined response gives one entry made of the code and the message, so ErrorCode "E1" with
    /// a blank Message gives "E1: Unknown error". A null ErrorCode leaves the text starting with ":
    /// ". A response that is not declined gives an empty array.
    /// </summary>
    internal static string[] GetErrors(this FreedomPayResponse response)
    {
        return response.IsDeclined()
            ? new[]
            {
                !string.IsNullOrWhiteSpace(response.Message)
                    ? $"{response.ErrorCode}: {response.Message}"
                    : $"{response.ErrorCode}: {UnknownError}"
            }
            : [ ];
    }

    internal static CustomerVerificationResults GetCustomerVerificationResults
        (this FreedomPayResponse response)
    {
        // Null is returned only when both codes are blank. If just one is present, the other maps
        // to NotChecked.
        if (string.IsNullOrWhiteSpace(response.AvsCode) &&
            string.IsNullOrWhiteSpace(response.CvCode))
        {
            return null;
        }

        // Each code is mapped separately, so a blank CvCode with AvsCode "M" gives AvsResult
        // Matched and CvvResult NotChecked.
        var customerVerificationResults = new CustomerVerificationResults
        {
            AvsResult = MapResult(response.AvsCode),

            CvvResult = MapResult(response.CvCode)
        };

        return customerVerificationResults;
    }

    /// <summary>
    /// Only an exact, case-sensitive match with AvsMatched counts as Matched. Every other non-blank
    /// code, the CVV code included, becomes NotMatched.
    /// </summary>
    private static CustomerVerificationResults.Types.CustomerVerificationResult
        MapResult(string avsCode) =>
        string.IsNullOrWhiteSpace(avsCode)
            ? CustomerVerificationResults.Types.CustomerVerificationResult.NotChecked
            : avsCode == AvsConstants.AvsMatched
                ? CustomerVerificationResults.Types.CustomerVerificationResult.Matched
                : CustomerVerificationResults.Types.CustomerVerificationResult.NotMatched;

    /// <summary>
    /// Sale requests and capture requests both reduce to the private overload below, passing their
    /// transaction and tip amounts.
    /// </summary>
    internal static decimal GetTotalRequestAmount
        (this FreedomPayResponse response, SaleRequest saleRequest) =>
        response.GetTotalRequestAmount(saleRequest.TransactionAmount, saleRequest.TipAmount);

    internal static decimal GetTotalRequestAmount
    (
        this FreedomPayResponse response,
        AuthorizationCaptureRequest captureRequest
    ) =>
        response.GetTotalRequestAmount
            (captureRequest.TransactionAmount, captureRequest.TipAmount);

    /// <summary>
    /// Otherwise a positive request tip wins over the response's tip: 50 with a request tip of 5
    /// gives 55, while 50 with a request tip of 0 and a response tip of 7 gives 57. A null response
    /// tip adds nothing.
    /// </summary>
    private static decimal GetTotalRequestAmount
    (
        this FreedomPayResponse response,
        DecimalValue transactionAmount,
        DecimalValue requestTipAmount
    )
    {
        // Returning 0 here makes TotalRequestAmount 0 on declined sales and captures.
        if (response.IsDeclined())
        {
            return 0;
        }

        if (requestTipAmount > 0)
        {
            return (decimal)transactionAmount + (decimal)requestTipAmount;
        }

        return (decimal)transactionAmount + (response.TipAmount ?? 0);
    }

    /// <summary>
    /// True only when ErrorCode is exactly "3021" or "3031", compared as strings.
    /// </summary>
    internal static bool GetOfflineFlag(this FreedomPayResponse response) =>
        !string.IsNullOrWhiteSpace(response.ErrorCode) &&
        response.ErrorCode is "3021" or "3031";

    /// <summary>
    /// LastReplayAttempt is parsed with DateTime.TryParse using the current culture. An empty or
    /// unparseable value falls back to DateTime.Now, which is local time, not UTC.
    /// </summary>
    internal static string GetTransactionDateTime(this FreedomPayResponse response)
    {
        var lastReplayAttempt = response.LastReplayAttempt;

        // IsNullOrEmpty lets a value made only of whitespace reach TryParse, which fails on it, so
        // the fallback is used.
        return !string.IsNullOrEmpty(lastReplayAttempt) &&
               DateTime.TryParse(lastReplayAttempt, out var parsedDate)
            ? parsedDate.ToString(DateTimeFormat)
            : DateTime.Now.ToString(DateTimeFormat);
    }

    /// <summary>
    /// Joins RequestId and the sequence id with an underscore, so "R1" and "7" give "R1_7". A blank
    /// RequestId gives null even when a sequence id is supplied.
    /// </summary>
    internal static string GetInvoice(this FreedomPayResponse paymentResponse, string sequenceId)
    {
        return !string.IsNullOrWhiteSpace(paymentResponse.RequestId)
            ? $"{paymentResponse.RequestId}_{sequenceId}"
            : null;
    }

    /// <summary>
    /// Track2 is checked first. Only when it is blank does ErrorCode "3033" mean Canceled; every
    /// other case, a null ErrorCode included, gives Failed.
    /// </summary>
    internal static ReadResult GetCardReadResult(this FreedomPayResponse response)
    {
        return !string.IsNullOrWhiteSpace(response.Track2)
            ? ReadResult.Success
            : (response.ErrorCode ?? string.Empty) == "3033"
                ? ReadResult.Canceled
                : ReadResult.Failed;
    }

    internal static InputMethod GetInputMethod(this FreedomPayResponse response)
    {
        // The match is case-sensitive. Only these two exact strings map; anything else becomes
        // None.
        return response.EntryMode switch
        {
            "swiped" => InputMethod.Swipe,
            "keyed" => InputMethod.ManualEntry,
            _ => InputMethod.None
        };
    }
}
