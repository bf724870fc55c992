/*
 * Binds the JSON body of a refund result to properties through Newtonsoft.Json attributes, using
 * the same envelope keys as the other result shapes. It has fewer fields than the authorization
 * shape: it has no approvedAmount, tipAmount, subTotalAmount, transactionDateTime, fsaCard,
 * isCardInserted, paymentAccountId, networkTransactionID, avsCode or cvvCode. With Newtonsoft's
 * default handling, such keys in a payload are skipped on read.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class RefundResponseClass
{
        [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }

        [JsonProperty(PropertyName = "_errors")]
        public List<Errors>? _errors { get; set; }

        /// <summary>
        /// Reads false when the _hasErrors key is absent, even if the _errors list is present and
        /// non-empty. Code that needs to catch errors may have to look at both.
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
        /// Balance, convenience fee and total are doubles that default to 0 when their keys are
        /// missing. An explicit JSON null for them fails under default settings.
        /// </summary>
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

        [JsonProperty(PropertyName = "expirationMonth")]
        public string? ExpirationMonth { get; set; }

        [JsonProperty(PropertyName = "expirationYear")]
        public string? ExpirationYear { get; set; }

        /// <summary>
        /// Approval is taken as sent. A missing isApproved key reads false, the same as a refusal.
        /// </summary>
        [JsonProperty(PropertyName = "isApproved")]
        public bool IsApproved { get; set; }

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

        /// <summary>
        /// terminalId and merchantId are plain strings and are not checked for format.
        /// </summary>
        [JsonProperty(PropertyName = "terminalId")]
        public string? TerminalId { get; set; }

        [JsonProperty(PropertyName = "totalAmount")]
        public double TotalAmount { get; set; }

        [JsonProperty(PropertyName = "transactionId")]
        public string? TransactionId { get; set; }
}
