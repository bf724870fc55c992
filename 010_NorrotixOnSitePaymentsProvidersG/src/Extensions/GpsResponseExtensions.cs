/*
 * Translates gateway replies for payments, authorizations, adjustments, captures, refunds and
 * reversals into the platform's response contracts. Each public To...Response method builds one
 * response object. It copies Reference, and in places the amounts, from the originating request,
 * and takes the status, codes and any card data from the gateway reply. It then adds a formatted
 * error to Errors when the reply is declined. Two outcomes come from the same Status: a platform
 * ApprovalResult that is Approved only for "OK", and a finer gateway result that also separates
 * exceptions and some named errors. Helpers for each reply type turn blank strings into null,
 * split four-character YYMM expiry dates, build masked card numbers and wrap invoice references in
 * double underscores.
 */
using System;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Gps.Models;

namespace Norrotix.OnSitePayments.Providers.Gps.Extensions
{
    /// <summary>
    /// The mappers share no mutable state: each reads only its arguments and the two constants
    /// below, so no setup or call order is needed.
    /// </summary>
    public static class GpsResponseExtensions
    {
        /// <summary>
        /// Twelve placeholder characters put in front of CardLastFour when no full masked PAN is
        /// available, so last four "1234" becomes a 16-character value ending in 1234.
        /// </summary>
        private const string MaskedCardNumberPrefix = "xxxxxxxxxxxx";
        /// <summary>
        /// Written on both sides of an invoice reference by GetInvoiceInternal, so reference "INV1"
        /// becomes "__INV1__".
        /// </summary>
        private const string DoubleInvoiceSeparator = "__";

        //Payment

        public static SaleResponse ToSaleResponse(this GpsSubsequentPaymentResponse gpsResponse, SaleRequest saleRequest, string sequenceId)
        {
            // Result is decided once by GetApprovalResult and reused below, so IsSuccess,
            // ErrorMessage and the Errors entry all agree with it. Blank CardTypeCode and
            // ApprovalCode become null rather than empty text, while CustomerToken and Amount pass
            // through unchanged. TipAmount is fixed at zero for this mapping.
            var result = new SaleResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                SequenceId = sequenceId,
                Reference = saleRequest.Reference,
                CardBrand = string.IsNullOrWhiteSpace(gpsResponse.CardTypeCode) ? null : gpsResponse.CardTypeCode,
                CardExpiryMonth = gpsResponse.GetCardExpiryMonth(),
                CardExpiryYear = gpsResponse.GetCardExpiryYear(),
                CardNumber = gpsResponse.GetMaskedCardNumber(),
                AuthCode = string.IsNullOrWhiteSpace(gpsResponse.ApprovalCode) ? null : gpsResponse.ApprovalCode,
                PaymentToken = gpsResponse.CustomerToken,
                ApprovedAmount = gpsResponse.Amount,
                TipAmount = (DecimalValue)0m,
            };

            // Assigned after construction because it reads result.Result. IsSuccess is true only
            // for Approved and ErrorMessage is filled only for Declined, so an approved reply has
            // no message and a declined one always has one. OfflineAuthId is always null here.
            result.GpsPaymentTransactionDetails = new GpsPaymentTransactionDetails()
            {
                PaymentReference = gpsResponse.PaymentReference,
                IsSuccess = result.Result == ApprovalResult.Approved,
                ErrorMessage = result.Result == ApprovalResult.Declined ? gpsResponse.GetErrorMessage() : null,
                OfflineAuthId = null
            };

            // A declined sale also gets the same "code: message" text in Errors, e.g. ErrorCode
            // "E1" and ErrorMsg "Bad" give "E1: Bad".
            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());


