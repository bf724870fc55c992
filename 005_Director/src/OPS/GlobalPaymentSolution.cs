#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OPS {
  public static partial class GlobalPaymentSolution
  {
    /// <summary>
    /// Every descriptor below reads this single field. Grpc.Core builds Method.FullName as "/" +
    /// service + "/" + method, so MakePingRequest travels as
    /// "/OPS.GlobalPaymentSolution/MakePingRequest". Editing this string changes the path of every
    /// operation in the file at once, and each call then fails unless the server registers the same
    /// name. It is declared first so it is set before any descriptor initializer reads it.
    /// </summary>
    static readonly string __ServiceName = "OPS.GlobalPaymentSolution";
    /// <summary>
    /// Marshallers.Create receives the shared __Helper_SerializeMessage as the serializer and a
    /// lambda as the deserializer. The lambda captures no state and only supplies
    /// SaleRequest.Parser, so one helper can decode any message type as long as it is given that
    /// type's parser. Only MakeSaleRequest uses this instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.SaleRequest> __Marshaller_OPS_SaleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleRequest.Parser));
    /// <summary>
    /// This response marshaller is shared by three descriptors: MakeSaleRequest,
    /// MakeTransactionInquiry and MakeAuthorizationRequest all reply with AuthorizationResponse. A
    /// change to that message shape therefore reaches all three operations together.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.AuthorizationResponse> __Marshaller_OPS_AuthorizationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AuthorizationResponse.Parser));
    /// <summary>
    /// Serializes a RefundRequest when sending and parses one with RefundRequest.Parser when
    /// receiving. The same instance serves both directions, and only MakeRefundRequest uses it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.RefundRequest> __Marshaller_OPS_RefundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RefundRequest.Parser));
    /// <summary>
    /// Reply marshaller for MakeRefundRequest only. Refunds do not reuse the AuthorizationResponse
    /// reply that the sale and authorization operations share.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.RefundResponse> __Marshaller_OPS_RefundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RefundResponse.Parser));
    /// <summary>
    /// Request side of MakeTransactionInquiry. That operation's reply reuses the
    /// AuthorizationResponse marshaller, so an inquiry result arrives in the same message type as a
    /// sale result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.TransactionRequest> __Marshaller_OPS_TransactionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TransactionRequest.Parser));
    /// <summary>
    /// Request marshaller bound only into MakeVoidRequest, paired with the VoidResponse marshaller
    /// declared next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.VoidRequest> __Marshaller_OPS_VoidRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidRequest.Parser));
    /// <summary>
    /// Reply side of MakeVoidRequest. It is a separate instance from the VoidSVCResponse marshaller
    /// further down, which belongs to a different operation and message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.VoidResponse> __Marshaller_OPS_VoidResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidResponse.Parser));
    /// <summary>
    /// Request side of MakeReversalRequest. The stored-value reversal uses its own
    /// ReversalSVCRequest and ReversalSVCResponse marshallers, so the two reversal operations never
    /// share encoders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ReversalRequest> __Marshaller_OPS_ReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalRequest.Parser));
    /// <summary>
    /// Used only as the reply marshaller of MakeReversalRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ReversalResponse> __Marshaller_OPS_ReversalResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalResponse.Parser));
    /// <summary>
    /// Request side of MakeTokenRequest and of no other descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.TokenRequest> __Marshaller_OPS_TokenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenRequest.Parser));
    /// <summary>
    /// Shared reply marshaller: MakeTokenRequest and MakeTokenDeleteRequest both answer with a
    /// TokenResponse, so creating and deleting a token return the same message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.TokenResponse> __Marshaller_OPS_TokenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenResponse.Parser));
    /// <summary>
    /// Request side of MakeTokenDeleteRequest. The reply for this operation goes through the
    /// TokenResponse marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.TokenDeleteRequest> __Marshaller_OPS_TokenDeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenDeleteRequest.Parser));
    /// <summary>
    /// Request side of MakeAuthorizationRequest, whose reply uses the shared AuthorizationResponse
    /// marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.AuthorizationRequest> __Marshaller_OPS_AuthorizationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AuthorizationRequest.Parser));
    /// <summary>
    /// Request marshaller for MakeDeleteStoredTransactionRequest. The message type has no Request
    /// suffix; the field name follows the type name exactly as written, not the operation name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.DeleteStoredTransaction> __Marshaller_OPS_DeleteStoredTransaction = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.DeleteStoredTransaction.Parser));
    /// <summary>
    /// Reply side of MakeDeleteStoredTransactionRequest. A delete therefore answers with this
    /// plural-named StoredTransactionsResponse type, not with a delete-specific message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.StoredTransactionsResponse> __Marshaller_OPS_StoredTransactionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoredTransactionsResponse.Parser));
    /// <summary>
    /// Request side of MakePingRequest. Like every marshaller here, it is built once during type
    /// initialization and then reused by every call; being static readonly, it cannot be replaced
    /// afterwards.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PingRequest> __Marshaller_OPS_PingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PingRequest.Parser));
    /// <summary>
    /// Reply side of MakePingRequest. Together with the request marshaller above, it forms the only
    /// pair that MakePingRequest refers to.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PingResponse> __Marshaller_OPS_PingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PingResponse.Parser));
    /// <summary>
    /// Request side of MakeGlobalPaymentTokenRequest. This type is distinct from the TokenRequest
    /// type used by MakeTokenRequest, so the two token operations carry different messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentTokenRequest> __Marshaller_OPS_GlobalPaymentTokenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentTokenRequest.Parser));
    /// <summary>
    /// Reply side of MakeGlobalPaymentTokenRequest. It is separate from the TokenResponse
    /// marshaller that the other two token operations share.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentTokenResponse> __Marshaller_OPS_GlobalPaymentTokenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentTokenResponse.Parser));
    /// <summary>
    /// Request side of MakeGPSConnectivityCheckRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GPSConnectivityCheckRequest> __Marshaller_OPS_GPSConnectivityCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GPSConnectivityCheckRequest.Parser));
    /// <summary>
    /// Reply side of MakeGPSConnectivityCheckRequest. The check gets its own response type rather
    /// than reusing the ping pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GPSConnectivityCheckResponse> __Marshaller_OPS_GPSConnectivityCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GPSConnectivityCheckResponse.Parser));
    /// <summary>
    /// Request side of MakeOfflineTransactionCountRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OfflineTransactionCountRequest> __Marshaller_OPS_OfflineTransactionCountRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineTransactionCountRequest.Parser));
    /// <summary>
    /// Reply side of MakeOfflineTransactionCountRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OfflineTransactionCountResponse> __Marshaller_OPS_OfflineTransactionCountResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineTransactionCountResponse.Parser));
    /// <summary>
    /// Request side of MakeStoreToGPSRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.StoreToGPSRequest> __Marshaller_OPS_StoreToGPSRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoreToGPSRequest.Parser));
    /// <summary>
    /// Reply side of MakeStoreToGPSRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.StoreToGPSResponse> __Marshaller_OPS_StoreToGPSResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoreToGPSResponse.Parser));
    /// <summary>
    /// Request side of MakeOPSProvisionalApprovalPollingRequest. The descriptor itself is unary, so
    /// each poll is a separate call that returns exactly one response; any repetition has to come
    /// from the caller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OPSProvisionalApprovalPollingRequest> __Marshaller_OPS_OPSProvisionalApprovalPollingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSProvisionalApprovalPollingRequest.Parser));
    /// <summary>
    /// Reply side of MakeOPSProvisionalApprovalPollingRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OPSProvisionalApprovalPollingResponse> __Marshaller_OPS_OPSProvisionalApprovalPollingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSProvisionalApprovalPollingResponse.Parser));
    /// <summary>
    /// Request side of MakeOfflineGlobalRefundRequest. It is a different type from RefundRequest,
    /// so the offline refund and MakeRefundRequest do not share encoders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OfflineGlobalRefundRequest> __Marshaller_OPS_OfflineGlobalRefundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineGlobalRefundRequest.Parser));
    /// <summary>
    /// Reply side of MakeOfflineGlobalRefundRequest, separate from RefundResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OfflineGlobalRefundResponse> __Marshaller_OPS_OfflineGlobalRefundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineGlobalRefundResponse.Parser));
    /// <summary>
    /// Request side of the operation whose wire name is MakeCreateOPSAppSettingsFile. The wire name
    /// contains Create, while the message type name does not.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OPSAppSettingsFileRequest> __Marshaller_OPS_OPSAppSettingsFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSAppSettingsFileRequest.Parser));
    /// <summary>
    /// Reply side of MakeCreateOPSAppSettingsFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.OPSAppSettingsFileResponse> __Marshaller_OPS_OPSAppSettingsFileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSAppSettingsFileResponse.Parser));
    /// <summary>
    /// Request side of MakePATGetPaymentsRequest, the first of six PAT operations. Each of the six
    /// has its own request and response pair, and no PAT marshaller is shared between them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATGetPaymentsRequest> __Marshaller_OPS_PATGetPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetPaymentsRequest.Parser));
    /// <summary>
    /// Reply side of MakePATGetPaymentsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATGetPaymentsResponse> __Marshaller_OPS_PATGetPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetPaymentsResponse.Parser));
    /// <summary>
    /// Request side of MakePATOpenCheckRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATOpenCheckRequest> __Marshaller_OPS_PATOpenCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATOpenCheckRequest.Parser));
    /// <summary>
    /// Reply side of MakePATOpenCheckRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATOpenCheckResponse> __Marshaller_OPS_PATOpenCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATOpenCheckResponse.Parser));
    /// <summary>
    /// Request side of MakePATCloseCheckRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATCloseCheckRequest> __Marshaller_OPS_PATCloseCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATCloseCheckRequest.Parser));
    /// <summary>
    /// Reply side of MakePATCloseCheckRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATCloseCheckResponse> __Marshaller_OPS_PATCloseCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATCloseCheckResponse.Parser));
    /// <summary>
    /// Request side of MakePATAddPaymentRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATAddPaymentRequest> __Marshaller_OPS_PATAddPaymentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAddPaymentRequest.Parser));
    /// <summary>
    /// Reply side of MakePATAddPaymentRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATAddPaymentResponse> __Marshaller_OPS_PATAddPaymentResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAddPaymentResponse.Parser));
    /// <summary>
    /// Request side of MakePATGetEscrowedPaymentsRequest, which is separate from the plain
    /// MakePATGetPaymentsRequest pair above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATGetEscrowedPaymentsRequest> __Marshaller_OPS_PATGetEscrowedPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetEscrowedPaymentsRequest.Parser));
    /// <summary>
    /// Reply side of MakePATGetEscrowedPaymentsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATGetEscrowedPaymentsResponse> __Marshaller_OPS_PATGetEscrowedPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetEscrowedPaymentsResponse.Parser));
    /// <summary>
    /// Request side of MakePATAcknowledgeEscrowedPaymentsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATAcknowledgeEscrowedPaymentsRequest> __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAcknowledgeEscrowedPaymentsRequest.Parser));
    /// <summary>
    /// Reply side of MakePATAcknowledgeEscrowedPaymentsRequest, the last PAT marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PATAcknowledgeEscrowedPaymentsResponse> __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAcknowledgeEscrowedPaymentsResponse.Parser));
    /// <summary>
    /// Request side of MakeAbortRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.AbortRequest> __Marshaller_OPS_AbortRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AbortRequest.Parser));
    /// <summary>
    /// Reply side of MakeAbortRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.AbortResponse> __Marshaller_OPS_AbortResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AbortResponse.Parser));
    /// <summary>
    /// Shared by three descriptors: MakeCreateRegisterSVCRequest, MakeSVCReloadRequest and
    /// MakeActivateSVCRequest all send a PreCheckSVCRequest. They differ only in wire name and
    /// reply type, so changing this message changes all three requests at once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PreCheckSVCRequest> __Marshaller_OPS_PreCheckSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreCheckSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeCreateRegisterSVCRequest only, one of the three response types paired with
    /// PreCheckSVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.RegisterSVCResponse> __Marshaller_OPS_RegisterSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RegisterSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeSVCPreAuthorizationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PreAuthSVCRequest> __Marshaller_OPS_PreAuthSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreAuthSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeSVCPreAuthorizationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PreAuthSVCResponse> __Marshaller_OPS_PreAuthSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreAuthSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeSVCCaptureRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CaptureSVCRequest> __Marshaller_OPS_CaptureSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CaptureSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeSVCCaptureRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CaptureSVCResponse> __Marshaller_OPS_CaptureSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CaptureSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeSVCSaleRequest. It is a different type from SaleRequest, so the
    /// stored-value sale and MakeSaleRequest never share marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.SaleSVCRequest> __Marshaller_OPS_SaleSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeSVCSaleRequest. Unlike MakeSaleRequest, this operation does not use
    /// AuthorizationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.SaleSVCResponse> __Marshaller_OPS_SaleSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleSVCResponse.Parser));
    /// <summary>
    /// Shared by two descriptors: MakeSVCBalanceInquiryRequest and MakeSVCCashBackRequest both send
    /// a BalanceInquirySVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.BalanceInquirySVCRequest> __Marshaller_OPS_BalanceInquirySVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.BalanceInquirySVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeSVCBalanceInquiryRequest only. The cash-back operation replies with
    /// VoidSVCResponse instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.BalanceInquirySVCResponse> __Marshaller_OPS_BalanceInquirySVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.BalanceInquirySVCResponse.Parser));
    /// <summary>
    /// Reply side of MakeSVCReloadRequest, whose request is the shared PreCheckSVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ReloadSVCResponse> __Marshaller_OPS_ReloadSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReloadSVCResponse.Parser));
    /// <summary>
    /// Reply side of MakeActivateSVCRequest, whose request is the shared PreCheckSVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ActivateSVCResponse> __Marshaller_OPS_ActivateSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ActivateSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeCancelSVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CancelSVCRequest> __Marshaller_OPS_CancelSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CancelSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeCancelSVCRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CancelSVCResponse> __Marshaller_OPS_CancelSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CancelSVCResponse.Parser));
    /// <summary>
    /// Only MakeSVCCashBackRequest refers to this marshaller, as its reply side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.VoidSVCResponse> __Marshaller_OPS_VoidSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeSVCReversalRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ReversalSVCRequest> __Marshaller_OPS_ReversalSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalSVCRequest.Parser));
    /// <summary>
    /// Reply side of MakeSVCReversalRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.ReversalSVCResponse> __Marshaller_OPS_ReversalSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalSVCResponse.Parser));
    /// <summary>
    /// Request side of MakeCardReadRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CardReadRequest> __Marshaller_OPS_CardReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CardReadRequest.Parser));
    /// <summary>
    /// Reply side of MakeCardReadRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.CardReadResponse> __Marshaller_OPS_CardReadResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CardReadResponse.Parser));
    /// <summary>
    /// Request side of the operation whose wire name is MakeGlobalPaymentStoreExternalTransaction.
    /// The message type name is shortened to StoreTrans and does not match the operation name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentStoreTransRequest> __Marshaller_OPS_GlobalPaymentStoreTransRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentStoreTransRequest.Parser));
    /// <summary>
    /// Reply side of MakeGlobalPaymentStoreExternalTransaction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentStoreTransResponse> __Marshaller_OPS_GlobalPaymentStoreTransResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentStoreTransResponse.Parser));
    /// <summary>
    /// Request side of MakePinPadButtonRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PinPadButtonRequest> __Marshaller_OPS_PinPadButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PinPadButtonRequest.Parser));
    /// <summary>
    /// Reply side of MakePinPadButtonRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.PinPadButtonResponse> __Marshaller_OPS_PinPadButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PinPadButtonResponse.Parser));
    /// <summary>
    /// Request side of the receipt operation declared last in the file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.WindcaveReceiptRequest> __Marshaller_OPS_WindcaveReceiptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.WindcaveReceiptRequest.Parser));
    /// <summary>
    /// Reply side of that receipt operation. This is the last marshaller, and it is initialized
    /// before any descriptor below reads it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::OPS.WindcaveReceiptResponse> __Marshaller_OPS_WindcaveReceiptResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.WindcaveReceiptResponse.Parser));

    /// <summary>
    /// Arguments follow the Method constructor order: method type, service name, wire name, request
    /// marshaller, response marshaller. Unary means one SaleRequest in and one
    /// AuthorizationResponse out, with no streaming. The generic parameters make the compiler
    /// reject a swapped or mismatched marshaller. The string "MakeSaleRequest" is what travels on
    /// the wire, so renaming the field is harmless, but editing the string makes the server answer
    /// with an Unimplemented status unless the server changes too.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.SaleRequest, global::OPS.AuthorizationResponse> __Method_MakeSaleRequest = new grpc::Method<global::OPS.SaleRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSaleRequest",
        __Marshaller_OPS_SaleRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// Unary refund round trip with its own request and response marshallers. The full name is
    /// "/OPS.GlobalPaymentSolution/MakeRefundRequest", and matching on it is case-sensitive.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.RefundRequest, global::OPS.RefundResponse> __Method_MakeRefundRequest = new grpc::Method<global::OPS.RefundRequest, global::OPS.RefundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeRefundRequest",
        __Marshaller_OPS_RefundRequest,
        __Marshaller_OPS_RefundResponse);

    /// <summary>
    /// The wire name has no Request suffix, unlike its neighbours. The reply reuses the
    /// AuthorizationResponse marshaller, so a client reads an inquiry result with the same type it
    /// uses for a sale.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.TransactionRequest, global::OPS.AuthorizationResponse> __Method_MakeTransactionInquiry = new grpc::Method<global::OPS.TransactionRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTransactionInquiry",
        __Marshaller_OPS_TransactionRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// Unary void operation that pairs VoidRequest with VoidResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.VoidRequest, global::OPS.VoidResponse> __Method_MakeVoidRequest = new grpc::Method<global::OPS.VoidRequest, global::OPS.VoidResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeVoidRequest",
        __Marshaller_OPS_VoidRequest,
        __Marshaller_OPS_VoidResponse);

    /// <summary>
    /// Unary reversal for non-stored-value transactions; MakeSVCReversalRequest is a separate
    /// descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.ReversalRequest, global::OPS.ReversalResponse> __Method_MakeReversalRequest = new grpc::Method<global::OPS.ReversalRequest, global::OPS.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeReversalRequest",
        __Marshaller_OPS_ReversalRequest,
        __Marshaller_OPS_ReversalResponse);

    /// <summary>
    /// Token creation, which replies with TokenResponse. That reply type is also what
    /// MakeTokenDeleteRequest returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.TokenRequest, global::OPS.TokenResponse> __Method_MakeTokenRequest = new grpc::Method<global::OPS.TokenRequest, global::OPS.TokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTokenRequest",
        __Marshaller_OPS_TokenRequest,
        __Marshaller_OPS_TokenResponse);

    /// <summary>
    /// Token deletion. It has its own request type, but its reply marshaller is the TokenResponse
    /// instance shared with MakeTokenRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.TokenDeleteRequest, global::OPS.TokenResponse> __Method_MakeTokenDeleteRequest = new grpc::Method<global::OPS.TokenDeleteRequest, global::OPS.TokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTokenDeleteRequest",
        __Marshaller_OPS_TokenDeleteRequest,
        __Marshaller_OPS_TokenResponse);

    /// <summary>
    /// The third descriptor that replies with AuthorizationResponse, after MakeSaleRequest and
    /// MakeTransactionInquiry.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.AuthorizationRequest, global::OPS.AuthorizationResponse> __Method_MakeAuthorizationRequest = new grpc::Method<global::OPS.AuthorizationRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeAuthorizationRequest",
        __Marshaller_OPS_AuthorizationRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// Sends a DeleteStoredTransaction and receives a StoredTransactionsResponse. The descriptor
    /// name adds a Request suffix that the message type lacks.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.DeleteStoredTransaction, global::OPS.StoredTransactionsResponse> __Method_MakeDeleteStoredTransactionRequest = new grpc::Method<global::OPS.DeleteStoredTransaction, global::OPS.StoredTransactionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeDeleteStoredTransactionRequest",
        __Marshaller_OPS_DeleteStoredTransaction,
        __Marshaller_OPS_StoredTransactionsResponse);

    /// <summary>
    /// Ping round trip. As with every descriptor here, the Method holds only names and marshallers;
    /// deadlines and headers are supplied per call, not in this object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PingRequest, global::OPS.PingResponse> __Method_MakePingRequest = new grpc::Method<global::OPS.PingRequest, global::OPS.PingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePingRequest",
        __Marshaller_OPS_PingRequest,
        __Marshaller_OPS_PingResponse);

    /// <summary>
    /// Token operation distinct from MakeTokenRequest, with its own message types on both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.GlobalPaymentTokenRequest, global::OPS.GlobalPaymentTokenResponse> __Method_MakeGlobalPaymentTokenRequest = new grpc::Method<global::OPS.GlobalPaymentTokenRequest, global::OPS.GlobalPaymentTokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGlobalPaymentTokenRequest",
        __Marshaller_OPS_GlobalPaymentTokenRequest,
        __Marshaller_OPS_GlobalPaymentTokenResponse);

    /// <summary>
    /// Unary connectivity-check operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.GPSConnectivityCheckRequest, global::OPS.GPSConnectivityCheckResponse> __Method_MakeGPSConnectivityCheckRequest = new grpc::Method<global::OPS.GPSConnectivityCheckRequest, global::OPS.GPSConnectivityCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGPSConnectivityCheckRequest",
        __Marshaller_OPS_GPSConnectivityCheckRequest,
        __Marshaller_OPS_GPSConnectivityCheckResponse);

    /// <summary>
    /// Unary request that returns an OfflineTransactionCountResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.OfflineTransactionCountRequest, global::OPS.OfflineTransactionCountResponse> __Method_MakeOfflineTransactionCountRequest = new grpc::Method<global::OPS.OfflineTransactionCountRequest, global::OPS.OfflineTransactionCountResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOfflineTransactionCountRequest",
        __Marshaller_OPS_OfflineTransactionCountRequest,
        __Marshaller_OPS_OfflineTransactionCountResponse);

    /// <summary>
    /// Unary store operation pairing StoreToGPSRequest with StoreToGPSResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.StoreToGPSRequest, global::OPS.StoreToGPSResponse> __Method_MakeStoreToGPSRequest = new grpc::Method<global::OPS.StoreToGPSRequest, global::OPS.StoreToGPSResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeStoreToGPSRequest",
        __Marshaller_OPS_StoreToGPSRequest,
        __Marshaller_OPS_StoreToGPSResponse);

    /// <summary>
    /// Polling operation declared as unary. Each poll is a complete request and response, and
    /// nothing here keeps state between polls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.OPSProvisionalApprovalPollingRequest, global::OPS.OPSProvisionalApprovalPollingResponse> __Method_MakeOPSProvisionalApprovalPollingRequest = new grpc::Method<global::OPS.OPSProvisionalApprovalPollingRequest, global::OPS.OPSProvisionalApprovalPollingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOPSProvisionalApprovalPollingRequest",
        __Marshaller_OPS_OPSProvisionalApprovalPollingRequest,
        __Marshaller_OPS_OPSProvisionalApprovalPollingResponse);

    /// <summary>
    /// Offline refund, kept apart from MakeRefundRequest by its own message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.OfflineGlobalRefundRequest, global::OPS.OfflineGlobalRefundResponse> __Method_MakeOfflineGlobalRefundRequest = new grpc::Method<global::OPS.OfflineGlobalRefundRequest, global::OPS.OfflineGlobalRefundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOfflineGlobalRefundRequest",
        __Marshaller_OPS_OfflineGlobalRefundRequest,
        __Marshaller_OPS_OfflineGlobalRefundResponse);

    /// <summary>
    /// The wire name starts with MakeCreate instead of ending in Request. Callers and servers must
    /// use this exact spelling.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.OPSAppSettingsFileRequest, global::OPS.OPSAppSettingsFileResponse> __Method_MakeCreateOPSAppSettingsFile = new grpc::Method<global::OPS.OPSAppSettingsFileRequest, global::OPS.OPSAppSettingsFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCreateOPSAppSettingsFile",
        __Marshaller_OPS_OPSAppSettingsFileRequest,
        __Marshaller_OPS_OPSAppSettingsFileResponse);

    /// <summary>
    /// First of the six PAT descriptors. Each has its own request and response marshallers, so a
    /// change to one PAT message leaves the others untouched.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATGetPaymentsRequest, global::OPS.PATGetPaymentsResponse> __Method_MakePATGetPaymentsRequest = new grpc::Method<global::OPS.PATGetPaymentsRequest, global::OPS.PATGetPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATGetPaymentsRequest",
        __Marshaller_OPS_PATGetPaymentsRequest,
        __Marshaller_OPS_PATGetPaymentsResponse);

    /// <summary>
    /// PAT open-check operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATOpenCheckRequest, global::OPS.PATOpenCheckResponse> __Method_MakePATOpenCheckRequest = new grpc::Method<global::OPS.PATOpenCheckRequest, global::OPS.PATOpenCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATOpenCheckRequest",
        __Marshaller_OPS_PATOpenCheckRequest,
        __Marshaller_OPS_PATOpenCheckResponse);

    /// <summary>
    /// PAT close-check operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATCloseCheckRequest, global::OPS.PATCloseCheckResponse> __Method_MakePATCloseCheckRequest = new grpc::Method<global::OPS.PATCloseCheckRequest, global::OPS.PATCloseCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATCloseCheckRequest",
        __Marshaller_OPS_PATCloseCheckRequest,
        __Marshaller_OPS_PATCloseCheckResponse);

    /// <summary>
    /// PAT add-payment operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATAddPaymentRequest, global::OPS.PATAddPaymentResponse> __Method_MakePATAddPaymentRequest = new grpc::Method<global::OPS.PATAddPaymentRequest, global::OPS.PATAddPaymentResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATAddPaymentRequest",
        __Marshaller_OPS_PATAddPaymentRequest,
        __Marshaller_OPS_PATAddPaymentResponse);

    /// <summary>
    /// PAT escrowed-payments query. It is separate from MakePATGetPaymentsRequest and has its own
    /// response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATGetEscrowedPaymentsRequest, global::OPS.PATGetEscrowedPaymentsResponse> __Method_MakePATGetEscrowedPaymentsRequest = new grpc::Method<global::OPS.PATGetEscrowedPaymentsRequest, global::OPS.PATGetEscrowedPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATGetEscrowedPaymentsRequest",
        __Marshaller_OPS_PATGetEscrowedPaymentsRequest,
        __Marshaller_OPS_PATGetEscrowedPaymentsResponse);

    /// <summary>
    /// PAT acknowledgement of escrowed payments, the last PAT descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PATAcknowledgeEscrowedPaymentsRequest, global::OPS.PATAcknowledgeEscrowedPaymentsResponse> __Method_MakePATAcknowledgeEscrowedPaymentsRequest = new grpc::Method<global::OPS.PATAcknowledgeEscrowedPaymentsRequest, global::OPS.PATAcknowledgeEscrowedPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATAcknowledgeEscrowedPaymentsRequest",
        __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsRequest,
        __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsResponse);

    /// <summary>
    /// Unary abort operation. Like any unary call, it completes with exactly one AbortResponse or
    /// with a non-OK status, which Grpc.Core client calls surface as an RpcException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.AbortRequest, global::OPS.AbortResponse> __Method_MakeAbortRequest = new grpc::Method<global::OPS.AbortRequest, global::OPS.AbortResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeAbortRequest",
        __Marshaller_OPS_AbortRequest,
        __Marshaller_OPS_AbortResponse);

    /// <summary>
    /// Sends the shared PreCheckSVCRequest and receives RegisterSVCResponse. The wire name again
    /// uses the MakeCreate prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.RegisterSVCResponse> __Method_MakeCreateRegisterSVCRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.RegisterSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCreateRegisterSVCRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_RegisterSVCResponse);

    /// <summary>
    /// Stored-value pre-authorization with its own request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PreAuthSVCRequest, global::OPS.PreAuthSVCResponse> __Method_MakeSVCPreAuthorizationRequest = new grpc::Method<global::OPS.PreAuthSVCRequest, global::OPS.PreAuthSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCPreAuthorizationRequest",
        __Marshaller_OPS_PreAuthSVCRequest,
        __Marshaller_OPS_PreAuthSVCResponse);

    /// <summary>
    /// Stored-value capture with its own request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.CaptureSVCRequest, global::OPS.CaptureSVCResponse> __Method_MakeSVCCaptureRequest = new grpc::Method<global::OPS.CaptureSVCRequest, global::OPS.CaptureSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCCaptureRequest",
        __Marshaller_OPS_CaptureSVCRequest,
        __Marshaller_OPS_CaptureSVCResponse);

    /// <summary>
    /// Stored-value sale. Its types are separate from MakeSaleRequest, which replies with
    /// AuthorizationResponse instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.SaleSVCRequest, global::OPS.SaleSVCResponse> __Method_MakeSVCSaleRequest = new grpc::Method<global::OPS.SaleSVCRequest, global::OPS.SaleSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCSaleRequest",
        __Marshaller_OPS_SaleSVCRequest,
        __Marshaller_OPS_SaleSVCResponse);

    /// <summary>
    /// Sends BalanceInquirySVCRequest and receives BalanceInquirySVCResponse. The request
    /// marshaller is shared with MakeSVCCashBackRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.BalanceInquirySVCResponse> __Method_MakeSVCBalanceInquiryRequest = new grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.BalanceInquirySVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCBalanceInquiryRequest",
        __Marshaller_OPS_BalanceInquirySVCRequest,
        __Marshaller_OPS_BalanceInquirySVCResponse);

    /// <summary>
    /// Second user of PreCheckSVCRequest; it replies with ReloadSVCResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ReloadSVCResponse> __Method_MakeSVCReloadRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ReloadSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCReloadRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_ReloadSVCResponse);

    /// <summary>
    /// Third user of PreCheckSVCRequest; it replies with ActivateSVCResponse. The three
    /// PreCheckSVCRequest operations are told apart only by their wire names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ActivateSVCResponse> __Method_MakeActivateSVCRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ActivateSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeActivateSVCRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_ActivateSVCResponse);

    /// <summary>
    /// Stored-value cancel with its own request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.CancelSVCRequest, global::OPS.CancelSVCResponse> __Method_MakeCancelSVCRequest = new grpc::Method<global::OPS.CancelSVCRequest, global::OPS.CancelSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCancelSVCRequest",
        __Marshaller_OPS_CancelSVCRequest,
        __Marshaller_OPS_CancelSVCResponse);

    /// <summary>
    /// Cash back sends a BalanceInquirySVCRequest, the same request type as the balance inquiry,
    /// and receives a VoidSVCResponse. A change to either message type affects this operation as
    /// well.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.VoidSVCResponse> __Method_MakeSVCCashBackRequest = new grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.VoidSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCCashBackRequest",
        __Marshaller_OPS_BalanceInquirySVCRequest,
        __Marshaller_OPS_VoidSVCResponse);

    /// <summary>
    /// Stored-value reversal, separate from MakeReversalRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.ReversalSVCRequest, global::OPS.ReversalSVCResponse> __Method_MakeSVCReversalRequest = new grpc::Method<global::OPS.ReversalSVCRequest, global::OPS.ReversalSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCReversalRequest",
        __Marshaller_OPS_ReversalSVCRequest,
        __Marshaller_OPS_ReversalSVCResponse);

    /// <summary>
    /// Unary card-read operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.CardReadRequest, global::OPS.CardReadResponse> __Method_MakeCardReadRequest = new grpc::Method<global::OPS.CardReadRequest, global::OPS.CardReadResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCardReadRequest",
        __Marshaller_OPS_CardReadRequest,
        __Marshaller_OPS_CardReadResponse);

    /// <summary>
    /// The wire name MakeGlobalPaymentStoreExternalTransaction differs from its message type names,
    /// which use StoreTrans. Only the string here decides the method's path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.GlobalPaymentStoreTransRequest, global::OPS.GlobalPaymentStoreTransResponse> __Method_MakeGlobalPaymentStoreExternalTransaction = new grpc::Method<global::OPS.GlobalPaymentStoreTransRequest, global::OPS.GlobalPaymentStoreTransResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGlobalPaymentStoreExternalTransaction",
        __Marshaller_OPS_GlobalPaymentStoreTransRequest,
        __Marshaller_OPS_GlobalPaymentStoreTransResponse);

    /// <summary>
    /// Unary pin pad button operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.PinPadButtonRequest, global::OPS.PinPadButtonResponse> __Method_MakePinPadButtonRequest = new grpc::Method<global::OPS.PinPadButtonRequest, global::OPS.PinPadButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePinPadButtonRequest",
        __Marshaller_OPS_PinPadButtonRequest,
        __Marshaller_OPS_PinPadButtonResponse);

    /// <summary>
    /// Last descriptor. Its receipt marshallers are declared above it, so both are already built
    /// when this initializer runs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::OPS.WindcaveReceiptRequest, global::OPS.WindcaveReceiptResponse> __Method_MakeWindcaveReceiptRequest = new grpc::Method<global::OPS.WindcaveReceiptRequest, global::OPS.WindcaveReceiptResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeWindcaveReceiptRequest",
        __Marshaller_OPS_WindcaveReceiptRequest,
        __Marshaller_OPS_WindcaveReceiptResponse);
  }
}
#endregion
