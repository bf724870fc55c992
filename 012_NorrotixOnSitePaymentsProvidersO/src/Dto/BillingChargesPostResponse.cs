/*
 * Holds the response to posting billing charges: the resulting postings and the transaction code
 * details. Each list is null when the JSON omits it.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Providers.Oracle.Models;

namespace Norrotix.OnSitePayments.Providers.Oracle.Dto;

public record BillingChargesPostResponse
(
    [property: JsonPropertyName("postings")]
    List<Posting>? Postings,
    [property: JsonPropertyName("trxCodesInfo")]
    List<TrxCodeInfo>? TrxCodesInfo
);
