/*
 * Maps the JSON body of a void result onto properties through Newtonsoft.Json attributes. It holds
 * the shared envelope keys plus account, approval, terminal and transaction identifiers, with no
 * amount fields at all.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class VoidResponseClass
{
    [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }

    [JsonProperty(PropertyName = "_errors")]
    public List<Errors>? _errors { get; set; }

    /// <summary>
    /// HasErrors comes from _hasErrors and is false when that key is absent, whatever _errors
    /// holds.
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

    [JsonProperty(PropertyName = "cardLogo")]
    public string? CardLogo { get; set; }

    /// <summary>
    /// A missing isApproved key reads false, the same as a refused void.
    /// </summary>
    [JsonProperty(PropertyName = "isApproved")]
    public bool IsApproved { get; set; }

    [JsonProperty(PropertyName = "isOffline")]
    public bool IsOffline { get; set; }

    [JsonProperty(PropertyName = "merchantId")]
    public string? MerchantId { get; set; }

    [JsonProperty(PropertyName = "statusCode")]
    public string? StatusCode { get; set; }

    [JsonProperty(PropertyName = "terminalId")]
    public string? TerminalId { get; set; }

    /// <summary>
    /// Date and time come as one unparsed string.
    /// </summary>
    [JsonProperty(PropertyName = "transactionDateTime")]
    public string? transactionDateTime { get; set; }

    [JsonProperty(PropertyName = "transactionId")]
    public string? TransactionId { get; set; }
}