            return result;
        }

        /// <summary>
        /// Null Status is tested first, so a missing status gives Declined instead of throwing. Any
        /// other value is compared to "OK" ignoring case: "ok" gives Approved, "ERROR_EXCEPTION"
        /// gives Declined.
        /// </summary>
        internal static ApprovalResult GetApprovalResult(this GpsSubsequentPaymentResponse gpsResponse)
        {
            if (gpsResponse.Status == null
                 || !gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
                return ApprovalResult.Declined;

            return ApprovalResult.Approved;
        }

        /// <summary>
        /// Builds "ErrorCode: ErrorMsg". Null parts become empty text in the interpolation, so a
        /// reply with neither value gives ": ".
        /// </summary>
        internal static string GetErrorMessage(this GpsSubsequentPaymentResponse gpsResponse)
        {
            return $"{gpsResponse.ErrorCode}: {gpsResponse.ErrorMsg}";
        }

        /// <summary>
        /// Prefers the gateway's MaskedPan. Only when that is blank does it fall back to the prefix
        /// plus CardLastFour, and when both are blank the card number is null.
        /// </summary>
        internal static string GetMaskedCardNumber(this GpsSubsequentPaymentResponse gpsResponse)
        {
            if (!string.IsNullOrWhiteSpace(gpsResponse.MaskedPan))
                return gpsResponse.MaskedPan;

            if (string.IsNullOrWhiteSpace(gpsResponse.CardLastFour))
                return null;

            return MaskedCardNumberPrefix + gpsResponse.CardLastFour;
        }

        /// <summary>
        /// CardExpireDateYyMm is read as YYMM, so "2512" yields month "12" from characters 2 and 3.
        /// A value that is blank or not exactly four characters gives null, with no partial
        /// parsing.
        /// </summary>
        internal static string GetCardExpiryMonth(this GpsSubsequentPaymentResponse gpsResponse)
        {
            if (string.IsNullOrWhiteSpace(gpsResponse.CardExpireDateYyMm) || gpsResponse.CardExpireDateYyMm.Length != 4)
                return null;

            return gpsResponse.CardExpireDateYyMm.Substring(2, 2);
        }

        /// <summary>
        /// Same validation as the month helper. The year is the first two characters, so "2512"
        /// yields "25" with no century added.
        /// </summary>
        internal static string GetCardExpiryYear(this GpsSubsequentPaymentResponse gpsResponse)
        {
            if (string.IsNullOrWhiteSpace(gpsResponse.CardExpireDateYyMm) || gpsResponse.CardExpireDateYyMm.Length != 4)
                return null;

            return gpsResponse.CardExpireDateYyMm.Substring(0, 2);
        }

        //Authorization

        public static AuthorizationResponse ToAuthorizationResponse(this GpsSubsequentPaymentResponse gpsResponse, AuthorizationRequest authRequest, string sequenceId)
        {
            // Built like the sale response, but with an Invoice wrapped from the gateway
            // PaymentReference and TotalRequestAmount taken from the request. A reply approving 40
            // against a request of 50 therefore reports ApprovedAmount 40 and TotalRequestAmount
            // 50.
            var result = new AuthorizationResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                SequenceId = sequenceId,
                Reference = authRequest.Reference,
                CardBrand = string.IsNullOrWhiteSpace(gpsResponse.CardTypeCode) ? null : gpsResponse.CardTypeCode,
                CardExpiryMonth = gpsResponse.GetCardExpiryMonth(),
                CardExpiryYear = gpsResponse.GetCardExpiryYear(),
                CardNumber = gpsResponse.GetMaskedCardNumber(),
                AuthCode = string.IsNullOrWhiteSpace(gpsResponse.ApprovalCode) ? null : gpsResponse.ApprovalCode,
                PaymentToken = gpsResponse.CustomerToken,
                Invoice = gpsResponse.GetInvoice(),
                ApprovedAmount = gpsResponse.Amount,
                TipAmount = (DecimalValue)0m,
                TotalRequestAmount = authRequest.TransactionAmount,
            };

            // Here the gateway result has only two states that follow the platform Result.
            // Failed and the other states are not derived for this reply.
            result.GpsTransactionResponse = new GpsTransactionResponse
            {
                Result = result.Result == ApprovalResult.Approved ? GpsTransactionResponse.Types.GpsApprovalResult.Approved : GpsTransactionResponse.Types.GpsApprovalResult.Declined,
                GpsReference = gpsResponse.PaymentReference,
                ErrorMessage = result.Result == ApprovalResult.Declined ? gpsResponse.GetErrorMessage() : null
            };

            // The Invoice computed above is cleared on decline, so a declined authorization never
            // carries an invoice, even when the gateway returned a PaymentReference.
            if (result.Result == ApprovalResult.Declined)
            {
                result.Errors.Add(gpsResponse.GetErrorMessage());
                result.Invoice = null;
            }


            return result;
        }

        /// <summary>
        /// Wraps the reply's PaymentReference, so a null reference yields a null invoice.
        /// </summary>
        internal static string GetInvoice(this GpsSubsequentPaymentResponse gpsSubsequentPaymentResponse)
        {
            return GetInvoiceInternal(gpsSubsequentPaymentResponse.PaymentReference);
        }

        /// <summary>
        /// Maps an authorization adjustment reply. Unlike the subsequent-payment mapping, the
        /// invoice comes from the request's own Invoice and CardNumber is MaskedPan as given, with
        /// no CardLastFour fallback. AuthCode is not blank-normalized, and no CardBrand or
        /// PaymentToken is set. A null Amount leaves ApprovedAmount null rather than zero.
        /// </summary>
        public static AuthorizationResponse ToAuthorizationResponse(this GpsAuthorizationAdjustmentResponse gpsResponse, AuthorizationReAuthRequest authorizationReAuthRequest, string sequenceId)
        {
            var result = new AuthorizationResponse
            {
                Result = gpsResponse.GetApprovalResult(),
                SequenceId = sequenceId,
                Reference = authorizationReAuthRequest.Reference,
                ApprovedAmount = gpsResponse.Amount is null ? null : gpsResponse.Amount.Value,
                TipAmount = (DecimalValue)0m,
                TotalRequestAmount = authorizationReAuthRequest.TransactionAmount,
                Invoice = authorizationReAuthRequest.GetInvoice(),
                AuthCode = gpsResponse.ApprovalCode,
                CardNumber = gpsResponse.MaskedPan,
                CardExpiryMonth = gpsResponse.GetCardExpiryMonth(),
                CardExpiryYear = gpsResponse.GetCardExpiryYear(),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetAuthorizationAdjustmentResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage
                }
            };

            // The platform Result and the gateway Result are computed separately from Status. For
            // "ERROR_EXCEPTION" the first is Declined and the second Failed, and that reply still
            // gets the "code: name(message)" error and loses its invoice.
            if (result.Result == ApprovalResult.Declined)
            {
                result.Errors.Add(gpsResponse.GetErrorMessage());
                result.Invoice = null;
            }

            return result;
        }

        /// <summary>
        /// Status is read without a null guard, so this mapping expects every reply to carry a
        /// Status. Only "OK" in any letter case is Approved.
        /// </summary>
        internal static ApprovalResult GetApprovalResult(this GpsAuthorizationAdjustmentResponse gpsResponse)
        {
            if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
                return ApprovalResult.Declined;

            return ApprovalResult.Approved;
        }

        /// <summary>
        /// Example: Status "ERROR" with ErrorName "resource_not_found" yields ReferenceNotFound,
        /// because both comparisons ignore case. The platform result for the same reply stays plain
        /// Declined.
        /// </summary>
        internal static GpsTransactionResponse.Types.GpsApprovalResult GetAuthorizationAdjustmentResult(this GpsAuthorizationAdjustmentResponse gpsResponse)
        {
            // The order of checks decides the outcome. "ERROR_EXCEPTION" is tested first, then
            // "OK". Only a non-OK status is then refined by ErrorName into ResourceStateInvalid or
            // ReferenceNotFound. A null ErrorName, or an unknown one, ends as Declined.
            return gpsResponse.Status.Equals("ERROR_EXCEPTION", StringComparison.OrdinalIgnoreCase)
                ? GpsTransactionResponse.Types.GpsApprovalResult.Failed
                : gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.Approved
                    : (gpsResponse.ErrorName?.Equals("RESOURCE_STATE_INVALID", StringComparison.OrdinalIgnoreCase) ?? false)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.ResourceStateInvalid
                        : (gpsResponse.ErrorName?.Equals("RESOURCE_NOT_FOUND", StringComparison.OrdinalIgnoreCase) ?? false)
                            ? GpsTransactionResponse.Types.GpsApprovalResult.ReferenceNotFound
                            : GpsTransactionResponse.Types.GpsApprovalResult.Declined;
        }

        /// <summary>
        /// Month is characters 2 and 3 of the validated YYMM value. When GetCardExpiryDate returns
        /// null, the null-conditional call skips Substring and the month is null.
        /// </summary>
        internal static string GetCardExpiryMonth(this GpsAuthorizationAdjustmentResponse gpsResponse) => GetCardExpiryDate(gpsResponse)?.Substring(2, 2) ?? null;

        /// <summary>
        /// Year is the first two characters of the validated value, e.g. "2611" gives "26".
        /// </summary>
        internal static string GetCardExpiryYear(this GpsAuthorizationAdjustmentResponse gpsResponse) => GetCardExpiryDate(gpsResponse)?.Substring(0, 2) ?? null;
        /// <summary>
        /// Only length is checked here, not blankness. A null date or any length other than four
        /// gives null, and any four-character value passes through for the two callers above to
        /// split.
        /// </summary>
        private static string GetCardExpiryDate(this GpsAuthorizationAdjustmentResponse gpsResponse)
        {
            return gpsResponse.CardExpireDate?.Length != 4 ? null : gpsResponse.CardExpireDate;
        }

        /// <summary>
        /// Unlike the subsequent-payment format, this one includes ErrorName. Code "E2", name "N"
        /// and message "M" give "E2: N(M)", and missing parts become empty text.
        /// </summary>
        internal static string GetErrorMessage(this GpsAuthorizationAdjustmentResponse gpsResponse)
        {
            return $"{gpsResponse.ErrorCode}: {gpsResponse.ErrorName}({gpsResponse.ErrorMessage})";
        }

        /// <summary>
        /// Wraps the invoice the caller sent in the re-auth request, not a value returned by the
        /// gateway.
        /// </summary>
        internal static string GetInvoice(this AuthorizationReAuthRequest reAuthRequest)
        {
            return GetInvoiceInternal(reAuthRequest.Invoice);
        }

        //Capture

        public static AuthorizationResponse ToAuthorizationResponse(this GpsCaptureResponse gpsResponse, AuthorizationCaptureRequest authCaptureRequest, string sequenceId)
        {
            // Capture amounts come from the request, not the reply. With TransactionAmount 50 and
            // TipAmount 5, an approved capture reports ApprovedAmount 55, TipAmount 5 and
            // TotalRequestAmount 55, while a declined one reports 0 for all three. No card data is
            // copied from this reply.
            var result = new AuthorizationResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                SequenceId = sequenceId,
                Reference = authCaptureRequest.Reference,
                ApprovedAmount = gpsResponse.GetApprovedAmount(authCaptureRequest),
                TipAmount = gpsResponse.GetTipAmount(authCaptureRequest),
                TotalRequestAmount = gpsResponse.GetApprovedAmount(authCaptureRequest),
                Invoice = authCaptureRequest.GetInvoice(),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetCaptureResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage
                }
            };

            // Same decline handling as the other authorization mappings: the error text is added
            // and the request-derived invoice is removed.
            if (result.Result == ApprovalResult.Declined)
            {
                result.Errors.Add(gpsResponse.GetErrorMessage());
                result.Invoice = null;
            }

            return result;
        }

        /// <summary>
        /// Wraps the invoice carried by the capture request.
        /// </summary>
        internal static string GetInvoice(this AuthorizationCaptureRequest captureRequest)
        {
            return GetInvoiceInternal(captureRequest.Invoice);
        }

        /// <summary>
        /// Shared by the three GetInvoice helpers. Only null short-circuits; any other string,
        /// whitespace included, is wrapped as is, e.g. "A7" becomes "__A7__".
        /// </summary>
        private static string GetInvoiceInternal(string reference)
        {
            if (reference == null)
                return null;

            return DoubleInvoiceSeparator + reference + DoubleInvoiceSeparator;
        }

        /// <summary>
        /// Same rule as the adjustment mapping: a non-null Status is expected, and only "OK" is
        /// Approved.
        /// </summary>
        internal static ApprovalResult GetApprovalResult(this GpsCaptureResponse gpsResponse)
        {
            if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
                return ApprovalResult.Declined;

            return ApprovalResult.Approved;
        }

        internal static GpsTransactionResponse.Types.GpsApprovalResult GetCaptureResult(this GpsCaptureResponse gpsResponse)
        {
            // Uses the same order as the adjustment mapping: exception, then OK, then ErrorName
            // refinement into ResourceStateInvalid or ReferenceNotFound, and otherwise Declined.
            return gpsResponse.Status.Equals("ERROR_EXCEPTION", StringComparison.OrdinalIgnoreCase)
                ? GpsTransactionResponse.Types.GpsApprovalResult.Failed
                : gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.Approved
                    : (gpsResponse.ErrorName?.Equals("RESOURCE_STATE_INVALID", StringComparison.OrdinalIgnoreCase) ?? false)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.ResourceStateInvalid
                        : (gpsResponse.ErrorName?.Equals("RESOURCE_NOT_FOUND", StringComparison.OrdinalIgnoreCase) ?? false)
                            ? GpsTransactionResponse.Types.GpsApprovalResult.ReferenceNotFound
                            : GpsTransactionResponse.Types.GpsApprovalResult.Declined;
        }

        /// <summary>
        /// Returns transaction plus tip whenever the reply is not declined. GetApprovalResult only
        /// returns Approved or Declined, so this is the same as testing for Approved. The sum uses
        /// the request values, so 50 + 5 gives 55.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsCaptureResponse gpsResponse, AuthorizationCaptureRequest authCaptureRequest)
        {
            if (!gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined))
            {
                return authCaptureRequest.TransactionAmount + authCaptureRequest.TipAmount;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Zero on decline, otherwise the request's TipAmount unchanged. The DecimalValue zero is
        /// converted to the decimal return type.
        /// </summary>
        internal static decimal GetTipAmount(this GpsCaptureResponse gpsResponse, AuthorizationCaptureRequest authCaptureRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined) ? (DecimalValue)0m : authCaptureRequest.TipAmount;
        }

        /// <summary>
        /// Same "code: name(message)" layout as the adjustment error text.
        /// </summary>
        internal static string GetErrorMessage(this GpsCaptureResponse gpsResponse)
        {
            return $"{gpsResponse.ErrorCode}: {gpsResponse.ErrorName}({gpsResponse.ErrorMessage})";
        }

        //Refund

        public static RefundResponse ToRefundResponse(this GpsRefundResponse gpsResponse, RefundRequest refundRequest, string sequenceId)
        {
            // Maps a refund reply without setting any amounts or invoice. The gateway reference is
            // RefundReference, with blank values turned into null. The card number comes only from
            // CardLastFour and the expiry from ExpireDateYyMm, through the refund-specific helpers
            // below.
            var result = new RefundResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = refundRequest.Reference,
                SequenceId = sequenceId,
                CardBrand = string.IsNullOrWhiteSpace(gpsResponse.CardTypeCode) ? null : gpsResponse.CardTypeCode,
                CardNumber = gpsResponse.GetMaskedCardNumber(),
                CardExpiryMonth = gpsResponse.GetCardExpiryMonth(),
                CardExpiryYear = gpsResponse.GetCardExpiryYear(),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetRefundResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage,
                    GpsReference = string.IsNullOrWhiteSpace(gpsResponse.RefundReference) ? null : gpsResponse.RefundReference
                }
            };

            // A declined refund only adds the error text, since this response has no invoice to
            // clear.
            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }

        /// <summary>
        /// Reuses the refund reply to reverse a capture. TransactionAmount is the request's amount
        /// when approved and zero when declined. The gateway result uses the refund mapping, so a
        /// missing capture shows up as ReferenceNotFound.
        /// </summary>
        public static ReversalResponse ToReversalResponse(this GpsRefundResponse gpsResponse, AuthorizationCaptureReversalRequest request, string sequenceId)
        {
            var result = new ReversalResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = request.Reference,
                SequenceId = sequenceId,
                TransactionAmount = gpsResponse.GetApprovedAmount(request),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetRefundResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage,
                    GpsReference = string.IsNullOrWhiteSpace(gpsResponse.RefundReference) ? null : gpsResponse.RefundReference
                }
            };

            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }

        public static ApprovalResult GetApprovalResult(this GpsRefundResponse gpsResponse)
        {
            // Status must be non-null. Any value other than "OK", "ERROR_EXCEPTION" included, is
            // Declined for the platform result.
            if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
                return ApprovalResult.Declined;

            return ApprovalResult.Approved;
        }

        /// <summary>
        /// Example: Status "ERROR_EXCEPTION" gives Failed whatever the ErrorName is, because that
        /// check runs before any ErrorName test.
        /// </summary>
        internal static GpsTransactionResponse.Types.GpsApprovalResult GetRefundResult(this GpsRefundResponse gpsResponse)
        {
            // For refunds, only RESOURCE_NOT_FOUND is refined. No ErrorName maps to ResourceStateInvalid here,
            // so any other failure is Declined.
            return gpsResponse.Status.Equals("ERROR_EXCEPTION", StringComparison.OrdinalIgnoreCase)
                ? GpsTransactionResponse.Types.GpsApprovalResult.Failed
                : gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.Approved
                    : (gpsResponse.ErrorName?.Equals("RESOURCE_NOT_FOUND", StringComparison.OrdinalIgnoreCase) ?? false)
                        ? GpsTransactionResponse.Types.GpsApprovalResult.ReferenceNotFound
                        : GpsTransactionResponse.Types.GpsApprovalResult.Declined;
        }

        /// <summary>
        /// An approved reversal of a capture reports the full requested TransactionAmount, e.g. 30
        /// gives 30; a decline gives 0.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsRefundResponse gpsResponse, AuthorizationCaptureReversalRequest authCaptureReversalRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined) ? (DecimalValue)0m : authCaptureReversalRequest.TransactionAmount;
        }

        internal static string GetErrorMessage(this GpsRefundResponse gpsResponse)
        {
            return $"{gpsResponse.ErrorCode}: {gpsResponse.ErrorName}({gpsResponse.ErrorMessage})";
        }

        /// <summary>
        /// There is no MaskedPan fallback for refund replies, so the number is built only from
        /// CardLastFour, or is null when that is blank.
        /// </summary>
        internal static string GetMaskedCardNumber(this GpsRefundResponse gpsResponse)
        {
            if (string.IsNullOrWhiteSpace(gpsResponse.CardLastFour))
                return null;

            return MaskedCardNumberPrefix + gpsResponse.CardLastFour;
        }

        /// <summary>
        /// Same YYMM split as the payment reply, but reading ExpireDateYyMm, so "2708" gives month
        /// "08".
        /// </summary>
        internal static string GetCardExpiryMonth(this GpsRefundResponse gpsResponse)
        {
            if (string.IsNullOrWhiteSpace(gpsResponse.ExpireDateYyMm) || gpsResponse.ExpireDateYyMm.Length != 4)
                return null;

            return gpsResponse.ExpireDateYyMm.Substring(2, 2);
        }

        /// <summary>
        /// Year from the first two characters of ExpireDateYyMm, so "2708" gives "27".
        /// </summary>
        internal static string GetCardExpiryYear(this GpsRefundResponse gpsResponse)
        {
            if (string.IsNullOrWhiteSpace(gpsResponse.ExpireDateYyMm) || gpsResponse.ExpireDateYyMm.Length != 4)
                return null;

            return gpsResponse.ExpireDateYyMm.Substring(0, 2);
        }

        //Reversal

        public static ReversalResponse ToReversalResponse(this GpsReversalResponse gpsResponse, AuthorizationReversalRequest request, string sequenceId)
        {
            // Maps the reversal of an authorization. TransactionAmount follows GetApprovedAmount,
            // and the gateway result uses the reversal-specific error names. No GpsReference is
            // set for this reply type.
            var result = new ReversalResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = request.Reference,
                SequenceId = sequenceId,
                TransactionAmount = gpsResponse.GetApprovedAmount(request),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetReversalResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage,
                }
            };

            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }

        /// <summary>
        /// Same rule as the other reply types: a non-null Status is expected, and only "OK" is
        /// Approved.
        /// </summary>
        internal static ApprovalResult GetApprovalResult(this GpsReversalResponse gpsResponse)
        {
            if (!gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
                return ApprovalResult.Declined;

            return ApprovalResult.Approved;
        }

        internal static GpsTransactionResponse.Types.GpsApprovalResult GetReversalResult(this GpsReversalResponse gpsResponse)
        {
            // For reversals, SYSTEM_INVALID_REVERSAL maps to ResourceStateInvalid, in place of the
            // RESOURCE_STATE_INVALID used for captures and adjustments.
            return gpsResponse.Status.Equals("ERROR_EXCEPTION", StringComparison.OrdinalIgnoreCase)
                ? GpsTransactionResponse.Types.GpsApprovalResult.Failed
                : gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.Approved
                    : (gpsResponse.ErrorName?.Equals("SYSTEM_INVALID_REVERSAL", StringComparison.OrdinalIgnoreCase) ?? false)
                        ? GpsTransactionResponse.Types.GpsApprovalResult.ResourceStateInvalid
                        : (gpsResponse.ErrorName?.Equals("RESOURCE_NOT_FOUND", StringComparison.OrdinalIgnoreCase) ?? false)
                            ? GpsTransactionResponse.Types.GpsApprovalResult.ReferenceNotFound
                            : GpsTransactionResponse.Types.GpsApprovalResult.Declined;
        }

        /// <summary>
        /// Approved gives the request's TransactionAmount and declined gives zero, so 75 requested
        /// reports 75 or 0.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsReversalResponse gpsResponse, AuthorizationReversalRequest authCaptureRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined) ? (DecimalValue)0m : authCaptureRequest.TransactionAmount;
        }

        /// <summary>
        /// Same "code: name(message)" layout as the refund and capture error texts.
        /// </summary>
        internal static string GetErrorMessage(this GpsReversalResponse gpsResponse)
        {
            return $"{gpsResponse.ErrorCode}: {gpsResponse.ErrorName}({gpsResponse.ErrorMessage})";
        }
        /// <summary>
        /// Same mapping as the authorization-reversal overload. It differs only in the request type
        /// that supplies Reference and TransactionAmount.
        /// </summary>
        public static ReversalResponse ToReversalResponse(this GpsReversalResponse gpsResponse, RefundReversalRequest request, string sequenceId)
        {
            var result = new ReversalResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = request.Reference,
                SequenceId = sequenceId,
                TransactionAmount = gpsResponse.GetApprovedAmount(request),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetReversalResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage,
                }
            };

            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }

        /// <summary>
        /// Returns the refund-reversal request's TransactionAmount when approved and zero when
        /// declined.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsReversalResponse gpsResponse, RefundReversalRequest refundReversalRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined) ? (DecimalValue)0m : refundReversalRequest.TransactionAmount;
        }
        /// <summary>
        /// Reverses a sale through a refund reply. The refund result mapping applies,
        /// RefundReference becomes the gateway reference, and the request's TransactionAmount is
        /// reported only when approved.
        /// </summary>
        public static ReversalResponse ToReversalResponse(this GpsRefundResponse gpsResponse, SaleReversalRequest request, string sequenceId)
        {
            var result = new ReversalResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = request.Reference,
                SequenceId = sequenceId,
                TransactionAmount = gpsResponse.GetApprovedAmount(request),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetRefundResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMessage) ? null : gpsResponse.ErrorMessage,
                    GpsReference = string.IsNullOrWhiteSpace(gpsResponse.RefundReference) ? null : gpsResponse.RefundReference
                }
            };

            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }
        /// <summary>
        /// Returns the sale-reversal request's TransactionAmount when approved and zero when
        /// declined.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsRefundResponse gpsResponse, SaleReversalRequest saleReversalRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Declined) ? (DecimalValue)0m : saleReversalRequest.TransactionAmount;
        }


        /// <summary>
        /// Maps a subsequent-payment reply onto a reversal response for a sale request. The error
        /// text in GpsTransactionResponse comes from ErrorMsg. The gateway result uses the
        /// null-tolerant GetReversalResult below, so a missing Status yields Declined rather than
        /// an exception.
        /// </summary>
        public static ReversalResponse ToReversalResponse(this GpsSubsequentPaymentResponse gpsResponse, SaleRequest request, string sequenceId)
        {
            var result = new ReversalResponse()
            {
                Result = gpsResponse.GetApprovalResult(),
                Reference = request.Reference,
                SequenceId = sequenceId,
                TransactionAmount = gpsResponse.GetApprovedAmount(request),
                GpsTransactionResponse = new GpsTransactionResponse
                {
                    Result = gpsResponse.GetReversalResult(),
                    ErrorCode = string.IsNullOrWhiteSpace(gpsResponse.ErrorCode) ? null : gpsResponse.ErrorCode,
                    ErrorMessage = string.IsNullOrWhiteSpace(gpsResponse.ErrorMsg) ? null : gpsResponse.ErrorMsg,
                }
            };

            if (result.Result == ApprovalResult.Declined)
                result.Errors.Add(gpsResponse.GetErrorMessage());

            return result;
        }

        /// <summary>
        /// Tests for Approved rather than for not-Declined. With only two outcomes from
        /// GetApprovalResult the amounts come out the same: 20 when approved, 0 otherwise.
        /// </summary>
        internal static decimal GetApprovedAmount(this GpsSubsequentPaymentResponse gpsResponse, SaleRequest saleRequest)
        {
            return gpsResponse.GetApprovalResult().Equals(ApprovalResult.Approved) ? saleRequest.TransactionAmount : (DecimalValue)0m;
        }

        /// <summary>
        /// Example: Status "ok" gives Approved and "Error_Exception" gives Failed, since both
        /// comparisons ignore case.
        /// </summary>
        internal static GpsTransactionResponse.Types.GpsApprovalResult GetReversalResult(this GpsSubsequentPaymentResponse gpsResponse)
        {
            // Both Status checks guard against null, so a missing status gives Declined. This
            // mapping never yields ResourceStateInvalid or ReferenceNotFound, and it ignores the error code and
            // name.
            return gpsResponse.Status != null && gpsResponse.Status.Equals("ERROR_EXCEPTION", StringComparison.OrdinalIgnoreCase)
                ? GpsTransactionResponse.Types.GpsApprovalResult.Failed
                : gpsResponse.Status != null && gpsResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase)
                    ? GpsTransactionResponse.Types.GpsApprovalResult.Approved
                    : GpsTransactionResponse.Types.GpsApprovalResult.Declined;
        }
    }
}
