/*
 * Converts a parsed Planet3CXml terminal reply into the platform's response contracts for ping,
 * sale, refund, authorization, reversal, transaction inquiry and card read. Each public To… method
 * fills its contract from the reply's fields and relies on the helper methods at the bottom for
 * the values that need rules: approval status, approved, total and tip amounts, error text,
 * receipt text, offline flag and timestamp. Most helpers take an optional transaction data record;
 * when it is given, its fields are preferred and the top-level reply fields serve as fallbacks.
 * Only the transaction inquiry path passes that record, taking it from the first entry of the
 * reply's inquiry list.
 */
using System;
using System.Linq;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions
{
    /// <summary>
    /// Stateless extension methods; the only shared member is the logger, which only the DCC amount
    /// calculation writes to.
    /// </summary>
    public static class Planet3CXmlResponseExtensions
    {
        /// <summary>
        /// Receives Info entries that trace how a DCC approved amount was derived and when it was
        /// snapped to the request amount.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        #region Ping

        public static PingResponse ToPingResponse(this Planet3CXmlResponse response)
        {
            var result = response.Result ?? string.Empty;
            var status = response.Status ?? string.Empty;

            // Only a Result of "A" together with Status "1" counts as Ok. A null on either
            // side is treated as empty and gives Failure.
            if (result.Equals("A")
                && status.Equals("1"))
            {
                return new PingResponse
                {
                    Provider = "Planet3CXml",
                    Result = PingResult.Ok
                };
            }

            // Reached when Result is not exactly "A" or Status is not exactly "1", including null
            // values; the comparison is case-sensitive.
            return new PingResponse
            {
                Provider = "Planet3CXml",
                Result = PingResult.Failure
            };
        }

        #endregion

        #region Sale

        /// <summary>
        /// tipOnRequest controls whether the tip (AmountExtra) is left out of the total request
        /// amount and is passed on to the compact receipt builder.
        /// </summary>
        public static ProviderSaleResponse ToProviderSaleResponse(this Planet3CXmlResponse planetResponse, bool tipOnRequest, LanguageResourceContainer languageResourceContainer)
        {
            // Computed once and reused for Result, ApprovedAmount and TotalRequestAmount, so the
            // Approved/Partial decision is made against the same total that is reported.
            var totalRequestAmount = planetResponse.GetTotalRequestAmount(tipOnRequest);

            // CardExpiryDate is read as month in its first two characters and year in the next
            // two, so a non-blank value must hold at least four characters; for example "1226"
            // gives month "12" and year "26". Blank card, auth code, token, invoice and sequence
            // values become null rather than empty strings.
            var response = new SaleResponse
            {
                Result = planetResponse.GetApprovalResult(totalRequestAmount),
                CardBrand = PaymentBrandMappingHelper.MapCardSchemeIdToCardBrand(planetResponse.CardSchemeId),
                CardExpiryMonth = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? (string?)null : planetResponse.CardExpiryDate.Substring(0, 2),
                CardExpiryYear = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? null : planetResponse.CardExpiryDate?.Substring(2, 2),
                CardNumber = string.IsNullOrWhiteSpace(planetResponse.CardNumber) ? null : planetResponse.CardNumber,
                AuthCode = string.IsNullOrWhiteSpace(planetResponse.BankAuthCode) ? null : planetResponse.BankAuthCode,
                PaymentToken = string.IsNullOrWhiteSpace(planetResponse.Token) ? null : planetResponse.Token,
                ApprovedAmount = planetResponse.GetApprovedAmount(totalRequestAmount),
                TipAmount = planetResponse.GetTipAmount(),
                TotalRequestAmount = totalRequestAmount,
                Reference = planetResponse.RequesterTransRefNum,
                Invoice = string.IsNullOrWhiteSpace(planetResponse.TransRefNum) ? null : planetResponse.TransRefNum,
                SequenceId = string.IsNullOrWhiteSpace(planetResponse.SequenceNumber) ? null : planetResponse.SequenceNumber,
                MerchantReceiptText = planetResponse.GetMerchantReceiptText(),
                CustomerReceiptText = planetResponse.GetCustomerReceiptText(),
                CompactCustomerReceiptText = CompactReceiptHelper.GetCompactReceiptText(planetResponse, languageResourceContainer, tipOnRequest)
            };
            // Adds nothing when Result is "A"; otherwise adds exactly one message chosen by
            // GetErrorMessages.
            response.Errors.Add(planetResponse.GetErrors(languageResourceContainer));

            // True when ResultReason is "TO" or "XO", since no transaction data is passed here.
            response.IsOffline = planetResponse.GetOfflineFlag();

            // Wraps the contract response with processor details taken straight from the reply;
            // TransactionDateTime falls back to the local clock when the reply has no usable
            // timestamp.
            return new ProviderSaleResponse
            {
                SaleResponse = response,
                DccUsed = planetResponse.IsDccResponse(),
                ProcessorResponseMessage = planetResponse.Message,
                PaymentType = planetResponse.CardFunctionName,
                CardSchemeName = planetResponse.CardSchemeName,
                EntryMode = planetResponse.CardInputMethod,
                TransactionDateTime = planetResponse.GetTransactionDateTime()
            };
        }

        #endregion

        #region Refund

        /// <summary>
        /// Refunds carry no amount fields; the result depends only on whether Result is "A", and
        /// the compact receipt is built without the tip flag.
        /// </summary>
        public static RefundResponse ToRefundResponse(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            var response = new RefundResponse
            {
                Result = planetResponse.GetRefundApprovalResult(),
                CardBrand = PaymentBrandMappingHelper.MapCardSchemeIdToCardBrand(planetResponse.CardSchemeId),
                CardExpiryMonth = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? (string?)null : planetResponse.CardExpiryDate.Substring(0, 2),
                CardExpiryYear = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? null : planetResponse.CardExpiryDate?.Substring(2, 2),
                CardNumber = string.IsNullOrWhiteSpace(planetResponse.CardNumber) ? null : planetResponse.CardNumber,
                AuthCode = string.IsNullOrWhiteSpace(planetResponse.BankAuthCode) ? null : planetResponse.BankAuthCode,
                PaymentToken = string.IsNullOrWhiteSpace(planetResponse.Token) ? null : planetResponse.Token,
                Reference = planetResponse.RequesterTransRefNum,
                Invoice = string.IsNullOrWhiteSpace(planetResponse.TransRefNum) ? null : planetResponse.TransRefNum,
                SequenceId = string.IsNullOrWhiteSpace(planetResponse.SequenceNumber) ? null : planetResponse.SequenceNumber,
                MerchantReceiptText = planetResponse.GetMerchantReceiptText(),
                CustomerReceiptText = planetResponse.GetCustomerReceiptText(),
                CompactCustomerReceiptText = CompactReceiptHelper.GetCompactReceiptText(planetResponse, languageResourceContainer)
            };
            response.Errors.Add(planetResponse.GetErrors(languageResourceContainer));

            return response;
        }

        #endregion

        #region Authorize

        /// <summary>
        /// Builds the contract response through ToAuthorizationResponse and adds the same processor
        /// details that the sale path reports.
        /// </summary>
        public static ProviderAuthorizationResponse ToProviderAuthorizationResponse(this Planet3CXmlResponse planetResponse, bool tipOnRequest, LanguageResourceContainer languageResourceContainer)
        {
            return new ProviderAuthorizationResponse
            {
                AuthorizationResponse = planetResponse.ToAuthorizationResponse(tipOnRequest, languageResourceContainer),
                DccUsed = planetResponse.IsDccResponse(),
                ProcessorResponseMessage = planetResponse.Message,
                PaymentType = planetResponse.CardFunctionName,
                CardSchemeName = planetResponse.CardSchemeName,
                EntryMode = planetResponse.CardInputMethod,
                TransactionDateTime = planetResponse.GetTransactionDateTime()
            };
        }

        /// <summary>
        /// Fills the same fields as the sale response, including IsOffline, but returns the
        /// contract object directly instead of a provider wrapper.
        /// </summary>
        public static Contracts.Payment.AuthorizationResponse ToAuthorizationResponse(this Planet3CXmlResponse planetResponse, bool tipOnRequest, LanguageResourceContainer languageResourceContainer)
        {
            var totalRequestAmount = planetResponse.GetTotalRequestAmount(tipOnRequest);
            var response = new Contracts.Payment.AuthorizationResponse
            {
                Result = planetResponse.GetApprovalResult(totalRequestAmount),
                CardBrand = PaymentBrandMappingHelper.MapCardSchemeIdToCardBrand(planetResponse.CardSchemeId),
                CardExpiryMonth = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? (string?)null : planetResponse.CardExpiryDate.Substring(0, 2),
                CardExpiryYear = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? null : planetResponse.CardExpiryDate?.Substring(2, 2),
                CardNumber = string.IsNullOrWhiteSpace(planetResponse.CardNumber) ? null : planetResponse.CardNumber,
                AuthCode = string.IsNullOrWhiteSpace(planetResponse.BankAuthCode) ? null : planetResponse.BankAuthCode,
                PaymentToken = string.IsNullOrWhiteSpace(planetResponse.Token) ? null : planetResponse.Token,
                ApprovedAmount = planetResponse.GetApprovedAmount(totalRequestAmount),
                TipAmount = planetResponse.GetTipAmount(),
                TotalRequestAmount = planetResponse.GetTotalRequestAmount(tipOnRequest),
                Reference = planetResponse.RequesterTransRefNum,
                Invoice = string.IsNullOrWhiteSpace(planetResponse.TransRefNum) ? null : planetResponse.TransRefNum,
                SequenceId = string.IsNullOrWhiteSpace(planetResponse.SequenceNumber) ? null : planetResponse.SequenceNumber,
                IsOffline = planetResponse.GetOfflineFlag(),
                MerchantReceiptText = planetResponse.GetMerchantReceiptText(),
                CustomerReceiptText = planetResponse.GetCustomerReceiptText(),
                CompactCustomerReceiptText = CompactReceiptHelper.GetCompactReceiptText(planetResponse, languageResourceContainer, tipOnRequest)
            };
            response.Errors.Add(planetResponse.GetErrors(languageResourceContainer));

            return response;
        }

        #endregion

        #region Confirm

        /// <summary>
        /// A reversal is Approved only when Result is "A"; a declined reversal reports a null
        /// TransactionAmount instead of the reply's Amount.
        /// </summary>
        public static ReversalResponse ToReversalResponse(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            var reversalResponse = new ReversalResponse
            {
                Result = planetResponse.GetReversalApprovalResult(),
                TransactionAmount = planetResponse.IsDeclined() ? (decimal?)null : planetResponse.Amount,
                Reference = planetResponse.RequesterTransRefNum,
                Invoice = string.IsNullOrWhiteSpace(planetResponse.TransRefNum) ? null : planetResponse.TransRefNum,
                SequenceId = string.IsNullOrWhiteSpace(planetResponse.SequenceNumber) ? null : planetResponse.SequenceNumber,
                MerchantReceiptText = planetResponse.GetMerchantReceiptText(),
                CustomerReceiptText = planetResponse.GetCustomerReceiptText(),
                CompactCustomerReceiptText = CompactReceiptHelper.GetCompactReceiptText(planetResponse, languageResourceContainer),
                AuthCode = string.IsNullOrWhiteSpace(planetResponse.BankAuthCode) ? null : planetResponse.BankAuthCode
            };
            reversalResponse.Errors.Add(planetResponse.GetErrors(languageResourceContainer));

            return reversalResponse;
        }

        #endregion

        #region Transaction Inquiry

        /// <summary>
        /// Uses only the first entry of TransactionInquiryList; when the list is empty,
        /// transactionData is null and every helper below falls back to the top-level reply fields.
        /// </summary>
        public static ProviderTransactionInquiryResponse ToTransactionInquiryResponse(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            var transactionData = planetResponse.TransactionInquiryList.FirstOrDefault();
            // The total is computed with tipOnRequest false, so it is Amount plus AmountExtra.
            // With transaction data present, GetApprovalResult only returns Approved or Declined,
            // so Partial can arise here only when the list was empty.
            var response = new TransactionInquiryResponse
            {
                Result = planetResponse.GetTransactionInquiryResult(planetResponse.GetTotalRequestAmount(false, transactionData), transactionData),
                ApprovedAmount = transactionData?.AmountUsed,
            };

            response.Errors.Add(planetResponse.GetErrors(languageResourceContainer));
            // SequenceId comes from the top-level reply, while auth code, invoice and token come
            // only from the transaction data and stay null without it.
            response.SequenceId = string.IsNullOrWhiteSpace(planetResponse.SequenceNumber) ? null : planetResponse.SequenceNumber;
            response.AuthCode = string.IsNullOrWhiteSpace(transactionData?.BankAuthCode) ? null : transactionData.BankAuthCode;
            response.Invoice = string.IsNullOrWhiteSpace(transactionData?.TransRefNum) ? null : transactionData.TransRefNum;
            response.PaymentToken = string.IsNullOrWhiteSpace(transactionData?.Token) ? null : transactionData.Token;
            response.MerchantReceiptText = planetResponse.GetMerchantReceiptText(transactionData);
            response.CustomerReceiptText = planetResponse.GetCustomerReceiptText(transactionData);
            response.CompactCustomerReceiptText = CompactReceiptHelper.GetCompactReceiptText(planetResponse, languageResourceContainer, transactionData: transactionData);
            // With transaction data, offline means the top-level ResultReason is "TO" and the
            // transaction's own ResultReason is blank.
            response.IsOffline = planetResponse.GetOfflineFlag(transactionData);

            // The processor message prefers the transaction's message and falls back to the
            // top-level one; payment type, scheme, entry mode, account number and expiry are taken
            // only from the transaction data.
            return new ProviderTransactionInquiryResponse
            {
                TransactionInquiryResponse = response,
                DccUsed = planetResponse.IsDccResponse(transactionData),
                TransactionDateTime = planetResponse.GetTransactionDateTime(transactionData),
                ProcessorResponseMessage = transactionData?.Message ?? planetResponse.Message,
                PaymentType = transactionData?.CardFunctionName,
                CardSchemeName = transactionData?.CardSchemeName,
                EntryMode = transactionData?.CardInputMethod,
                AccountNumber = transactionData?.CardNumber,
                CardExpiryMonth = string.IsNullOrWhiteSpace(transactionData?.CardExpiryDate) ? null : transactionData.CardExpiryDate.Substring(0, 2),
                CardExpiryYear = string.IsNullOrWhiteSpace(transactionData?.CardExpiryDate) ? null : transactionData.CardExpiryDate.Substring(2, 2)
            };
        }

        #endregion

        #region Read

        /// <summary>
        /// Success and errors depend only on whether a card number came back; Result is not
        /// consulted for a read.
        /// </summary>
        public static ReadResponse ToReadResponse(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            var response = new ReadResponse
            {
                Media = string.IsNullOrWhiteSpace(planetResponse.CardNumber) ? null : planetResponse.CardNumber,
                ExpiryMonth = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? (string?)null : planetResponse.CardExpiryDate.Substring(0, 2),
                ExpiryYear = string.IsNullOrWhiteSpace(planetResponse.CardExpiryDate) ? null : planetResponse.CardExpiryDate?.Substring(2, 2),
                Result = planetResponse.GetCardReadResult()
            };
            response.Errors.Add(planetResponse.GetCardReadErrors(languageResourceContainer));

            // Maps the single-letter CardInputMethod code; unknown or missing codes give
            // InputMethod.None.
            response.InputMethod = planetResponse.GetInputMethod();

            return response;
        }
        #endregion

        #region HelperMethods
        /// <summary>
        /// Any Result other than exactly "A", including null, empty or lowercase "a", counts as
        /// declined, and every amount, error and approval helper below branches on this.
        /// </summary>
        internal static bool IsDeclined(this Planet3CXmlResponse planetResponse)
        {
            return planetResponse.Result != "A";
        }

        /// <summary>
        /// A present card number is a successful read whatever Result says. With no card number,
        /// the read is Failed, with or without a Result.
        /// </summary>
        internal static ReadResult GetCardReadResult(this Planet3CXmlResponse planetResponse)
        {
            if (!string.IsNullOrWhiteSpace(planetResponse.CardNumber))
            {
                return ReadResult.Success;
            }

            return ReadResult.Failed;
        }

        /// <summary>
        /// With transaction data, the reply counts as Approved if either the top-level Result or
        /// the transaction's Result is "A", and no partial check is made. Without it, a
        /// non-declined reply is Approved only when the approved amount equals the total exactly;
        /// for example 15.00 approved of a 20.00 total gives Partial.
        /// </summary>
        internal static ApprovalResult GetApprovalResult(this Planet3CXmlResponse planetResponse, decimal totalRequestAmount, Planet3CXmlTransactionData? transactionData = null)
        {
            if (transactionData != null)
            {
                if (!planetResponse.IsDeclined() || transactionData.Result == "A")
                {
                    return ApprovalResult.Approved;
                }
                return ApprovalResult.Declined;
            }
            if (planetResponse.IsDeclined())
            {
                return ApprovalResult.Declined;
            }

            var approvedAmount = planetResponse.GetApprovedAmount(totalRequestAmount);

            // Equality is exact, so any difference from the total, larger or smaller, gives
            // Partial; the DCC calculation snaps near misses to the total so they do not land
            // here.
            return approvedAmount == totalRequestAmount ? ApprovalResult.Approved : ApprovalResult.Partial;
        }

        /// <summary>
        /// Translates the shared approval result into the inquiry contract's enum; any value other
        /// than Approved or Partial maps to Declined.
        /// </summary>
        internal static TransactionInquiryResponse.Types.TransactionInquiryResult GetTransactionInquiryResult(this Planet3CXmlResponse planetResponse, decimal totalRequestAmount, Planet3CXmlTransactionData? transactionData = null)
        {
            var approvalResult = planetResponse.GetApprovalResult(totalRequestAmount, transactionData);
            return approvalResult switch
            {
                ApprovalResult.Approved => TransactionInquiryResponse.Types.TransactionInquiryResult.Approved,
                ApprovalResult.Partial => TransactionInquiryResponse.Types.TransactionInquiryResult.Partial,
                _ => TransactionInquiryResponse.Types.TransactionInquiryResult.Declined,
            };
        }

        /// <summary>
        /// Refunds have no partial state: Result "A" gives Approved, anything else Declined.
        /// </summary>
        private static ApprovalResult GetRefundApprovalResult(this Planet3CXmlResponse planetResponse)
        {
            return !planetResponse.IsDeclined() ? ApprovalResult.Approved : ApprovalResult.Declined;
        }

        /// <summary>
        /// Same rule as refunds: Result "A" gives Approved, anything else Declined.
        /// </summary>
        private static ApprovalResult GetReversalApprovalResult(this Planet3CXmlResponse planetResponse)
        {
            return !planetResponse.IsDeclined() ? ApprovalResult.Approved : ApprovalResult.Declined;
        }

        /// <summary>
        /// Returns an empty array for an approved reply and a one-element array otherwise.
        /// </summary>
        internal static string[] GetErrors(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            return !planetResponse.IsDeclined() ? Array.Empty<string>() : planetResponse.GetErrorMessages(languageResourceContainer);
        }

        /// <summary>
        /// Error text for a read is produced only when GetCardReadResult reports Failed, that is
        /// when the card number is blank.
        /// </summary>
        internal static string[] GetCardReadErrors(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            return planetResponse.GetCardReadResult() != ReadResult.Failed ? Array.Empty<string>() : planetResponse.GetErrorMessages(languageResourceContainer);
        }

        /// <summary>
        /// Picks one message in priority order: the processor's Message if not blank, else the text
        /// TextHelper gives for ResultReason, else the localized "UnknownError" string when both
        /// are blank.
        /// </summary>
        private static string[] GetErrorMessages(this Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
        {
            return !string.IsNullOrWhiteSpace(planetResponse.Message)
                ? new[] { planetResponse.Message }
                : string.IsNullOrWhiteSpace(planetResponse.ResultReason)
                    ? new[] { languageResourceContainer.GetLocalizedString("UnknownError") }
                    : new[] { TextHelper.GetErrorText(planetResponse.ResultReason, languageResourceContainer) };
        }

        /// <summary>
        /// Declined replies always report 0. For DCC replies the approved amount is converted back
        /// from the card currency; otherwise it is AmountUsed, preferring the transaction data's
        /// value and defaulting to 0 when neither side has one.
        /// </summary>
        internal static decimal GetApprovedAmount(this Planet3CXmlResponse planetResponse, decimal totalRequestAmount, Planet3CXmlTransactionData? transactionData = null)
        {
            if (planetResponse.IsDeclined())
            {
                return 0;
            }

            if (planetResponse.IsDccResponse(transactionData))
            {
                return planetResponse.CalculateApprovedAmountFromDcc(totalRequestAmount, transactionData);
            }

            return transactionData?.AmountUsed ?? planetResponse.AmountUsed ?? 0;
        }

        /// <summary>
        /// Divides the approved card-currency amount by the rate and rounds to two places away from
        /// zero. Example: AmountUsed 110.00 at BinRate 1.1 gives 100.00. A missing AmountUsed
        /// counts as 0 and a missing rate as 1.
        /// </summary>
        private static decimal CalculateApprovedAmountFromDcc(this Planet3CXmlResponse planetResponse, decimal totalRequestAmount, Planet3CXmlTransactionData? transactionData = null)
        {
            var amountUsed = transactionData?.AmountUsed ?? planetResponse.AmountUsed;
            var binRate = transactionData?.BinRate ?? planetResponse.BinRate;
            var approved = (amountUsed ?? 0) / (binRate ?? 1);
            var roundedApproved = decimal.Round(approved, 2, MidpointRounding.AwayFromZero);

            _log.Info($"Calculating approved amount from DCC response. AmountUsed: {amountUsed}, BinRate: {binRate}. Result: Amount In Local Currency {approved}. Rounded {roundedApproved}");

            // Example: a 100.00 request whose conversion rounds to 100.01 returns 100.00, so a
            // conversion can never report more than was requested.
            if (roundedApproved > totalRequestAmount)
            {
                _log.Info($"DCC Calculated approved amount is higher than the total request amount, this is probably a rounding error. Returning request amount rather than calculated approved amount. Calculated Approved: {roundedApproved}, Returning: {totalRequestAmount}");
                return totalRequestAmount;
            }

            // Example: a 100.00 request whose conversion rounds to 99.99 returns 100.00 and is
            // reported as fully approved; a gap of 0.02 or more is kept and leads to Partial.
            if (roundedApproved != totalRequestAmount && roundedApproved + 0.01m == totalRequestAmount)
            {
                _log.Info($"DCC Calculated approved amount is 0.01 lower than the total request amount, this is probably a rounding error. Returning request amount rather than calculated approved amount. Calculated Approved: {roundedApproved}, Returning: {totalRequestAmount}");
                return totalRequestAmount;
            }

            return roundedApproved;
        }

        /// <summary>
        /// Declined replies give 0. With Amount 20.00 and AmountExtra 3.00, tipOnRequest true gives
        /// 20.00 and false gives 23.00; each value prefers the transaction data and falls back to
        /// the top-level reply, then to 0.
        /// </summary>
        internal static decimal GetTotalRequestAmount(this Planet3CXmlResponse planetResponse, bool tipOnRequest, Planet3CXmlTransactionData? transactionData = null)
        {
            if (planetResponse.IsDeclined())
            {
                return 0;
            }

            var amount = transactionData?.Amount ?? planetResponse.Amount ?? 0;

            if (tipOnRequest)
            {
                return amount;
            }

            var extraAmount = transactionData?.AmountExtra ?? planetResponse.AmountExtra ?? 0;

            return amount + extraAmount;
        }

        /// <summary>
        /// Returns AmountExtra regardless of tipOnRequest, so a sale reports the tip even when it
        /// is already included in the total; declined replies give 0.
        /// </summary>
        internal static decimal GetTipAmount(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            if (planetResponse.IsDeclined())
            {
                return 0;
            }

            return transactionData?.AmountExtra ?? planetResponse.AmountExtra ?? 0;
        }

        /// <summary>
        /// The print slots are crossed: the customer copy comes from the transaction's PrintData1
        /// but from the top-level PrintData2. Blank text gives null, otherwise line endings are
        /// normalised to CRLF.
        /// </summary>
        internal static string? GetCustomerReceiptText(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            var printData = transactionData?.PrintData1 ?? planetResponse.PrintData2;
            return string.IsNullOrWhiteSpace(printData) ? (string?)null : ReceiptHelper.StandardizeLineEndingsToCrLf(printData);
        }

        /// <summary>
        /// Mirror of the customer receipt: the transaction's PrintData2 or the top-level
        /// PrintData1, null when blank, CRLF-normalised otherwise.
        /// </summary>
        internal static string? GetMerchantReceiptText(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            var printData = transactionData?.PrintData2 ?? planetResponse.PrintData1;
            return string.IsNullOrWhiteSpace(printData) ? (string?)null : ReceiptHelper.StandardizeLineEndingsToCrLf(printData);
        }

        /// <summary>
        /// When transaction data is given, only its DccFlag is checked and the top-level flag is
        /// ignored, even if the transaction's flag is blank. "Y" matches case-insensitively.
        /// </summary>
        internal static bool IsDccResponse(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            return transactionData != null ? !string.IsNullOrWhiteSpace(transactionData.DccFlag) && string.Equals(transactionData.DccFlag, "Y", StringComparison.OrdinalIgnoreCase)
                                           : !string.IsNullOrWhiteSpace(planetResponse.DCCFlag) && string.Equals(planetResponse.DCCFlag, "Y", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Without transaction data, ResultReason "TO" or "XO" marks the transaction offline. With
        /// transaction data, only "TO" counts, and only while the transaction's own ResultReason is
        /// blank. Both comparisons are case-sensitive.
        /// </summary>
        internal static bool GetOfflineFlag(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            if (transactionData != null)
            {
                return !string.IsNullOrWhiteSpace(planetResponse.ResultReason) && "TO" == planetResponse.ResultReason && string.IsNullOrWhiteSpace(transactionData.ResultReason);
            }
            return !string.IsNullOrWhiteSpace(planetResponse.ResultReason) && planetResponse.ResultReason is "TO" or "XO";
        }

        /// <summary>
        /// Gets the transaction date and time from either the transaction data or the Planet3CXml response
        /// </summary>
        /// <param name="planetResponse">Planet3CXmlResponse details</param>
        /// <param name="transactionData">Transaction data</param>
        /// <returns>
        /// A string containing the Iso8601 representation of the date and time - ISO 8601 TIMESTAMP - <c>YYYYMMDD</c> )"-"/"T" <c>HHMMSS</c>
        /// </returns>
        internal static string GetTransactionDateTime(this Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
        {
            // The transaction's timestamp is preferred; the top-level one is used only when the
            // transaction data or its TimeStamp is null.
            var timestamp = transactionData?.TimeStamp ?? planetResponse.TimeStamp;
            // Requires at least 14 characters laid out as four year digits followed by two each
            // for month, day, hour, minute and second; anything past the fourteenth character is
            // ignored.
            if (!string.IsNullOrEmpty(timestamp) && timestamp.Length > 13) 
            {
                var year = timestamp.Substring(0, 4);
                var month = timestamp.Substring(4, 2);
                var day = timestamp.Substring(6, 2);
                var hour = timestamp.Substring(8, 2);
                var minute = timestamp.Substring(10, 2);
                var second = timestamp.Substring(12, 2);
                return $"{year}-{month}-{day}T{hour}:{minute}:{second}";
            }

            // A missing or shorter timestamp falls back to the local clock, not UTC, so the
            // reported time is when the reply was mapped rather than when the terminal processed
            // it.
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        internal static InputMethod GetInputMethod(this Planet3CXmlResponse planetResponse)
        {
            // Matching is exact and case-sensitive: "P" contactless, "S" swipe, "M" manual, "E"
            // inserted chip; null or any other code gives None.
            return planetResponse.CardInputMethod switch
            {
                "P" => InputMethod.Contactless,
                "S" => InputMethod.Swipe,
                "M" => InputMethod.ManualEntry,
                "E" => InputMethod.Insert,
                _ => InputMethod.None
            };
        }

        #endregion


    }
}
