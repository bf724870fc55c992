/*
 * Maps the JSON body of a reversal result onto properties through Newtonsoft.Json attributes. It
 * has the same underscore-prefixed envelope keys as the other result shapes, followed by account,
 * amount, approval and terminal fields.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class ReversalResponseClass
{
        [JsonProperty(PropertyName = "_errors")]
        public List<Errors>? _errors { get; set; }

        /// <summary>
        /// The property name drops the underscore of its key. It reads false when _hasErrors is
        /// missing, regardless of _errors.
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
        /// Approved, balance, fee and total amounts are doubles. A missing key leaves 0, and an
        /// explicit JSON null fails to convert under default settings.
        /// </summary>
        [JsonProperty(PropertyName = "approvedAmount")]
        public double ApprovedAmount { get; set; }

        [JsonProperty(PropertyName = "balanceAmount")]
        public double BalanceAmount { get; set; }

        [JsonProperty(PropertyName = "cardLogo")]
        public string? CardLogo { get; set; }

        [JsonProperty(PropertyName = "convenienceFeeAmount")]
        public double ConvenienceFeeAmount { get; set; }

        [JsonProperty(PropertyName = "isApproved")]
        public bool IsApproved { get; set; }

        [JsonProperty(PropertyName = "isOffline")]
        public bool IsOffline { get; set; }

        [JsonProperty(PropertyName = "merchantId")]
        public string? MerchantId { get; set; }

        [JsonProperty(PropertyName = "paymentType")]
        public string? PaymentType { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public string? StatusCode { get; set; }

        [JsonProperty(PropertyName = "terminalId")]
        public string? TerminalId { get; set; }

        [JsonProperty(PropertyName = "totalAmount")]
        public double TotalAmount { get; set; }

        /// <summary>
        /// Date and time come as one unparsed string.
        /// </summary>
        [JsonProperty(PropertyName = "transactionDateTime")]
        public string? transactionDateTime { get; set; }

        [JsonProperty(PropertyName = "transactionId")]
        public string? TransactionId { get; set; }

        /// <summary>
        /// Reading matches by key, so nonce being declared last has no effect on reading. Member
        /// order only sets the order in which Newtonsoft writes keys on output.
        /// </summary>
        [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }
}
