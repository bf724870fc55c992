/*
 * Binds a JSON envelope holding a list under the storedTransaction key, together with the shared
 * nonce, error, link, log, type and warning keys.
 */
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService;

internal class StoredTransactionsClass
{
        [JsonProperty(PropertyName = "nonce")] public string? Nonce { get; set; }

        [JsonProperty(PropertyName = "_errors")]
        public List<Errors>? _errors { get; set; }

        [JsonProperty(PropertyName = "_hasErrors")]
        public bool HasErrors { get; set; }

        [JsonProperty(PropertyName = "_links")]
        public List<Links>? _links { get; set; }

        [JsonProperty(PropertyName = "_logs")] public List<string>? _logs { get; set; }

        [JsonProperty(PropertyName = "_type")] public string? Type { get; set; }

        [JsonProperty(PropertyName = "_warnings")]
        public List<Warnings>? _warnings { get; set; }

        /// <summary>
        /// The JSON key is singular. An absent key leaves this list null rather than empty.
        /// </summary>
        [JsonProperty(PropertyName = "storedTransaction")]
        public List<StoredTransaction>? storedStransactions { get; set; }
}
