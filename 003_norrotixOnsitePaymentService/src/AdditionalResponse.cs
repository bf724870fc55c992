/*
 * Plain data holders with public fields and no methods. AdditionalResponse keeps its extra data as
 * an untyped JSON tree next to three text fields. AdditionalData is a flat record of nullable
 * string fields plus one bool.
 */
using Newtonsoft.Json.Linq;

namespace norrotix.OnsitePaymentService
{
    public class AdditionalResponse
    {
        /// <summary>
        /// Kept as a Newtonsoft JObject rather than as AdditionalData, so any JSON shape fits here
        /// and fields are read by key.
        /// </summary>
        public JObject? additionalData;
        public string? store;
        public string? message;
        public string? refusalReason;
    }

    /// <summary>
    /// Every field but offline is a nullable string, so each stays null until something assigns it.
    /// Amounts, dates and flags such as giftcardIndicator are held as text, not as parsed values.
    /// </summary>
    public class AdditionalData
    {
        public string? aid;

        public string? acquirerCode;

        public string? acquirerResponseCode;

        public string? alias;

        public string? aliasType;

        public string? applicationLabel;

        public string? applicationPreferredName;

        public string? authCode;

        public string? avsResult;

        public string? backendGiftcardIndicator;

        public string? cardBin;

        public string? cardHolderName;

        public string? cardHolderVerificationMethodResults;

        public string? cardIssueNumber;

        public string? cardIssuerCountryId;

        public string? cardScheme;

        public string? cardSummary;

        public string? cardType;

        public string? cvcResult;

        public string? dccMarkup;

        public string? dccOriginalCurrency;

        public string? dccOriginalAmount;

        public string? dccExchangeRate;

        public string? dccConvertedCurrency;

        public string? dccConvertedAmount;

        public string? fundingSource;

        public string? expiryMonth;

        public string? expiryYear;

        public string? giftcardIndicator;

        public string? merchantReference;

        /// <summary>
        /// This is the only non-string field, so when it is never assigned it reads as false rather
        /// than null.
        /// </summary>
        public bool offline;

        public string? offlineAuthCode;

        public string? paymentMethod;

        public string? posAmountCashbackValue;

        public string? posAmountGratuityValue;

        public string? posEntryMode;

        public string? posOriginalAmountValue;

        public string? posAuthAmountCurrency;

        public string? posAuthAmountValue;

        public string? originalAmountCurrency;

        public string? originalAmountValue;

        public string? recurringDetailReference;

        public string? shopperReference;

        public string? pspReference;

        public string? tc;

        public string? tid;

        public string? transactionReferenceNumber;

        public string? transactionType;

        public string? txdate;

        public string? txtime;
    }
}
