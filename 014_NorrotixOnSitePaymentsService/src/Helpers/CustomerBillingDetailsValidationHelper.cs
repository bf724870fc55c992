/*
 * Checks the optional text fields of a customer's billing details (name, address lines, city,
 * state and postal code) by passing each non-empty one to GrpcGuard.HasLengthInRange with bounds 1
 * to 50 and its field name.
 */
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Common.Grpc;

namespace Norrotix.OnSitePayments.Service.Helpers;

/// <summary>
/// Helper class for validating customer billing details
/// </summary>
public static class CustomerBillingDetailsValidationHelper
{
    /// <summary>
    /// Validates customer billing details fields based on first use validation requirements
    /// </summary>
    /// <param name="customerBillingDetails">The customer billing details to validate</param>
    public static void ValidateCustomerBillingDetails(CustomerBillingDetails customerBillingDetails)
    {
        // A null or empty value skips its check, so absent fields are allowed. A whitespace-only
        // value such as three spaces is not empty, so it is length-checked and passes at length 3.
        // Inside each branch the lower bound of 1 cannot be hit, so only the upper limit of 50
        // matters.
        if (!string.IsNullOrEmpty(customerBillingDetails.FirstName))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.FirstName, 1, 50, "FirstName");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.LastName))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.LastName, 1, 50, "LastName");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.AddressLineOne))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.AddressLineOne, 1, 50, "AddressLineOne");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.AddressLineTwo))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.AddressLineTwo, 1, 50, "AddressLineTwo");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.AddressCity))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.AddressCity, 1, 50, "AddressCity");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.AddressState))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.AddressState, 1, 50, "AddressState");
        }
        if (!string.IsNullOrEmpty(customerBillingDetails.PostalCode))
        {
            GrpcGuard.HasLengthInRange(customerBillingDetails.PostalCode, 1, 50, "PostalCode");
        }
    }
}
