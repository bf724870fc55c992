/*
 * Defines the request body that wraps the billing charge criteria under a single "criteria" JSON
 * property.
 */
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Providers.Oracle.Models;

namespace Norrotix.OnSitePayments.Providers.Oracle.Dto;

public record BillingChargesRequest
(
    [property: JsonPropertyName("criteria")]
    BillingChargesCriteria Criteria
);
