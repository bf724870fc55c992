/*
 * Maps a JSON payment result onto properties through Newtonsoft.Json attributes: the
 * underscore-prefixed envelope keys, card details, amounts and approval flags. The class has no
 * logic of its own. Each property is filled from the key named in its attribute, and it is written
 * back under that same key. Keys missing from the payload leave strings, lists and nested objects
 * null, numbers at 0 and flags false.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class AuthorizationResponseClass
{
        [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }

        /// <summary>
        /// The underscore-prefixed keys from _errors through _warnings form the envelope this class
        /// shares with the other result shapes in the namespace.
        /// </summary>
        [JsonProperty(PropertyName = "_errors")]
        public List<Errors>? _errors { get; set; }

        /// <summary>
        /// The property drops the underscore of its key. Binding goes by the attribute string, so
        /// renaming the property is harmless, but editing the string breaks the match. When the key
        /// is absent this reads false, even if _errors holds entries.
        /// </summary>
        [JsonProperty(PropertyName = "_hasErrors")]
        public bool HasErrors { get; set; }

        [JsonProperty(PropertyName = "_links")]
        public List<Links>? _links { get; set; }

        [JsonProperty(PropertyName = "_logs")] public List<string>? _logs { get; set; }

        [JsonProperty(PropertyName = "_processor")]
        public Processor? _processor { get; set; }

        [JsonProperty(PropertyName = "_type")] public string? Type { get; set; }

        [JsonProperty(PropertyName = "_warnings")]
        public List<Warnings>? _warnings { get; set; }

        [JsonProperty(PropertyName = "accountNumber")]
        public string? AccountNumber { get; set; }

        [JsonProperty(PropertyName = "approvalNumber")]
        public string? ApprovalNumber { get; set; }

        /// <summary>
        /// Amounts are double. A missing key leaves 0, which looks the same as a real zero. A value
        /// such as 10.10 is held as the nearest binary fraction, not an exact decimal. Under
        /// default settings, an explicit JSON null for a double or bool key fails to convert.
        /// </summary>
        [JsonProperty(PropertyName = "approvedAmount")]
        public double ApprovedAmount { get; set; }

        [JsonProperty(PropertyName = "balanceAmount")]
        public double BalanceAmount { get; set; }

        [JsonProperty(PropertyName = "balanceCurrencyCode")]
        public string? BalanceCurrencyCode { get; set; }

        [JsonProperty(PropertyName = "binValue")]
        public string? BinValue { get; set; }

        [JsonProperty(PropertyName = "cardHolderName")]
        public string? CardHolderName { get; set; }

        [JsonProperty(PropertyName = "cardLogo")]
        public string? CardLogo { get; set; }

        [JsonProperty(PropertyName = "convenienceFeeAmount")]
        public double ConvenienceFeeAmount { get; set; }

        [JsonProperty(PropertyName = "currencyCode")]
        public string? CurrencyCode { get; set; }

        [JsonProperty(PropertyName = "ebtType")]
        public string? EbtType { get; set; }

        [JsonProperty(PropertyName = "emv")] public Emv? emv { get; set; }

        [JsonProperty(PropertyName = "entryMode")]
        public string? EntryMode { get; set; }

        /// <summary>
        /// Expiry month and year stay as strings, so any leading zero the payload carries is kept.
        /// </summary>
        [JsonProperty(PropertyName = "expirationMonth")]
        public string? ExpirationMonth { get; set; }

        [JsonProperty(PropertyName = "expirationYear")]
        public string? ExpirationYear { get; set; }

        [JsonProperty(PropertyName = "fsaCard")]
        public string? FsaCard { get; set; }

        /// <summary>
        /// The flag is read straight from the payload; nothing in this class checks it against
        /// statusCode or approvalNumber.
        /// </summary>
        [JsonProperty(PropertyName = "isApproved")]
        public bool IsApproved { get; set; }

        [JsonProperty(PropertyName = "isCardInserted")]
        public bool IsCardInserted { get; set; }

        [JsonProperty(PropertyName = "isOffline")]
        public bool IsOffline { get; set; }

        [JsonProperty(PropertyName = "merchantId")]
        public string? MerchantId { get; set; }

        [JsonProperty(PropertyName = "networkLabel")]
        public string? NetworkLabel { get; set; }

        [JsonProperty(PropertyName = "paymentType")]
        public string? PaymentType { get; set; }

        [JsonProperty(PropertyName = "pinVerified")]
        public bool PinVerified { get; set; }

        [JsonProperty(PropertyName = "signature")]
        public Signature? signature { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public string? StatusCode { get; set; }

        [JsonProperty(PropertyName = "subTotalAmount")]
        public double SubTotalAmount { get; set; }

        [JsonProperty(PropertyName = "terminalId")]
        public string? TerminalId { get; set; }

        [JsonProperty(PropertyName = "tipAmount")]
        public double TipAmount { get; set; }

        [JsonProperty(PropertyName = "totalAmount")]
        public double TotalAmount { get; set; }

        /// <summary>
        /// Date and time arrive as one unparsed string. The property keeps the key's lower-case
        /// spelling.
        /// </summary>
        [JsonProperty(PropertyName = "transactionDateTime")]
        public string? transactionDateTime { get; set; }

        [JsonProperty(PropertyName = "transactionId")]
        public string? TransactionId { get; set; }

        [JsonProperty(PropertyName = "paymentAccountId")]
        public string? PaymentAccountId { get; set; }

        [JsonProperty(PropertyName = "networkTransactionID")]
        public string? NetworkTransactionID { get; set; }

        /// <summary>
        /// AVS and CVV result codes are kept as raw text with no interpretation.
        /// </summary>
        [JsonProperty(PropertyName = "avsCode")]
        public string? AvsCode { get; set; }

        [JsonProperty(PropertyName = "cvvCode")]
        public string? CvvCode { get; set; }
}
