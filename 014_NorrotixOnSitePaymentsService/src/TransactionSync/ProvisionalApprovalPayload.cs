using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.TransactionSync
{
    /// <summary>
    /// Payload for Provisional Approval transactions that need to be processed during transaction sync
    /// Contains the sale request details, provider response, and GPS payment reference
    /// Used to inquire the provider for final authorization status
    /// </summary>
    public record ProvisionalApprovalPayload(SaleRequest SaleRequest, 
        ProviderSaleResponse ProviderSaleResponse, 
        string GpsPaymentReference)
    {
        /// <summary>
        /// Builds an inquiry for the provisionally approved sale; Reference and OriginalReference
        /// both take the sale's Reference, since the inquiry targets that same sale.
        /// </summary>
        public TransactionInquiryRequest GetTransactionInquiryRequest()
        {
            return new TransactionInquiryRequest
            {
                OperatorName = SaleRequest.OperatorName,
                Reference = SaleRequest.Reference,
                OriginalReference = SaleRequest.Reference,
                GpsStoreApprovalDetails = SaleRequest.GpsStoreApprovalDetails
            };
        }
    }
}
