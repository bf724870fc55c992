/*
 * Payment calls to an OPS server, each naming the server by address and port strings and passing
 * error text back through a ref string, which the caller must assign before the call.
 */
namespace Director.Services
{
    /// <summary>OPS payments as the /ops routes call them: V1 (OpsV1PaymentService) or V2 (OpsV2PaymentService).</summary>
    public interface IOnsitePaymentService
    {
        OPS.AuthorizationResponse MakeSaleRequest(string serverAddress, string serverPort, OPS.SaleRequest saleRequest, ref string errorString);
        OPS.RefundResponse MakeRefundRequest(string serverAddress, string serverPort, OPS.RefundRequest refundRequest, ref string errorString);
        OPS.ReversalResponse MakeReversalRequest(string serverAddress, string serverPort, OPS.ReversalRequest reversalRequest, ref string errorString);
        OPS.AuthorizationResponse MakeAuthorizationRequest(string serverAddress, string serverPort, OPS.AuthorizationRequest authRequest, ref string errorString);
        /// <summary>
        /// An inquiry answers with the same AuthorizationResponse type that sales and
        /// authorizations return.
        /// </summary>
        OPS.AuthorizationResponse MakeTransactionInquiry(string serverAddress, string serverPort, OPS.TransactionRequest inquiryRequest, ref string errorString);
        bool IsPinPadAvailable(string pinPadIp);
        string[] GetAndClearStatusMessages();
    }
}
