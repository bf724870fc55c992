/*
 * Maps the JSON body of a token result onto properties through Newtonsoft.Json attributes. It
 * holds the shared envelope keys, card details and expiry, and paymentAccountId with
 * paymentAccountReferenceNumber. It has no approved, total or balance amount; convenienceFeeAmount
 * is its only number.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class TokenResponseClass
{
        [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }

        [JsonProperty(PropertyName = "_errors")]
        public List<Errors>? _errors { get; set; }

        /// <summary>
        /// HasErrors is bound to _hasErrors and reads false when that key is absent.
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

        [JsonProperty(PropertyName = "binValue")]
        public string? BinValue { get; set; }

        [JsonProperty(PropertyName = "cardHolderName")]
        public string? CardHolderName { get; set; }

        [JsonProperty(PropertyName = "cardLogo")]
        public string? CardLogo { get; set; }

        /// <summary>
        /// A double that defaults to 0 when the key is missing. An explicit JSON null fails to
        /// convert under default settings.
        /// </summary>
        [JsonProperty(PropertyName = "convenienceFeeAmount")]
        public double ConvenienceFeeAmount { get; set; }

        [JsonProperty(PropertyName = "entryMode")]
        public string? EntryMode { get; set; }

        [JsonProperty(PropertyName = "expirationMonth")]
        public string? ExpirationMonth { get; set; }

        [JsonProperty(PropertyName = "expirationYear")]
        public string? ExpirationYear { get; set; }

        /// <summary>
        /// fsaCard is kept as a string, not a flag, so its values are whatever text the payload
        /// sends.
        /// </summary>
        [JsonProperty(PropertyName = "fsaCard")]
        public string? FsaCard { get; set; }

        [JsonProperty(PropertyName = "isApproved")]
        public bool IsApproved { get; set; }

        [JsonProperty(PropertyName = "isOffline")]
        public bool IsOffline { get; set; }

        [JsonProperty(PropertyName = "merchantId")]
        public string? MerchantId { get; set; }

        /// <summary>
        /// The payment account values arrive as flat top-level keys here, not nested as in the
        /// PaymentAccount class.
        /// </summary>
        [JsonProperty(PropertyName = "paymentAccountId")]
        public string? PaymentAccountId { get; set; }

        [JsonProperty(PropertyName = "paymentAccountReferenceNumber")]
        public string? PaymentAccountReferenceNumber { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public string? StatusCode { get; set; }

        [JsonProperty(PropertyName = "terminalId")]
        public string? TerminalId { get; set; }
        
        /// <summary>
        /// Date and time come as one unparsed string under a lower-case property name.
        /// </summary>
        [JsonProperty(PropertyName = "transactionDateTime")]
        public string? transactionDateTime { get; set; }

        [JsonProperty(PropertyName = "transactionId")]
        public string? TransactionId { get; set; }
}
