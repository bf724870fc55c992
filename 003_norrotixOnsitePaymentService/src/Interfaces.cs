/*
 * Declares what the service calls on two card-terminal back ends and on GPS. Every 3CX call blocks
 * until its reply object returns, while every Windcave call returns a task. Windcave's button and
 * receipt calls may complete with null.
 */
using System.Threading.Tasks;
using norrotix.OnsitePaymentCommon.Models;
using OPS;

namespace norrotix.OnsitePaymentService
{
    public interface IThreeCXBase
    {
        PingResponse MakePingRequest();
        AuthorizationResponse MakeSaleRequest(SaleRequest request);
        RefundResponse MakeRefundRequest(RefundRequest refundRequest);
        AuthorizationResponse MakeAuthorizationRequest(AuthorizationRequest request);
        ReversalResponse MakeReversalRequest(ReversalRequest _request);
        /// <summary>
        /// isForward is optional and is false when a caller leaves it out.
        /// </summary>
        AuthorizationResponse MakeTransactionInquiry(TransactionRequest _request, bool isForward = false);
        TokenResponse MakeTokenRequest(TokenRequest _request);
        AbortResponse MakeAbortRequest(AbortRequest _request);
        CardReadResponse MakeCardReadRequest(CardReadRequest request);
    }

    public interface IWindcaveBase
    {
        Task<AuthorizationResponse> MakeSaleRequest(SaleRequest request);
        /// <summary>
        /// Unlike the other Windcave calls, this one takes only a transaction reference string, not
        /// a request object.
        /// </summary>
        Task<ScrResponse> MakeStatusRequest(string txnRef);
        Task<ScrResponse?> MakeButtonRequest(PinPadButtonRequest request);
        Task<ScrResponse?> MakeReceiptRequest(WindcaveReceiptRequest request);
    }

    /// <summary>
    /// What the Pay@Table listener needs of the service: storing a terminal's payment in GPS.
    /// </summary>
    public interface IGlobalPaymentService
    {
        GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(GlobalPaymentStoreTransRequest request);
    }
}
