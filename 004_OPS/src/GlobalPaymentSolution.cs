#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OPS {
  public static partial class GlobalPaymentSolution
  {
    /// <summary>
    /// This string, joined with each method name, forms the path both sides match on. For example,
    /// MakeSaleRequest travels as "/OPS.GlobalPaymentSolution/MakeSaleRequest". It must match the
    /// package and service name in the contract the server was built from. Changing it on one side
    /// only makes every call fail with UNIMPLEMENTED.
    /// </summary>
    static readonly string __ServiceName = "OPS.GlobalPaymentSolution";

    /// <summary>
    /// The inlining attribute is only a hint to the JIT. It never changes the bytes produced.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage are written straight into the transport's buffer
      // writer, with no intermediate byte array. Every marshaller below serializes through this
      // one helper, so a change here changes the wire bytes of all thirty-eight methods.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is set before the buffer writer is requested, as the gRPC
        // serialization context requires. The length must equal the bytes WriteTo then writes. A
        // message changed by another thread between these two lines breaks that, so a message must
        // not be modified while a call is sending it.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument tells gRPC the payload is already in the buffer writer. The
        // return stops the byte-array Complete below from running as a second completion on the
        // same context.
        context.Complete();
        return;
      }
      // Only reached for a message that does not implement IBufferMessage. The whole message is
      // first copied into a new array, one extra allocation the size of the payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// One static class exists per message type T. The runtime runs its field initializer once per
    /// closed type, so the reflection check costs once per type rather than once per message.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. The value is fixed for the life of the process, so
      /// it describes the type and never a particular instance.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// The inlining hint has no effect on what is parsed. T is constrained to IMessage&lt;T&gt; so
    /// that the parser and the cached type test refer to the same message type.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // This test must agree with the serializer's test. A type written through the buffer writer
      // is also read back from the segmented payload.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the received segments without first joining them into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Copies the whole payload into a new array before parsing. A 4 KB reply costs a 4 KB
      // allocation here on top of the parsed message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Every marshaller pairs the shared serializer with the Parser of its own type. A marshaller
    /// wired to another type's Parser still compiles, but it reads the bytes into the wrong
    /// message.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.SaleRequest> __Marshaller_OPS_SaleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleRequest.Parser));
    /// <summary>
    /// AuthorizationResponse is the reply of MakeSaleRequest, MakeTransactionInquiry and
    /// MakeAuthorizationRequest. A field added to it appears in all three replies, and a reader
    /// must not assume which of the three produced it.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.AuthorizationResponse> __Marshaller_OPS_AuthorizationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AuthorizationResponse.Parser));
    /// <summary>
    /// Used only by MakeRefundRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.RefundRequest> __Marshaller_OPS_RefundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RefundRequest.Parser));
    /// <summary>
    /// Reply of MakeRefundRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.RefundResponse> __Marshaller_OPS_RefundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RefundResponse.Parser));
    /// <summary>
    /// Used only by MakeTransactionInquiry. That method has no reply type of its own and returns
    /// AuthorizationResponse.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.TransactionRequest> __Marshaller_OPS_TransactionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TransactionRequest.Parser));
    /// <summary>
    /// Used only by MakeVoidRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.VoidRequest> __Marshaller_OPS_VoidRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidRequest.Parser));
    /// <summary>
    /// Reply of MakeVoidRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.VoidResponse> __Marshaller_OPS_VoidResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidResponse.Parser));
    /// <summary>
    /// Used only by MakeReversalRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ReversalRequest> __Marshaller_OPS_ReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalRequest.Parser));
    /// <summary>
    /// Reply of MakeReversalRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ReversalResponse> __Marshaller_OPS_ReversalResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalResponse.Parser));
    /// <summary>
    /// Used only by MakeTokenRequest. Both token methods share the reply type below.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.TokenRequest> __Marshaller_OPS_TokenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenRequest.Parser));
    /// <summary>
    /// TokenResponse is shared by MakeTokenRequest and MakeTokenDeleteRequest. A delete reply
    /// carries the same fields as an issue reply.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.TokenResponse> __Marshaller_OPS_TokenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenResponse.Parser));
    /// <summary>
    /// Used only by MakeTokenDeleteRequest. Its reply is the shared TokenResponse.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.TokenDeleteRequest> __Marshaller_OPS_TokenDeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.TokenDeleteRequest.Parser));
    /// <summary>
    /// Used only by MakeAuthorizationRequest, whose reply is the AuthorizationResponse shared with
    /// sale and inquiry.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.AuthorizationRequest> __Marshaller_OPS_AuthorizationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AuthorizationRequest.Parser));
    /// <summary>
    /// The request type is named DeleteStoredTransaction, without a Request suffix, and is used
    /// only by MakeDeleteStoredTransactionRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.DeleteStoredTransaction> __Marshaller_OPS_DeleteStoredTransaction = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.DeleteStoredTransaction.Parser));
    /// <summary>
    /// Reply of MakeDeleteStoredTransactionRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.StoredTransactionsResponse> __Marshaller_OPS_StoredTransactionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoredTransactionsResponse.Parser));
    /// <summary>
    /// Used only by MakePingRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PingRequest> __Marshaller_OPS_PingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PingRequest.Parser));
    /// <summary>
    /// Reply of MakePingRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PingResponse> __Marshaller_OPS_PingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PingResponse.Parser));
    /// <summary>
    /// Used only by MakeGlobalPaymentTokenRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentTokenRequest> __Marshaller_OPS_GlobalPaymentTokenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentTokenRequest.Parser));
    /// <summary>
    /// Reply of MakeGlobalPaymentTokenRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentTokenResponse> __Marshaller_OPS_GlobalPaymentTokenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentTokenResponse.Parser));
    /// <summary>
    /// Used only by MakeGPSConnectivityCheckRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GPSConnectivityCheckRequest> __Marshaller_OPS_GPSConnectivityCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GPSConnectivityCheckRequest.Parser));
    /// <summary>
    /// Reply of MakeGPSConnectivityCheckRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GPSConnectivityCheckResponse> __Marshaller_OPS_GPSConnectivityCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GPSConnectivityCheckResponse.Parser));
    /// <summary>
    /// Used only by MakeOfflineTransactionCountRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OfflineTransactionCountRequest> __Marshaller_OPS_OfflineTransactionCountRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineTransactionCountRequest.Parser));
    /// <summary>
    /// Reply of MakeOfflineTransactionCountRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OfflineTransactionCountResponse> __Marshaller_OPS_OfflineTransactionCountResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineTransactionCountResponse.Parser));
    /// <summary>
    /// Used only by MakeStoreToGPSRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.StoreToGPSRequest> __Marshaller_OPS_StoreToGPSRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoreToGPSRequest.Parser));
    /// <summary>
    /// Reply of MakeStoreToGPSRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.StoreToGPSResponse> __Marshaller_OPS_StoreToGPSResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.StoreToGPSResponse.Parser));
    /// <summary>
    /// Used only by MakeOPSProvisionalApprovalPollingRequest. It is sent once per poll, so its size
    /// is paid on every poll.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OPSProvisionalApprovalPollingRequest> __Marshaller_OPS_OPSProvisionalApprovalPollingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSProvisionalApprovalPollingRequest.Parser));
    /// <summary>
    /// Reply of the polling method only. It is parsed once per poll.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OPSProvisionalApprovalPollingResponse> __Marshaller_OPS_OPSProvisionalApprovalPollingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSProvisionalApprovalPollingResponse.Parser));
    /// <summary>
    /// Used only by MakeOfflineGlobalRefundRequest. This type is separate from the RefundRequest of
    /// the online refund method.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OfflineGlobalRefundRequest> __Marshaller_OPS_OfflineGlobalRefundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineGlobalRefundRequest.Parser));
    /// <summary>
    /// Reply of MakeOfflineGlobalRefundRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OfflineGlobalRefundResponse> __Marshaller_OPS_OfflineGlobalRefundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OfflineGlobalRefundResponse.Parser));
    /// <summary>
    /// Used only by MakeCreateOPSAppSettingsFile.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OPSAppSettingsFileRequest> __Marshaller_OPS_OPSAppSettingsFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSAppSettingsFileRequest.Parser));
    /// <summary>
    /// Reply of MakeCreateOPSAppSettingsFile only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.OPSAppSettingsFileResponse> __Marshaller_OPS_OPSAppSettingsFileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.OPSAppSettingsFileResponse.Parser));
    /// <summary>
    /// Used only by MakePATGetPaymentsRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATGetPaymentsRequest> __Marshaller_OPS_PATGetPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetPaymentsRequest.Parser));
    /// <summary>
    /// Reply of MakePATGetPaymentsRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATGetPaymentsResponse> __Marshaller_OPS_PATGetPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetPaymentsResponse.Parser));
    /// <summary>
    /// Used only by MakePATOpenCheckRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATOpenCheckRequest> __Marshaller_OPS_PATOpenCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATOpenCheckRequest.Parser));
    /// <summary>
    /// Reply of MakePATOpenCheckRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATOpenCheckResponse> __Marshaller_OPS_PATOpenCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATOpenCheckResponse.Parser));
    /// <summary>
    /// Used only by MakePATCloseCheckRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATCloseCheckRequest> __Marshaller_OPS_PATCloseCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATCloseCheckRequest.Parser));
    /// <summary>
    /// Reply of MakePATCloseCheckRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATCloseCheckResponse> __Marshaller_OPS_PATCloseCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATCloseCheckResponse.Parser));
    /// <summary>
    /// Used only by MakePATAddPaymentRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATAddPaymentRequest> __Marshaller_OPS_PATAddPaymentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAddPaymentRequest.Parser));
    /// <summary>
    /// Reply of MakePATAddPaymentRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATAddPaymentResponse> __Marshaller_OPS_PATAddPaymentResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAddPaymentResponse.Parser));
    /// <summary>
    /// Used only by MakePATGetEscrowedPaymentsRequest. This type is distinct from
    /// PATGetPaymentsRequest even though both methods carry the same summary.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATGetEscrowedPaymentsRequest> __Marshaller_OPS_PATGetEscrowedPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetEscrowedPaymentsRequest.Parser));
    /// <summary>
    /// Reply of MakePATGetEscrowedPaymentsRequest only. This type is distinct from
    /// PATGetPaymentsResponse.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATGetEscrowedPaymentsResponse> __Marshaller_OPS_PATGetEscrowedPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATGetEscrowedPaymentsResponse.Parser));
    /// <summary>
    /// Used only by MakePATAcknowledgeEscrowedPaymentsRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATAcknowledgeEscrowedPaymentsRequest> __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAcknowledgeEscrowedPaymentsRequest.Parser));
    /// <summary>
    /// Reply of MakePATAcknowledgeEscrowedPaymentsRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PATAcknowledgeEscrowedPaymentsResponse> __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PATAcknowledgeEscrowedPaymentsResponse.Parser));
    /// <summary>
    /// Used only by MakeAbortRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.AbortRequest> __Marshaller_OPS_AbortRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AbortRequest.Parser));
    /// <summary>
    /// Reply of MakeAbortRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.AbortResponse> __Marshaller_OPS_AbortResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.AbortResponse.Parser));
    /// <summary>
    /// PreCheckSVCRequest is the request type of three methods: MakeCreateRegisterSVCRequest,
    /// MakeSVCReloadRequest and MakeActivateSVCRequest. Each has its own reply type, but a field
    /// added to this request appears in the requests of all three.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PreCheckSVCRequest> __Marshaller_OPS_PreCheckSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreCheckSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeCreateRegisterSVCRequest only. Its request is the shared PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.RegisterSVCResponse> __Marshaller_OPS_RegisterSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.RegisterSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeSVCPreAuthorizationRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PreAuthSVCRequest> __Marshaller_OPS_PreAuthSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreAuthSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeSVCPreAuthorizationRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PreAuthSVCResponse> __Marshaller_OPS_PreAuthSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PreAuthSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeSVCCaptureRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CaptureSVCRequest> __Marshaller_OPS_CaptureSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CaptureSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeSVCCaptureRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CaptureSVCResponse> __Marshaller_OPS_CaptureSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CaptureSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeSVCSaleRequest. This type is separate from the SaleRequest of the card sale
    /// method.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.SaleSVCRequest> __Marshaller_OPS_SaleSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeSVCSaleRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.SaleSVCResponse> __Marshaller_OPS_SaleSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.SaleSVCResponse.Parser));
    /// <summary>
    /// BalanceInquirySVCRequest is shared by MakeSVCBalanceInquiryRequest and
    /// MakeSVCCashBackRequest. A field added for one of them is carried by the other as well.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.BalanceInquirySVCRequest> __Marshaller_OPS_BalanceInquirySVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.BalanceInquirySVCRequest.Parser));
    /// <summary>
    /// Reply of MakeSVCBalanceInquiryRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.BalanceInquirySVCResponse> __Marshaller_OPS_BalanceInquirySVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.BalanceInquirySVCResponse.Parser));
    /// <summary>
    /// Reply of MakeSVCReloadRequest. There is no reload request type; the request is the shared
    /// PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ReloadSVCResponse> __Marshaller_OPS_ReloadSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReloadSVCResponse.Parser));
    /// <summary>
    /// Reply of MakeActivateSVCRequest. There is no activate request type; the request is the
    /// shared PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ActivateSVCResponse> __Marshaller_OPS_ActivateSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ActivateSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeCancelSVCRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CancelSVCRequest> __Marshaller_OPS_CancelSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CancelSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeCancelSVCRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CancelSVCResponse> __Marshaller_OPS_CancelSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CancelSVCResponse.Parser));
    /// <summary>
    /// Used only as the reply of MakeSVCCashBackRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.VoidSVCResponse> __Marshaller_OPS_VoidSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.VoidSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeSVCReversalRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ReversalSVCRequest> __Marshaller_OPS_ReversalSVCRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalSVCRequest.Parser));
    /// <summary>
    /// Reply of MakeSVCReversalRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.ReversalSVCResponse> __Marshaller_OPS_ReversalSVCResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.ReversalSVCResponse.Parser));
    /// <summary>
    /// Used only by MakeCardReadRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CardReadRequest> __Marshaller_OPS_CardReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CardReadRequest.Parser));
    /// <summary>
    /// Reply of MakeCardReadRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.CardReadResponse> __Marshaller_OPS_CardReadResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.CardReadResponse.Parser));
    /// <summary>
    /// Used only by MakeGlobalPaymentStoreExternalTransaction.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentStoreTransRequest> __Marshaller_OPS_GlobalPaymentStoreTransRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentStoreTransRequest.Parser));
    /// <summary>
    /// Reply of MakeGlobalPaymentStoreExternalTransaction only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.GlobalPaymentStoreTransResponse> __Marshaller_OPS_GlobalPaymentStoreTransResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.GlobalPaymentStoreTransResponse.Parser));
    /// <summary>
    /// Used only by MakePinPadButtonRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PinPadButtonRequest> __Marshaller_OPS_PinPadButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PinPadButtonRequest.Parser));
    /// <summary>
    /// Reply of MakePinPadButtonRequest only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.PinPadButtonResponse> __Marshaller_OPS_PinPadButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.PinPadButtonResponse.Parser));
    /// <summary>
    /// Used only by the receipt method.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.WindcaveReceiptRequest> __Marshaller_OPS_WindcaveReceiptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.WindcaveReceiptRequest.Parser));
    /// <summary>
    /// Reply of the receipt method only.
    /// </summary>
    static readonly grpc::Marshaller<global::OPS.WindcaveReceiptResponse> __Marshaller_OPS_WindcaveReceiptResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::OPS.WindcaveReceiptResponse.Parser));

    /// <summary>
    /// This is a unary call: one request, one reply. Its path is
    /// "/OPS.GlobalPaymentSolution/MakeSaleRequest". The client overloads and both BindService
    /// forms use this single instance, so the path is defined once. Renaming the string breaks
    /// deployed peers even if the C# members keep their names.
    /// </summary>
    static readonly grpc::Method<global::OPS.SaleRequest, global::OPS.AuthorizationResponse> __Method_MakeSaleRequest = new grpc::Method<global::OPS.SaleRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSaleRequest",
        __Marshaller_OPS_SaleRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeRefundRequest". The request and reply
    /// marshallers must stay in the order request first, reply second, matching the type arguments.
    /// </summary>
    static readonly grpc::Method<global::OPS.RefundRequest, global::OPS.RefundResponse> __Method_MakeRefundRequest = new grpc::Method<global::OPS.RefundRequest, global::OPS.RefundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeRefundRequest",
        __Marshaller_OPS_RefundRequest,
        __Marshaller_OPS_RefundResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeTransactionInquiry", the one method name here
    /// without a Request suffix. The reply reuses AuthorizationResponse.
    /// </summary>
    static readonly grpc::Method<global::OPS.TransactionRequest, global::OPS.AuthorizationResponse> __Method_MakeTransactionInquiry = new grpc::Method<global::OPS.TransactionRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTransactionInquiry",
        __Marshaller_OPS_TransactionRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeVoidRequest". This is a unary call with its own
    /// request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.VoidRequest, global::OPS.VoidResponse> __Method_MakeVoidRequest = new grpc::Method<global::OPS.VoidRequest, global::OPS.VoidResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeVoidRequest",
        __Marshaller_OPS_VoidRequest,
        __Marshaller_OPS_VoidResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeReversalRequest". This is a unary call with its
    /// own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.ReversalRequest, global::OPS.ReversalResponse> __Method_MakeReversalRequest = new grpc::Method<global::OPS.ReversalRequest, global::OPS.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeReversalRequest",
        __Marshaller_OPS_ReversalRequest,
        __Marshaller_OPS_ReversalResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeTokenRequest". The reply type is shared with the
    /// token delete method.
    /// </summary>
    static readonly grpc::Method<global::OPS.TokenRequest, global::OPS.TokenResponse> __Method_MakeTokenRequest = new grpc::Method<global::OPS.TokenRequest, global::OPS.TokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTokenRequest",
        __Marshaller_OPS_TokenRequest,
        __Marshaller_OPS_TokenResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeTokenDeleteRequest". It returns TokenResponse,
    /// the same type as MakeTokenRequest.
    /// </summary>
    static readonly grpc::Method<global::OPS.TokenDeleteRequest, global::OPS.TokenResponse> __Method_MakeTokenDeleteRequest = new grpc::Method<global::OPS.TokenDeleteRequest, global::OPS.TokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeTokenDeleteRequest",
        __Marshaller_OPS_TokenDeleteRequest,
        __Marshaller_OPS_TokenResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeAuthorizationRequest". The reply reuses
    /// AuthorizationResponse.
    /// </summary>
    static readonly grpc::Method<global::OPS.AuthorizationRequest, global::OPS.AuthorizationResponse> __Method_MakeAuthorizationRequest = new grpc::Method<global::OPS.AuthorizationRequest, global::OPS.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeAuthorizationRequest",
        __Marshaller_OPS_AuthorizationRequest,
        __Marshaller_OPS_AuthorizationResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeDeleteStoredTransactionRequest". The request
    /// type name differs from the method name and must be kept as written.
    /// </summary>
    static readonly grpc::Method<global::OPS.DeleteStoredTransaction, global::OPS.StoredTransactionsResponse> __Method_MakeDeleteStoredTransactionRequest = new grpc::Method<global::OPS.DeleteStoredTransaction, global::OPS.StoredTransactionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeDeleteStoredTransactionRequest",
        __Marshaller_OPS_DeleteStoredTransaction,
        __Marshaller_OPS_StoredTransactionsResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePingRequest". This is a unary call with its own
    /// request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PingRequest, global::OPS.PingResponse> __Method_MakePingRequest = new grpc::Method<global::OPS.PingRequest, global::OPS.PingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePingRequest",
        __Marshaller_OPS_PingRequest,
        __Marshaller_OPS_PingResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeGlobalPaymentTokenRequest". This method is
    /// separate from MakeTokenRequest and uses different message types.
    /// </summary>
    static readonly grpc::Method<global::OPS.GlobalPaymentTokenRequest, global::OPS.GlobalPaymentTokenResponse> __Method_MakeGlobalPaymentTokenRequest = new grpc::Method<global::OPS.GlobalPaymentTokenRequest, global::OPS.GlobalPaymentTokenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGlobalPaymentTokenRequest",
        __Marshaller_OPS_GlobalPaymentTokenRequest,
        __Marshaller_OPS_GlobalPaymentTokenResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeGPSConnectivityCheckRequest". This is a unary
    /// call with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.GPSConnectivityCheckRequest, global::OPS.GPSConnectivityCheckResponse> __Method_MakeGPSConnectivityCheckRequest = new grpc::Method<global::OPS.GPSConnectivityCheckRequest, global::OPS.GPSConnectivityCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGPSConnectivityCheckRequest",
        __Marshaller_OPS_GPSConnectivityCheckRequest,
        __Marshaller_OPS_GPSConnectivityCheckResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeOfflineTransactionCountRequest". This is a unary
    /// call with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.OfflineTransactionCountRequest, global::OPS.OfflineTransactionCountResponse> __Method_MakeOfflineTransactionCountRequest = new grpc::Method<global::OPS.OfflineTransactionCountRequest, global::OPS.OfflineTransactionCountResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOfflineTransactionCountRequest",
        __Marshaller_OPS_OfflineTransactionCountRequest,
        __Marshaller_OPS_OfflineTransactionCountResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeStoreToGPSRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.StoreToGPSRequest, global::OPS.StoreToGPSResponse> __Method_MakeStoreToGPSRequest = new grpc::Method<global::OPS.StoreToGPSRequest, global::OPS.StoreToGPSResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeStoreToGPSRequest",
        __Marshaller_OPS_StoreToGPSRequest,
        __Marshaller_OPS_StoreToGPSResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeOPSProvisionalApprovalPollingRequest". Polling
    /// is done by repeating this unary call, not by a streaming method.
    /// </summary>
    static readonly grpc::Method<global::OPS.OPSProvisionalApprovalPollingRequest, global::OPS.OPSProvisionalApprovalPollingResponse> __Method_MakeOPSProvisionalApprovalPollingRequest = new grpc::Method<global::OPS.OPSProvisionalApprovalPollingRequest, global::OPS.OPSProvisionalApprovalPollingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOPSProvisionalApprovalPollingRequest",
        __Marshaller_OPS_OPSProvisionalApprovalPollingRequest,
        __Marshaller_OPS_OPSProvisionalApprovalPollingResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeOfflineGlobalRefundRequest". This method is
    /// separate from MakeRefundRequest and uses different message types.
    /// </summary>
    static readonly grpc::Method<global::OPS.OfflineGlobalRefundRequest, global::OPS.OfflineGlobalRefundResponse> __Method_MakeOfflineGlobalRefundRequest = new grpc::Method<global::OPS.OfflineGlobalRefundRequest, global::OPS.OfflineGlobalRefundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeOfflineGlobalRefundRequest",
        __Marshaller_OPS_OfflineGlobalRefundRequest,
        __Marshaller_OPS_OfflineGlobalRefundResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeCreateOPSAppSettingsFile". The method name has
    /// no Request suffix, unlike its message types.
    /// </summary>
    static readonly grpc::Method<global::OPS.OPSAppSettingsFileRequest, global::OPS.OPSAppSettingsFileResponse> __Method_MakeCreateOPSAppSettingsFile = new grpc::Method<global::OPS.OPSAppSettingsFileRequest, global::OPS.OPSAppSettingsFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCreateOPSAppSettingsFile",
        __Marshaller_OPS_OPSAppSettingsFileRequest,
        __Marshaller_OPS_OPSAppSettingsFileResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATGetPaymentsRequest". This is a unary call
    /// with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATGetPaymentsRequest, global::OPS.PATGetPaymentsResponse> __Method_MakePATGetPaymentsRequest = new grpc::Method<global::OPS.PATGetPaymentsRequest, global::OPS.PATGetPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATGetPaymentsRequest",
        __Marshaller_OPS_PATGetPaymentsRequest,
        __Marshaller_OPS_PATGetPaymentsResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATOpenCheckRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATOpenCheckRequest, global::OPS.PATOpenCheckResponse> __Method_MakePATOpenCheckRequest = new grpc::Method<global::OPS.PATOpenCheckRequest, global::OPS.PATOpenCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATOpenCheckRequest",
        __Marshaller_OPS_PATOpenCheckRequest,
        __Marshaller_OPS_PATOpenCheckResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATCloseCheckRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATCloseCheckRequest, global::OPS.PATCloseCheckResponse> __Method_MakePATCloseCheckRequest = new grpc::Method<global::OPS.PATCloseCheckRequest, global::OPS.PATCloseCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATCloseCheckRequest",
        __Marshaller_OPS_PATCloseCheckRequest,
        __Marshaller_OPS_PATCloseCheckResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATAddPaymentRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATAddPaymentRequest, global::OPS.PATAddPaymentResponse> __Method_MakePATAddPaymentRequest = new grpc::Method<global::OPS.PATAddPaymentRequest, global::OPS.PATAddPaymentResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATAddPaymentRequest",
        __Marshaller_OPS_PATAddPaymentRequest,
        __Marshaller_OPS_PATAddPaymentResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATGetEscrowedPaymentsRequest". This is a unary
    /// call with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATGetEscrowedPaymentsRequest, global::OPS.PATGetEscrowedPaymentsResponse> __Method_MakePATGetEscrowedPaymentsRequest = new grpc::Method<global::OPS.PATGetEscrowedPaymentsRequest, global::OPS.PATGetEscrowedPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATGetEscrowedPaymentsRequest",
        __Marshaller_OPS_PATGetEscrowedPaymentsRequest,
        __Marshaller_OPS_PATGetEscrowedPaymentsResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePATAcknowledgeEscrowedPaymentsRequest". This is
    /// a unary call with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PATAcknowledgeEscrowedPaymentsRequest, global::OPS.PATAcknowledgeEscrowedPaymentsResponse> __Method_MakePATAcknowledgeEscrowedPaymentsRequest = new grpc::Method<global::OPS.PATAcknowledgeEscrowedPaymentsRequest, global::OPS.PATAcknowledgeEscrowedPaymentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePATAcknowledgeEscrowedPaymentsRequest",
        __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsRequest,
        __Marshaller_OPS_PATAcknowledgeEscrowedPaymentsResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeAbortRequest". It is a separate call, so
    /// aborting a pending request is not the same as the client cancelling its own call.
    /// </summary>
    static readonly grpc::Method<global::OPS.AbortRequest, global::OPS.AbortResponse> __Method_MakeAbortRequest = new grpc::Method<global::OPS.AbortRequest, global::OPS.AbortResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeAbortRequest",
        __Marshaller_OPS_AbortRequest,
        __Marshaller_OPS_AbortResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeCreateRegisterSVCRequest". The request is the
    /// shared PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.RegisterSVCResponse> __Method_MakeCreateRegisterSVCRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.RegisterSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCreateRegisterSVCRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_RegisterSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCPreAuthorizationRequest". This is a unary
    /// call with its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PreAuthSVCRequest, global::OPS.PreAuthSVCResponse> __Method_MakeSVCPreAuthorizationRequest = new grpc::Method<global::OPS.PreAuthSVCRequest, global::OPS.PreAuthSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCPreAuthorizationRequest",
        __Marshaller_OPS_PreAuthSVCRequest,
        __Marshaller_OPS_PreAuthSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCCaptureRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.CaptureSVCRequest, global::OPS.CaptureSVCResponse> __Method_MakeSVCCaptureRequest = new grpc::Method<global::OPS.CaptureSVCRequest, global::OPS.CaptureSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCCaptureRequest",
        __Marshaller_OPS_CaptureSVCRequest,
        __Marshaller_OPS_CaptureSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCSaleRequest". This is a unary call with its
    /// own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.SaleSVCRequest, global::OPS.SaleSVCResponse> __Method_MakeSVCSaleRequest = new grpc::Method<global::OPS.SaleSVCRequest, global::OPS.SaleSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCSaleRequest",
        __Marshaller_OPS_SaleSVCRequest,
        __Marshaller_OPS_SaleSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCBalanceInquiryRequest". The request type is
    /// shared with the cash back method.
    /// </summary>
    static readonly grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.BalanceInquirySVCResponse> __Method_MakeSVCBalanceInquiryRequest = new grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.BalanceInquirySVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCBalanceInquiryRequest",
        __Marshaller_OPS_BalanceInquirySVCRequest,
        __Marshaller_OPS_BalanceInquirySVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCReloadRequest". The request is the shared
    /// PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ReloadSVCResponse> __Method_MakeSVCReloadRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ReloadSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCReloadRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_ReloadSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeActivateSVCRequest". The request is the shared
    /// PreCheckSVCRequest.
    /// </summary>
    static readonly grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ActivateSVCResponse> __Method_MakeActivateSVCRequest = new grpc::Method<global::OPS.PreCheckSVCRequest, global::OPS.ActivateSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeActivateSVCRequest",
        __Marshaller_OPS_PreCheckSVCRequest,
        __Marshaller_OPS_ActivateSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeCancelSVCRequest". This is a unary call with its
    /// own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.CancelSVCRequest, global::OPS.CancelSVCResponse> __Method_MakeCancelSVCRequest = new grpc::Method<global::OPS.CancelSVCRequest, global::OPS.CancelSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCancelSVCRequest",
        __Marshaller_OPS_CancelSVCRequest,
        __Marshaller_OPS_CancelSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCCashBackRequest". It takes
    /// BalanceInquirySVCRequest and returns VoidSVCResponse.
    /// </summary>
    static readonly grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.VoidSVCResponse> __Method_MakeSVCCashBackRequest = new grpc::Method<global::OPS.BalanceInquirySVCRequest, global::OPS.VoidSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCCashBackRequest",
        __Marshaller_OPS_BalanceInquirySVCRequest,
        __Marshaller_OPS_VoidSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeSVCReversalRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.ReversalSVCRequest, global::OPS.ReversalSVCResponse> __Method_MakeSVCReversalRequest = new grpc::Method<global::OPS.ReversalSVCRequest, global::OPS.ReversalSVCResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeSVCReversalRequest",
        __Marshaller_OPS_ReversalSVCRequest,
        __Marshaller_OPS_ReversalSVCResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeCardReadRequest". This is a unary call with its
    /// own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.CardReadRequest, global::OPS.CardReadResponse> __Method_MakeCardReadRequest = new grpc::Method<global::OPS.CardReadRequest, global::OPS.CardReadResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeCardReadRequest",
        __Marshaller_OPS_CardReadRequest,
        __Marshaller_OPS_CardReadResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakeGlobalPaymentStoreExternalTransaction". The
    /// method name has no Request suffix.
    /// </summary>
    static readonly grpc::Method<global::OPS.GlobalPaymentStoreTransRequest, global::OPS.GlobalPaymentStoreTransResponse> __Method_MakeGlobalPaymentStoreExternalTransaction = new grpc::Method<global::OPS.GlobalPaymentStoreTransRequest, global::OPS.GlobalPaymentStoreTransResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeGlobalPaymentStoreExternalTransaction",
        __Marshaller_OPS_GlobalPaymentStoreTransRequest,
        __Marshaller_OPS_GlobalPaymentStoreTransResponse);

    /// <summary>
    /// The path is "/OPS.GlobalPaymentSolution/MakePinPadButtonRequest". This is a unary call with
    /// its own request and reply types.
    /// </summary>
    static readonly grpc::Method<global::OPS.PinPadButtonRequest, global::OPS.PinPadButtonResponse> __Method_MakePinPadButtonRequest = new grpc::Method<global::OPS.PinPadButtonRequest, global::OPS.PinPadButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakePinPadButtonRequest",
        __Marshaller_OPS_PinPadButtonRequest,
        __Marshaller_OPS_PinPadButtonResponse);

    /// <summary>
    /// This is the last method in the contract, with path
    /// "/OPS.GlobalPaymentSolution/MakeWindcaveReceiptRequest". A new method needs a descriptor
    /// like this one plus an entry in both BindService forms.
    /// </summary>
    static readonly grpc::Method<global::OPS.WindcaveReceiptRequest, global::OPS.WindcaveReceiptResponse> __Method_MakeWindcaveReceiptRequest = new grpc::Method<global::OPS.WindcaveReceiptRequest, global::OPS.WindcaveReceiptResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MakeWindcaveReceiptRequest",
        __Marshaller_OPS_WindcaveReceiptRequest,
        __Marshaller_OPS_WindcaveReceiptResponse);

    /// <summary>Descriptor for this service binder.</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 assumes this service is the first one declared in the file descriptor that
      // OPSReflection exposes. Declaring another service ahead of it in the contract would point
      // this property at the wrong service.
      get { return global::OPS.OPSReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of the GlobalPaymentSolution service.</summary>
    [grpc::BindServiceMethod(typeof(GlobalPaymentSolution), "BindService")]
    public abstract partial class GlobalPaymentSolutionBase
    {
      /// <summary>
      /// Global payment solution. Apis for handling Cash, Check and Credit Card transactions
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.AuthorizationResponse> MakeSaleRequest(global::OPS.SaleRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, the call fails with status UNIMPLEMENTED and an empty detail,
        // and the client sees an RpcException. An override that fails should throw RpcException
        // with a status; any other exception reaches the client as UNKNOWN.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Reverse a transaction that has been approved but not posted to GPS servers yet
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.RefundResponse> MakeRefundRequest(global::OPS.RefundRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, refund calls fail with UNIMPLEMENTED rather than being
        // refused by the payment logic.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Request status of a transaction
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.AuthorizationResponse> MakeTransactionInquiry(global::OPS.TransactionRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, status inquiries fail with UNIMPLEMENTED. Callers that use
        // inquiry to settle a sale with an unknown outcome then get no answer.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Void a transaction that has been posted to the GPS servers
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.VoidResponse> MakeVoidRequest(global::OPS.VoidRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, voids fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Reverse a transaction that issued a TIC 108. This is for terminal purposes only, this should not be used by POS or store clients
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.ReversalResponse> MakeReversalRequest(global::OPS.ReversalRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, reversals fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Token Request
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.TokenResponse> MakeTokenRequest(global::OPS.TokenRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, token requests fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Remove a token from the web registry
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.TokenResponse> MakeTokenDeleteRequest(global::OPS.TokenDeleteRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, token deletes fail with UNIMPLEMENTED. The override returns
        // the same TokenResponse type as MakeTokenRequest.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Initiate an authorization of a transaction. This still needs a 105 to capture it.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.AuthorizationResponse> MakeAuthorizationRequest(global::OPS.AuthorizationRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, authorizations fail with UNIMPLEMENTED. The override returns
        // the AuthorizationResponse type shared with sale and inquiry.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Deletes stored transaction that are not in the Completed or Voided state
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.StoredTransactionsResponse> MakeDeleteStoredTransactionRequest(global::OPS.DeleteStoredTransaction request, grpc::ServerCallContext context)
      {
        // If this is not overridden, stored transaction deletes fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Performs a Ping operation, the response will only contain, error, message, opsserviceagentversion
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PingResponse> MakePingRequest(global::OPS.PingRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, a ping fails with UNIMPLEMENTED. A client then sees that the
        // service is reachable but this method is not served.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns the GP token for a User
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.GlobalPaymentTokenResponse> MakeGlobalPaymentTokenRequest(global::OPS.GlobalPaymentTokenRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns the GPS connectivity status for a User
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.GPSConnectivityCheckResponse> MakeGPSConnectivityCheckRequest(global::OPS.GPSConnectivityCheckRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, connectivity checks fail with UNIMPLEMENTED. That status
        // describes the method, not the connectivity.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns if offline transactions are not matched or still present on the GP app
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.OfflineTransactionCountResponse> MakeOfflineTransactionCountRequest(global::OPS.OfflineTransactionCountRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, count requests fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Fallback Outbound Processing (FOP) This case is created when a POS intends to sell a pre-paid fuel card. 
      /// The station sells receipt-paper-based cards just like those supplied by fuel card issuers. 
      /// When the customer buys the card, the OPS Terminal sends the sale transaction to the external POS. 
      /// The attendant at the OPS Desktop will complete the sale in the POS and place the paper into the printer that belongs to the POS. 
      /// Clerk will print the receipt from the OPS Desktop. 
      /// POS will log in to GPS with OPS and store the sale transaction. GPS will send an SMS or email to the card customer activating the account.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.StoreToGPSResponse> MakeStoreToGPSRequest(global::OPS.StoreToGPSRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Provisional Approval Polling Service
      /// This resource is expected to be invoked a minimum of every 500 ms.        
      /// Upon invocation, if the initiating request had resulted to a 2-prompt message,
      /// the status of the request shall be returned to the caller. This should be invoked by Third Party Clients.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.OPSProvisionalApprovalPollingResponse> MakeOPSProvisionalApprovalPollingRequest(global::OPS.OPSProvisionalApprovalPollingRequest request, grpc::ServerCallContext context)
      {
        // The override runs once per poll. At the documented interval of 500 ms that is two calls
        // a second, or 120 a minute, for each pending request. If it is not overridden, each poll
        // fails with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This service should be used if we want to attempt a refund on an offline transaction
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.OfflineGlobalRefundResponse> MakeOfflineGlobalRefundRequest(global::OPS.OfflineGlobalRefundRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, offline refunds fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Creates XML file for OPS app to read.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.OPSAppSettingsFileResponse> MakeCreateOPSAppSettingsFile(global::OPS.OPSAppSettingsFileRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED and nothing is written.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATGetPaymentsResponse> MakePATGetPaymentsRequest(global::OPS.PATGetPaymentsRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Opens a check and builds. If this check is closed the totals are totaled by the service.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATOpenCheckResponse> MakePATOpenCheckRequest(global::OPS.PATOpenCheckRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Closes a check so new inbound processing can be initiated.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATCloseCheckResponse> MakePATCloseCheckRequest(global::OPS.PATCloseCheckRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Add a payment to a check. The check safes the payment. At that point no other check can have that payment added.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATAddPaymentResponse> MakePATAddPaymentRequest(global::OPS.PATAddPaymentRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATGetEscrowedPaymentsResponse> MakePATGetEscrowedPaymentsRequest(global::OPS.PATGetEscrowedPaymentsRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. This method is overridden
        // separately from MakePATGetPaymentsRequest even though the summaries match.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Acknowledges and processes a collection of payments. This will build transactions, taxes and totals. Sales, refunds and taxes are calculated.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PATAcknowledgeEscrowedPaymentsResponse> MakePATAcknowledgeEscrowedPaymentsRequest(global::OPS.PATAcknowledgeEscrowedPaymentsRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Abort a pending request
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.AbortResponse> MakeAbortRequest(global::OPS.AbortRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, abort calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Check SVC card if registered already
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.RegisterSVCResponse> MakeCreateRegisterSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. The request is the shared
        // PreCheckSVCRequest.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Pre-Authorize an SVC card for later capture
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PreAuthSVCResponse> MakeSVCPreAuthorizationRequest(global::OPS.PreAuthSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Use pre-authorization and capture the amount in GPS
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.CaptureSVCResponse> MakeSVCCaptureRequest(global::OPS.CaptureSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Process a Sale in GP solution
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.SaleSVCResponse> MakeSVCSaleRequest(global::OPS.SaleSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get SVC Card Balance from OPS. 
      /// No need to call Pre-Authorization, OPS will handle that internally when it needs to query the servers.
      /// The cards current balance will also be stored to the request cache
      ///
      /// The Balance is cached when called in an offline state and is offline only if the OPS server gets a server offline error from GPS or reports the
      /// server is offline from a ping request/register request
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.BalanceInquirySVCResponse> MakeSVCBalanceInquiryRequest(global::OPS.BalanceInquirySVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. The request type is shared
        // with MakeSVCCashBackRequest.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Process a SVC Card Reload in GP solution (Used by GP)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.ReloadSVCResponse> MakeSVCReloadRequest(global::OPS.PreCheckSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. The request is the shared
        // PreCheckSVCRequest.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Process a SVC Card Activation in GP solution (Used by OPS)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.ActivateSVCResponse> MakeActivateSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. The request is the shared
        // PreCheckSVCRequest.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Cancel SVC Card
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.CancelSVCResponse> MakeCancelSVCRequest(global::OPS.CancelSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Process a Cash Back in GP solution
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.VoidSVCResponse> MakeSVCCashBackRequest(global::OPS.BalanceInquirySVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED. The override takes
        // BalanceInquirySVCRequest and returns VoidSVCResponse.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Process a SVC Void
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.ReversalSVCResponse> MakeSVCReversalRequest(global::OPS.ReversalSVCRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Card Reader
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.CardReadResponse> MakeCardReadRequest(global::OPS.CardReadRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Storing Transaction made outside OPS
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransaction(global::OPS.GlobalPaymentStoreTransRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Initiates PinPad based instructions to the PinPad GUI
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.PinPadButtonResponse> MakePinPadButtonRequest(global::OPS.PinPadButtonRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Windcave receipt
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OPS.WindcaveReceiptResponse> MakeWindcaveReceiptRequest(global::OPS.WindcaveReceiptRequest request, grpc::ServerCallContext context)
      {
        // If this is not overridden, receipt calls fail with UNIMPLEMENTED.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GlobalPaymentSolution</summary>
    public partial class GlobalPaymentSolutionClient : grpc::ClientBase<GlobalPaymentSolutionClient>
    {
      /// <summary>Creates a new client for GlobalPaymentSolution</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GlobalPaymentSolutionClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GlobalPaymentSolution that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GlobalPaymentSolutionClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GlobalPaymentSolutionClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GlobalPaymentSolutionClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Global payment solution. Apis for handling Cash, Check and Credit Card transactions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeSaleRequest(global::OPS.SaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. With no deadline the call has no
        // client-side time limit, and with the default token it cannot be cancelled from this
        // side.
        return MakeSaleRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Global payment solution. Apis for handling Cash, Check and Credit Card transactions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeSaleRequest(global::OPS.SaleRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply or a failure arrives. Failures surface as
        // RpcException. A DEADLINE_EXCEEDED or CANCELLED status does not show whether the server
        // carried out the sale; MakeTransactionInquiry exists to ask for a transaction's status. A
        // null host lets the channel choose its target.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSaleRequest, null, options, request);
      }
      /// <summary>
      /// Global payment solution. Apis for handling Cash, Check and Credit Card transactions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeSaleRequestAsync(global::OPS.SaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload. No network work starts until the overload below
        // is called.
        return MakeSaleRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Global payment solution. Apis for handling Cash, Check and Credit Card transactions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeSaleRequestAsync(global::OPS.SaleRequest request, grpc::CallOptions options)
      {
        // Returns at once and the reply arrives through the returned call object. Disposing that
        // object before it completes cancels the call, with the same unknown-outcome rule as the
        // blocking form.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSaleRequest, null, options, request);
      }
      /// <summary>
      /// Reverse a transaction that has been approved but not posted to GPS servers yet
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.RefundResponse MakeRefundRequest(global::OPS.RefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. A null deadline means no client-side
        // time limit.
        return MakeRefundRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reverse a transaction that has been approved but not posted to GPS servers yet
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.RefundResponse MakeRefundRequest(global::OPS.RefundRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure. A failed call surfaces as RpcException and does not
        // by itself show whether the refund was applied.
        return CallInvoker.BlockingUnaryCall(__Method_MakeRefundRequest, null, options, request);
      }
      /// <summary>
      /// Reverse a transaction that has been approved but not posted to GPS servers yet
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.RefundResponse> MakeRefundRequestAsync(global::OPS.RefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking refund overload.
        return MakeRefundRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reverse a transaction that has been approved but not posted to GPS servers yet
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.RefundResponse> MakeRefundRequestAsync(global::OPS.RefundRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call before it completes cancels the refund
        // call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeRefundRequest, null, options, request);
      }
      /// <summary>
      /// Request status of a transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeTransactionInquiry(global::OPS.TransactionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeTransactionInquiry(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request status of a transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeTransactionInquiry(global::OPS.TransactionRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The reply is the AuthorizationResponse type that sale and
        // authorization also return, so one handler can read all three.
        return CallInvoker.BlockingUnaryCall(__Method_MakeTransactionInquiry, null, options, request);
      }
      /// <summary>
      /// Request status of a transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeTransactionInquiryAsync(global::OPS.TransactionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking inquiry overload.
        return MakeTransactionInquiryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request status of a transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeTransactionInquiryAsync(global::OPS.TransactionRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending inquiry. Disposing it early cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeTransactionInquiry, null, options, request);
      }
      /// <summary>
      /// Void a transaction that has been posted to the GPS servers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.VoidResponse MakeVoidRequest(global::OPS.VoidRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeVoidRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Void a transaction that has been posted to the GPS servers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.VoidResponse MakeVoidRequest(global::OPS.VoidRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure surfaces as RpcException and does not show whether the
        // void took effect.
        return CallInvoker.BlockingUnaryCall(__Method_MakeVoidRequest, null, options, request);
      }
      /// <summary>
      /// Void a transaction that has been posted to the GPS servers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.VoidResponse> MakeVoidRequestAsync(global::OPS.VoidRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking void overload.
        return MakeVoidRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Void a transaction that has been posted to the GPS servers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.VoidResponse> MakeVoidRequestAsync(global::OPS.VoidRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call before completion cancels the void call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeVoidRequest, null, options, request);
      }
      /// <summary>
      /// Reverse a transaction that issued a TIC 108. This is for terminal purposes only, this should not be used by POS or store clients
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReversalResponse MakeReversalRequest(global::OPS.ReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeReversalRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reverse a transaction that issued a TIC 108. This is for terminal purposes only, this should not be used by POS or store clients
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReversalResponse MakeReversalRequest(global::OPS.ReversalRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeReversalRequest, null, options, request);
      }
      /// <summary>
      /// Reverse a transaction that issued a TIC 108. This is for terminal purposes only, this should not be used by POS or store clients
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReversalResponse> MakeReversalRequestAsync(global::OPS.ReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking reversal overload.
        return MakeReversalRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reverse a transaction that issued a TIC 108. This is for terminal purposes only, this should not be used by POS or store clients
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReversalResponse> MakeReversalRequestAsync(global::OPS.ReversalRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakeReversalRequest, null, options, request);
      }
      /// <summary>
      /// Token Request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.TokenResponse MakeTokenRequest(global::OPS.TokenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeTokenRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Token Request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.TokenResponse MakeTokenRequest(global::OPS.TokenRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The reply type is shared with the token delete method.
        return CallInvoker.BlockingUnaryCall(__Method_MakeTokenRequest, null, options, request);
      }
      /// <summary>
      /// Token Request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.TokenResponse> MakeTokenRequestAsync(global::OPS.TokenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking token overload.
        return MakeTokenRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Token Request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.TokenResponse> MakeTokenRequestAsync(global::OPS.TokenRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending token call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeTokenRequest, null, options, request);
      }
      /// <summary>
      /// Remove a token from the web registry
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.TokenResponse MakeTokenDeleteRequest(global::OPS.TokenDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeTokenDeleteRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Remove a token from the web registry
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.TokenResponse MakeTokenDeleteRequest(global::OPS.TokenDeleteRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. It returns TokenResponse, the same type as MakeTokenRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakeTokenDeleteRequest, null, options, request);
      }
      /// <summary>
      /// Remove a token from the web registry
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.TokenResponse> MakeTokenDeleteRequestAsync(global::OPS.TokenDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking delete overload.
        return MakeTokenDeleteRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Remove a token from the web registry
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.TokenResponse> MakeTokenDeleteRequestAsync(global::OPS.TokenDeleteRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels the delete.
        return CallInvoker.AsyncUnaryCall(__Method_MakeTokenDeleteRequest, null, options, request);
      }
      /// <summary>
      /// Initiate an authorization of a transaction. This still needs a 105 to capture it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeAuthorizationRequest(global::OPS.AuthorizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeAuthorizationRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initiate an authorization of a transaction. This still needs a 105 to capture it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AuthorizationResponse MakeAuthorizationRequest(global::OPS.AuthorizationRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure surfaces as RpcException and does not show whether the
        // authorization was granted.
        return CallInvoker.BlockingUnaryCall(__Method_MakeAuthorizationRequest, null, options, request);
      }
      /// <summary>
      /// Initiate an authorization of a transaction. This still needs a 105 to capture it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeAuthorizationRequestAsync(global::OPS.AuthorizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking authorization overload.
        return MakeAuthorizationRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initiate an authorization of a transaction. This still needs a 105 to capture it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AuthorizationResponse> MakeAuthorizationRequestAsync(global::OPS.AuthorizationRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakeAuthorizationRequest, null, options, request);
      }
      /// <summary>
      /// Deletes stored transaction that are not in the Completed or Voided state
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.StoredTransactionsResponse MakeDeleteStoredTransactionRequest(global::OPS.DeleteStoredTransaction request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeDeleteStoredTransactionRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deletes stored transaction that are not in the Completed or Voided state
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.StoredTransactionsResponse MakeDeleteStoredTransactionRequest(global::OPS.DeleteStoredTransaction request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeDeleteStoredTransactionRequest, null, options, request);
      }
      /// <summary>
      /// Deletes stored transaction that are not in the Completed or Voided state
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.StoredTransactionsResponse> MakeDeleteStoredTransactionRequestAsync(global::OPS.DeleteStoredTransaction request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking delete overload.
        return MakeDeleteStoredTransactionRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deletes stored transaction that are not in the Completed or Voided state
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.StoredTransactionsResponse> MakeDeleteStoredTransactionRequestAsync(global::OPS.DeleteStoredTransaction request, grpc::CallOptions options)
      {
        // Returns at once with the pending delete.
        return CallInvoker.AsyncUnaryCall(__Method_MakeDeleteStoredTransactionRequest, null, options, request);
      }
      /// <summary>
      /// Performs a Ping operation, the response will only contain, error, message, opsserviceagentversion
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PingResponse MakePingRequest(global::OPS.PingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. A short deadline keeps a ping from
        // waiting indefinitely on an unreachable service.
        return MakePingRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Performs a Ping operation, the response will only contain, error, message, opsserviceagentversion
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PingResponse MakePingRequest(global::OPS.PingRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A reply shows only that this service answered this call.
        return CallInvoker.BlockingUnaryCall(__Method_MakePingRequest, null, options, request);
      }
      /// <summary>
      /// Performs a Ping operation, the response will only contain, error, message, opsserviceagentversion
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PingResponse> MakePingRequestAsync(global::OPS.PingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking ping overload.
        return MakePingRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Performs a Ping operation, the response will only contain, error, message, opsserviceagentversion
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PingResponse> MakePingRequestAsync(global::OPS.PingRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending ping.
        return CallInvoker.AsyncUnaryCall(__Method_MakePingRequest, null, options, request);
      }
      /// <summary>
      /// Returns the GP token for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GlobalPaymentTokenResponse MakeGlobalPaymentTokenRequest(global::OPS.GlobalPaymentTokenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeGlobalPaymentTokenRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the GP token for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GlobalPaymentTokenResponse MakeGlobalPaymentTokenRequest(global::OPS.GlobalPaymentTokenRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeGlobalPaymentTokenRequest, null, options, request);
      }
      /// <summary>
      /// Returns the GP token for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentTokenResponse> MakeGlobalPaymentTokenRequestAsync(global::OPS.GlobalPaymentTokenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeGlobalPaymentTokenRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the GP token for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentTokenResponse> MakeGlobalPaymentTokenRequestAsync(global::OPS.GlobalPaymentTokenRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeGlobalPaymentTokenRequest, null, options, request);
      }
      /// <summary>
      /// Returns the GPS connectivity status for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GPSConnectivityCheckResponse MakeGPSConnectivityCheckRequest(global::OPS.GPSConnectivityCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeGPSConnectivityCheckRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the GPS connectivity status for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GPSConnectivityCheckResponse MakeGPSConnectivityCheckRequest(global::OPS.GPSConnectivityCheckRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A transport failure surfaces as RpcException before any status
        // reply is read.
        return CallInvoker.BlockingUnaryCall(__Method_MakeGPSConnectivityCheckRequest, null, options, request);
      }
      /// <summary>
      /// Returns the GPS connectivity status for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GPSConnectivityCheckResponse> MakeGPSConnectivityCheckRequestAsync(global::OPS.GPSConnectivityCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking connectivity overload.
        return MakeGPSConnectivityCheckRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the GPS connectivity status for a User
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GPSConnectivityCheckResponse> MakeGPSConnectivityCheckRequestAsync(global::OPS.GPSConnectivityCheckRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending check.
        return CallInvoker.AsyncUnaryCall(__Method_MakeGPSConnectivityCheckRequest, null, options, request);
      }
      /// <summary>
      /// Returns if offline transactions are not matched or still present on the GP app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OfflineTransactionCountResponse MakeOfflineTransactionCountRequest(global::OPS.OfflineTransactionCountRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeOfflineTransactionCountRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns if offline transactions are not matched or still present on the GP app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OfflineTransactionCountResponse MakeOfflineTransactionCountRequest(global::OPS.OfflineTransactionCountRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeOfflineTransactionCountRequest, null, options, request);
      }
      /// <summary>
      /// Returns if offline transactions are not matched or still present on the GP app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OfflineTransactionCountResponse> MakeOfflineTransactionCountRequestAsync(global::OPS.OfflineTransactionCountRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking count overload.
        return MakeOfflineTransactionCountRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns if offline transactions are not matched or still present on the GP app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OfflineTransactionCountResponse> MakeOfflineTransactionCountRequestAsync(global::OPS.OfflineTransactionCountRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending count request.
        return CallInvoker.AsyncUnaryCall(__Method_MakeOfflineTransactionCountRequest, null, options, request);
      }
      /// <summary>
      /// Fallback Outbound Processing (FOP) This case is created when a POS intends to sell a pre-paid fuel card. 
      /// The station sells receipt-paper-based cards just like those supplied by fuel card issuers. 
      /// When the customer buys the card, the OPS Terminal sends the sale transaction to the external POS. 
      /// The attendant at the OPS Desktop will complete the sale in the POS and place the paper into the printer that belongs to the POS. 
      /// Clerk will print the receipt from the OPS Desktop. 
      /// POS will log in to GPS with OPS and store the sale transaction. GPS will send an SMS or email to the card customer activating the account.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.StoreToGPSResponse MakeStoreToGPSRequest(global::OPS.StoreToGPSRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeStoreToGPSRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Fallback Outbound Processing (FOP) This case is created when a POS intends to sell a pre-paid fuel card. 
      /// The station sells receipt-paper-based cards just like those supplied by fuel card issuers. 
      /// When the customer buys the card, the OPS Terminal sends the sale transaction to the external POS. 
      /// The attendant at the OPS Desktop will complete the sale in the POS and place the paper into the printer that belongs to the POS. 
      /// Clerk will print the receipt from the OPS Desktop. 
      /// POS will log in to GPS with OPS and store the sale transaction. GPS will send an SMS or email to the card customer activating the account.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.StoreToGPSResponse MakeStoreToGPSRequest(global::OPS.StoreToGPSRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure surfaces as RpcException and does not show whether the
        // transaction was stored.
        return CallInvoker.BlockingUnaryCall(__Method_MakeStoreToGPSRequest, null, options, request);
      }
      /// <summary>
      /// Fallback Outbound Processing (FOP) This case is created when a POS intends to sell a pre-paid fuel card. 
      /// The station sells receipt-paper-based cards just like those supplied by fuel card issuers. 
      /// When the customer buys the card, the OPS Terminal sends the sale transaction to the external POS. 
      /// The attendant at the OPS Desktop will complete the sale in the POS and place the paper into the printer that belongs to the POS. 
      /// Clerk will print the receipt from the OPS Desktop. 
      /// POS will log in to GPS with OPS and store the sale transaction. GPS will send an SMS or email to the card customer activating the account.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.StoreToGPSResponse> MakeStoreToGPSRequestAsync(global::OPS.StoreToGPSRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking store overload.
        return MakeStoreToGPSRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Fallback Outbound Processing (FOP) This case is created when a POS intends to sell a pre-paid fuel card. 
      /// The station sells receipt-paper-based cards just like those supplied by fuel card issuers. 
      /// When the customer buys the card, the OPS Terminal sends the sale transaction to the external POS. 
      /// The attendant at the OPS Desktop will complete the sale in the POS and place the paper into the printer that belongs to the POS. 
      /// Clerk will print the receipt from the OPS Desktop. 
      /// POS will log in to GPS with OPS and store the sale transaction. GPS will send an SMS or email to the card customer activating the account.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.StoreToGPSResponse> MakeStoreToGPSRequestAsync(global::OPS.StoreToGPSRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakeStoreToGPSRequest, null, options, request);
      }
      /// <summary>
      /// Provisional Approval Polling Service
      /// This resource is expected to be invoked a minimum of every 500 ms.        
      /// Upon invocation, if the initiating request had resulted to a 2-prompt message,
      /// the status of the request shall be returned to the caller. This should be invoked by Third Party Clients.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OPSProvisionalApprovalPollingResponse MakeOPSProvisionalApprovalPollingRequest(global::OPS.OPSProvisionalApprovalPollingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. Each poll is its own call with its own
        // deadline.
        return MakeOPSProvisionalApprovalPollingRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Provisional Approval Polling Service
      /// This resource is expected to be invoked a minimum of every 500 ms.        
      /// Upon invocation, if the initiating request had resulted to a 2-prompt message,
      /// the status of the request shall be returned to the caller. This should be invoked by Third Party Clients.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OPSProvisionalApprovalPollingResponse MakeOPSProvisionalApprovalPollingRequest(global::OPS.OPSProvisionalApprovalPollingRequest request, grpc::CallOptions options)
      {
        // Blocks for the length of one poll. A slow reply on the polling thread delays the next
        // poll past the 500 ms interval.
        return CallInvoker.BlockingUnaryCall(__Method_MakeOPSProvisionalApprovalPollingRequest, null, options, request);
      }
      /// <summary>
      /// Provisional Approval Polling Service
      /// This resource is expected to be invoked a minimum of every 500 ms.        
      /// Upon invocation, if the initiating request had resulted to a 2-prompt message,
      /// the status of the request shall be returned to the caller. This should be invoked by Third Party Clients.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OPSProvisionalApprovalPollingResponse> MakeOPSProvisionalApprovalPollingRequestAsync(global::OPS.OPSProvisionalApprovalPollingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking polling overload.
        return MakeOPSProvisionalApprovalPollingRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Provisional Approval Polling Service
      /// This resource is expected to be invoked a minimum of every 500 ms.        
      /// Upon invocation, if the initiating request had resulted to a 2-prompt message,
      /// the status of the request shall be returned to the caller. This should be invoked by Third Party Clients.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OPSProvisionalApprovalPollingResponse> MakeOPSProvisionalApprovalPollingRequestAsync(global::OPS.OPSProvisionalApprovalPollingRequest request, grpc::CallOptions options)
      {
        // Returns at once, so a caller can keep to the polling interval without holding a thread.
        // At 500 ms that is 120 calls a minute for each pending request.
        return CallInvoker.AsyncUnaryCall(__Method_MakeOPSProvisionalApprovalPollingRequest, null, options, request);
      }
      /// <summary>
      /// This service should be used if we want to attempt a refund on an offline transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OfflineGlobalRefundResponse MakeOfflineGlobalRefundRequest(global::OPS.OfflineGlobalRefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeOfflineGlobalRefundRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This service should be used if we want to attempt a refund on an offline transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OfflineGlobalRefundResponse MakeOfflineGlobalRefundRequest(global::OPS.OfflineGlobalRefundRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure surfaces as RpcException and does not show whether the
        // refund was applied.
        return CallInvoker.BlockingUnaryCall(__Method_MakeOfflineGlobalRefundRequest, null, options, request);
      }
      /// <summary>
      /// This service should be used if we want to attempt a refund on an offline transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OfflineGlobalRefundResponse> MakeOfflineGlobalRefundRequestAsync(global::OPS.OfflineGlobalRefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking offline refund overload.
        return MakeOfflineGlobalRefundRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This service should be used if we want to attempt a refund on an offline transaction
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OfflineGlobalRefundResponse> MakeOfflineGlobalRefundRequestAsync(global::OPS.OfflineGlobalRefundRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending refund.
        return CallInvoker.AsyncUnaryCall(__Method_MakeOfflineGlobalRefundRequest, null, options, request);
      }
      /// <summary>
      /// Creates XML file for OPS app to read.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OPSAppSettingsFileResponse MakeCreateOPSAppSettingsFile(global::OPS.OPSAppSettingsFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeCreateOPSAppSettingsFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Creates XML file for OPS app to read.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.OPSAppSettingsFileResponse MakeCreateOPSAppSettingsFile(global::OPS.OPSAppSettingsFileRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeCreateOPSAppSettingsFile, null, options, request);
      }
      /// <summary>
      /// Creates XML file for OPS app to read.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OPSAppSettingsFileResponse> MakeCreateOPSAppSettingsFileAsync(global::OPS.OPSAppSettingsFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeCreateOPSAppSettingsFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Creates XML file for OPS app to read.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.OPSAppSettingsFileResponse> MakeCreateOPSAppSettingsFileAsync(global::OPS.OPSAppSettingsFileRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeCreateOPSAppSettingsFile, null, options, request);
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATGetPaymentsResponse MakePATGetPaymentsRequest(global::OPS.PATGetPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATGetPaymentsRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATGetPaymentsResponse MakePATGetPaymentsRequest(global::OPS.PATGetPaymentsRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATGetPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATGetPaymentsResponse> MakePATGetPaymentsRequestAsync(global::OPS.PATGetPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATGetPaymentsRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATGetPaymentsResponse> MakePATGetPaymentsRequestAsync(global::OPS.PATGetPaymentsRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATGetPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Opens a check and builds. If this check is closed the totals are totaled by the service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATOpenCheckResponse MakePATOpenCheckRequest(global::OPS.PATOpenCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATOpenCheckRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Opens a check and builds. If this check is closed the totals are totaled by the service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATOpenCheckResponse MakePATOpenCheckRequest(global::OPS.PATOpenCheckRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATOpenCheckRequest, null, options, request);
      }
      /// <summary>
      /// Opens a check and builds. If this check is closed the totals are totaled by the service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATOpenCheckResponse> MakePATOpenCheckRequestAsync(global::OPS.PATOpenCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATOpenCheckRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Opens a check and builds. If this check is closed the totals are totaled by the service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATOpenCheckResponse> MakePATOpenCheckRequestAsync(global::OPS.PATOpenCheckRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATOpenCheckRequest, null, options, request);
      }
      /// <summary>
      /// Closes a check so new inbound processing can be initiated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATCloseCheckResponse MakePATCloseCheckRequest(global::OPS.PATCloseCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATCloseCheckRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Closes a check so new inbound processing can be initiated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATCloseCheckResponse MakePATCloseCheckRequest(global::OPS.PATCloseCheckRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATCloseCheckRequest, null, options, request);
      }
      /// <summary>
      /// Closes a check so new inbound processing can be initiated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATCloseCheckResponse> MakePATCloseCheckRequestAsync(global::OPS.PATCloseCheckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATCloseCheckRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Closes a check so new inbound processing can be initiated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATCloseCheckResponse> MakePATCloseCheckRequestAsync(global::OPS.PATCloseCheckRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATCloseCheckRequest, null, options, request);
      }
      /// <summary>
      /// Add a payment to a check. The check safes the payment. At that point no other check can have that payment added.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATAddPaymentResponse MakePATAddPaymentRequest(global::OPS.PATAddPaymentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATAddPaymentRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Add a payment to a check. The check safes the payment. At that point no other check can have that payment added.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATAddPaymentResponse MakePATAddPaymentRequest(global::OPS.PATAddPaymentRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure does not show whether the payment was added to the
        // check.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATAddPaymentRequest, null, options, request);
      }
      /// <summary>
      /// Add a payment to a check. The check safes the payment. At that point no other check can have that payment added.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATAddPaymentResponse> MakePATAddPaymentRequestAsync(global::OPS.PATAddPaymentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATAddPaymentRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Add a payment to a check. The check safes the payment. At that point no other check can have that payment added.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATAddPaymentResponse> MakePATAddPaymentRequestAsync(global::OPS.PATAddPaymentRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATAddPaymentRequest, null, options, request);
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATGetEscrowedPaymentsResponse MakePATGetEscrowedPaymentsRequest(global::OPS.PATGetEscrowedPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATGetEscrowedPaymentsRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATGetEscrowedPaymentsResponse MakePATGetEscrowedPaymentsRequest(global::OPS.PATGetEscrowedPaymentsRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. This uses the escrow types, not those of
        // MakePATGetPaymentsRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATGetEscrowedPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATGetEscrowedPaymentsResponse> MakePATGetEscrowedPaymentsRequestAsync(global::OPS.PATGetEscrowedPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATGetEscrowedPaymentsRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets POS device's PAT payments.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATGetEscrowedPaymentsResponse> MakePATGetEscrowedPaymentsRequestAsync(global::OPS.PATGetEscrowedPaymentsRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATGetEscrowedPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Acknowledges and processes a collection of payments. This will build transactions, taxes and totals. Sales, refunds and taxes are calculated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATAcknowledgeEscrowedPaymentsResponse MakePATAcknowledgeEscrowedPaymentsRequest(global::OPS.PATAcknowledgeEscrowedPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakePATAcknowledgeEscrowedPaymentsRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Acknowledges and processes a collection of payments. This will build transactions, taxes and totals. Sales, refunds and taxes are calculated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PATAcknowledgeEscrowedPaymentsResponse MakePATAcknowledgeEscrowedPaymentsRequest(global::OPS.PATAcknowledgeEscrowedPaymentsRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure does not show how much of the collection was
        // processed.
        return CallInvoker.BlockingUnaryCall(__Method_MakePATAcknowledgeEscrowedPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Acknowledges and processes a collection of payments. This will build transactions, taxes and totals. Sales, refunds and taxes are calculated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATAcknowledgeEscrowedPaymentsResponse> MakePATAcknowledgeEscrowedPaymentsRequestAsync(global::OPS.PATAcknowledgeEscrowedPaymentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePATAcknowledgeEscrowedPaymentsRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Acknowledges and processes a collection of payments. This will build transactions, taxes and totals. Sales, refunds and taxes are calculated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PATAcknowledgeEscrowedPaymentsResponse> MakePATAcknowledgeEscrowedPaymentsRequestAsync(global::OPS.PATAcknowledgeEscrowedPaymentsRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakePATAcknowledgeEscrowedPaymentsRequest, null, options, request);
      }
      /// <summary>
      /// Abort a pending request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AbortResponse MakeAbortRequest(global::OPS.AbortRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeAbortRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Abort a pending request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.AbortResponse MakeAbortRequest(global::OPS.AbortRequest request, grpc::CallOptions options)
      {
        // Blocks until the abort reply. The call being aborted is a different call with its own
        // outcome.
        return CallInvoker.BlockingUnaryCall(__Method_MakeAbortRequest, null, options, request);
      }
      /// <summary>
      /// Abort a pending request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AbortResponse> MakeAbortRequestAsync(global::OPS.AbortRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking abort overload.
        return MakeAbortRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Abort a pending request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.AbortResponse> MakeAbortRequestAsync(global::OPS.AbortRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending abort.
        return CallInvoker.AsyncUnaryCall(__Method_MakeAbortRequest, null, options, request);
      }
      /// <summary>
      /// Check SVC card if registered already
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.RegisterSVCResponse MakeCreateRegisterSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeCreateRegisterSVCRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Check SVC card if registered already
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.RegisterSVCResponse MakeCreateRegisterSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The request is the shared PreCheckSVCRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakeCreateRegisterSVCRequest, null, options, request);
      }
      /// <summary>
      /// Check SVC card if registered already
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.RegisterSVCResponse> MakeCreateRegisterSVCRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeCreateRegisterSVCRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Check SVC card if registered already
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.RegisterSVCResponse> MakeCreateRegisterSVCRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeCreateRegisterSVCRequest, null, options, request);
      }
      /// <summary>
      /// Pre-Authorize an SVC card for later capture
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PreAuthSVCResponse MakeSVCPreAuthorizationRequest(global::OPS.PreAuthSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCPreAuthorizationRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Pre-Authorize an SVC card for later capture
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PreAuthSVCResponse MakeSVCPreAuthorizationRequest(global::OPS.PreAuthSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCPreAuthorizationRequest, null, options, request);
      }
      /// <summary>
      /// Pre-Authorize an SVC card for later capture
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PreAuthSVCResponse> MakeSVCPreAuthorizationRequestAsync(global::OPS.PreAuthSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCPreAuthorizationRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Pre-Authorize an SVC card for later capture
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PreAuthSVCResponse> MakeSVCPreAuthorizationRequestAsync(global::OPS.PreAuthSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCPreAuthorizationRequest, null, options, request);
      }
      /// <summary>
      /// Use pre-authorization and capture the amount in GPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CaptureSVCResponse MakeSVCCaptureRequest(global::OPS.CaptureSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCCaptureRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Use pre-authorization and capture the amount in GPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CaptureSVCResponse MakeSVCCaptureRequest(global::OPS.CaptureSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure does not show whether the amount was captured.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCCaptureRequest, null, options, request);
      }
      /// <summary>
      /// Use pre-authorization and capture the amount in GPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CaptureSVCResponse> MakeSVCCaptureRequestAsync(global::OPS.CaptureSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCCaptureRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Use pre-authorization and capture the amount in GPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CaptureSVCResponse> MakeSVCCaptureRequestAsync(global::OPS.CaptureSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCCaptureRequest, null, options, request);
      }
      /// <summary>
      /// Process a Sale in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.SaleSVCResponse MakeSVCSaleRequest(global::OPS.SaleSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCSaleRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a Sale in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.SaleSVCResponse MakeSVCSaleRequest(global::OPS.SaleSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure does not show whether the sale was processed.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCSaleRequest, null, options, request);
      }
      /// <summary>
      /// Process a Sale in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.SaleSVCResponse> MakeSVCSaleRequestAsync(global::OPS.SaleSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCSaleRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a Sale in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.SaleSVCResponse> MakeSVCSaleRequestAsync(global::OPS.SaleSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending sale.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCSaleRequest, null, options, request);
      }
      /// <summary>
      /// Get SVC Card Balance from OPS. 
      /// No need to call Pre-Authorization, OPS will handle that internally when it needs to query the servers.
      /// The cards current balance will also be stored to the request cache
      ///
      /// The Balance is cached when called in an offline state and is offline only if the OPS server gets a server offline error from GPS or reports the
      /// server is offline from a ping request/register request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.BalanceInquirySVCResponse MakeSVCBalanceInquiryRequest(global::OPS.BalanceInquirySVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCBalanceInquiryRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get SVC Card Balance from OPS. 
      /// No need to call Pre-Authorization, OPS will handle that internally when it needs to query the servers.
      /// The cards current balance will also be stored to the request cache
      ///
      /// The Balance is cached when called in an offline state and is offline only if the OPS server gets a server offline error from GPS or reports the
      /// server is offline from a ping request/register request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.BalanceInquirySVCResponse MakeSVCBalanceInquiryRequest(global::OPS.BalanceInquirySVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The request type is shared with MakeSVCCashBackRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCBalanceInquiryRequest, null, options, request);
      }
      /// <summary>
      /// Get SVC Card Balance from OPS. 
      /// No need to call Pre-Authorization, OPS will handle that internally when it needs to query the servers.
      /// The cards current balance will also be stored to the request cache
      ///
      /// The Balance is cached when called in an offline state and is offline only if the OPS server gets a server offline error from GPS or reports the
      /// server is offline from a ping request/register request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.BalanceInquirySVCResponse> MakeSVCBalanceInquiryRequestAsync(global::OPS.BalanceInquirySVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCBalanceInquiryRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get SVC Card Balance from OPS. 
      /// No need to call Pre-Authorization, OPS will handle that internally when it needs to query the servers.
      /// The cards current balance will also be stored to the request cache
      ///
      /// The Balance is cached when called in an offline state and is offline only if the OPS server gets a server offline error from GPS or reports the
      /// server is offline from a ping request/register request
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.BalanceInquirySVCResponse> MakeSVCBalanceInquiryRequestAsync(global::OPS.BalanceInquirySVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending inquiry.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCBalanceInquiryRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Card Reload in GP solution (Used by GP)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReloadSVCResponse MakeSVCReloadRequest(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCReloadRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Card Reload in GP solution (Used by GP)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReloadSVCResponse MakeSVCReloadRequest(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The request is the shared PreCheckSVCRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCReloadRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Card Reload in GP solution (Used by GP)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReloadSVCResponse> MakeSVCReloadRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCReloadRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Card Reload in GP solution (Used by GP)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReloadSVCResponse> MakeSVCReloadRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending reload.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCReloadRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Card Activation in GP solution (Used by OPS)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ActivateSVCResponse MakeActivateSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeActivateSVCRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Card Activation in GP solution (Used by OPS)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ActivateSVCResponse MakeActivateSVCRequest(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. The request is the shared PreCheckSVCRequest.
        return CallInvoker.BlockingUnaryCall(__Method_MakeActivateSVCRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Card Activation in GP solution (Used by OPS)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ActivateSVCResponse> MakeActivateSVCRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeActivateSVCRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Card Activation in GP solution (Used by OPS)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ActivateSVCResponse> MakeActivateSVCRequestAsync(global::OPS.PreCheckSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending activation.
        return CallInvoker.AsyncUnaryCall(__Method_MakeActivateSVCRequest, null, options, request);
      }
      /// <summary>
      /// Cancel SVC Card
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CancelSVCResponse MakeCancelSVCRequest(global::OPS.CancelSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeCancelSVCRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Cancel SVC Card
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CancelSVCResponse MakeCancelSVCRequest(global::OPS.CancelSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeCancelSVCRequest, null, options, request);
      }
      /// <summary>
      /// Cancel SVC Card
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CancelSVCResponse> MakeCancelSVCRequestAsync(global::OPS.CancelSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeCancelSVCRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Cancel SVC Card
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CancelSVCResponse> MakeCancelSVCRequestAsync(global::OPS.CancelSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending cancel.
        return CallInvoker.AsyncUnaryCall(__Method_MakeCancelSVCRequest, null, options, request);
      }
      /// <summary>
      /// Process a Cash Back in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.VoidSVCResponse MakeSVCCashBackRequest(global::OPS.BalanceInquirySVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCCashBackRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a Cash Back in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.VoidSVCResponse MakeSVCCashBackRequest(global::OPS.BalanceInquirySVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. It takes BalanceInquirySVCRequest and returns VoidSVCResponse.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCCashBackRequest, null, options, request);
      }
      /// <summary>
      /// Process a Cash Back in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.VoidSVCResponse> MakeSVCCashBackRequestAsync(global::OPS.BalanceInquirySVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCCashBackRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a Cash Back in GP solution
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.VoidSVCResponse> MakeSVCCashBackRequestAsync(global::OPS.BalanceInquirySVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCCashBackRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Void
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReversalSVCResponse MakeSVCReversalRequest(global::OPS.ReversalSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeSVCReversalRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Void
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.ReversalSVCResponse MakeSVCReversalRequest(global::OPS.ReversalSVCRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeSVCReversalRequest, null, options, request);
      }
      /// <summary>
      /// Process a SVC Void
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReversalSVCResponse> MakeSVCReversalRequestAsync(global::OPS.ReversalSVCRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeSVCReversalRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Process a SVC Void
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.ReversalSVCResponse> MakeSVCReversalRequestAsync(global::OPS.ReversalSVCRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeSVCReversalRequest, null, options, request);
      }
      /// <summary>
      /// Card Reader
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CardReadResponse MakeCardReadRequest(global::OPS.CardReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. With no deadline the call waits as long
        // as the server takes to reply.
        return MakeCardReadRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Card Reader
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.CardReadResponse MakeCardReadRequest(global::OPS.CardReadRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread for as long as the read takes. Calling it on a thread that
        // must stay responsive stalls that thread until the reply.
        return CallInvoker.BlockingUnaryCall(__Method_MakeCardReadRequest, null, options, request);
      }
      /// <summary>
      /// Card Reader
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CardReadResponse> MakeCardReadRequestAsync(global::OPS.CardReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking card read overload.
        return MakeCardReadRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Card Reader
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.CardReadResponse> MakeCardReadRequestAsync(global::OPS.CardReadRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call before it completes cancels the read call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeCardReadRequest, null, options, request);
      }
      /// <summary>
      /// Storing Transaction made outside OPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(global::OPS.GlobalPaymentStoreTransRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeGlobalPaymentStoreExternalTransaction(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Storing Transaction made outside OPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(global::OPS.GlobalPaymentStoreTransRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply. A failure does not show whether the transaction was stored.
        return CallInvoker.BlockingUnaryCall(__Method_MakeGlobalPaymentStoreExternalTransaction, null, options, request);
      }
      /// <summary>
      /// Storing Transaction made outside OPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransactionAsync(global::OPS.GlobalPaymentStoreTransRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakeGlobalPaymentStoreExternalTransactionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Storing Transaction made outside OPS
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransactionAsync(global::OPS.GlobalPaymentStoreTransRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeGlobalPaymentStoreExternalTransaction, null, options, request);
      }
      /// <summary>
      /// Initiates PinPad based instructions to the PinPad GUI
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PinPadButtonResponse MakePinPadButtonRequest(global::OPS.PinPadButtonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions. With no deadline the call waits as long
        // as the server takes to reply.
        return MakePinPadButtonRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initiates PinPad based instructions to the PinPad GUI
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.PinPadButtonResponse MakePinPadButtonRequest(global::OPS.PinPadButtonRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the server replies or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_MakePinPadButtonRequest, null, options, request);
      }
      /// <summary>
      /// Initiates PinPad based instructions to the PinPad GUI
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PinPadButtonResponse> MakePinPadButtonRequestAsync(global::OPS.PinPadButtonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking overload.
        return MakePinPadButtonRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initiates PinPad based instructions to the PinPad GUI
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.PinPadButtonResponse> MakePinPadButtonRequestAsync(global::OPS.PinPadButtonRequest request, grpc::CallOptions options)
      {
        // Returns at once. Disposing the returned call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_MakePinPadButtonRequest, null, options, request);
      }
      /// <summary>
      /// Windcave receipt
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.WindcaveReceiptResponse MakeWindcaveReceiptRequest(global::OPS.WindcaveReceiptRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions.
        return MakeWindcaveReceiptRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Windcave receipt
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OPS.WindcaveReceiptResponse MakeWindcaveReceiptRequest(global::OPS.WindcaveReceiptRequest request, grpc::CallOptions options)
      {
        // Blocks until the reply or a failure, which surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_MakeWindcaveReceiptRequest, null, options, request);
      }
      /// <summary>
      /// Windcave receipt
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.WindcaveReceiptResponse> MakeWindcaveReceiptRequestAsync(global::OPS.WindcaveReceiptRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same bundling as the blocking receipt overload.
        return MakeWindcaveReceiptRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Windcave receipt
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OPS.WindcaveReceiptResponse> MakeWindcaveReceiptRequestAsync(global::OPS.WindcaveReceiptRequest request, grpc::CallOptions options)
      {
        // Returns at once with the pending receipt call.
        return CallInvoker.AsyncUnaryCall(__Method_MakeWindcaveReceiptRequest, null, options, request);
      }
      /// <summary>Creates a new client for GlobalPaymentSolution</summary>
      protected override GlobalPaymentSolutionClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The base client builds copies through this method when it needs a changed configuration.
        // A subclass that adds its own state must override it, or the copies come back as plain
        // GlobalPaymentSolutionClient instances without that state.
        return new GlobalPaymentSolutionClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GlobalPaymentSolutionBase serviceImpl)
    {
      // Every method added here becomes reachable by clients. A method left out answers every call
      // with UNIMPLEMENTED even when the implementation overrides it. The builder rejects a second
      // method with the same full name. This list and the binder overload below must name the same
      // thirty-eight methods.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_MakeSaleRequest, serviceImpl.MakeSaleRequest)
          .AddMethod(__Method_MakeRefundRequest, serviceImpl.MakeRefundRequest)
          .AddMethod(__Method_MakeTransactionInquiry, serviceImpl.MakeTransactionInquiry)
          .AddMethod(__Method_MakeVoidRequest, serviceImpl.MakeVoidRequest)
          .AddMethod(__Method_MakeReversalRequest, serviceImpl.MakeReversalRequest)
          .AddMethod(__Method_MakeTokenRequest, serviceImpl.MakeTokenRequest)
          .AddMethod(__Method_MakeTokenDeleteRequest, serviceImpl.MakeTokenDeleteRequest)
          .AddMethod(__Method_MakeAuthorizationRequest, serviceImpl.MakeAuthorizationRequest)
          .AddMethod(__Method_MakeDeleteStoredTransactionRequest, serviceImpl.MakeDeleteStoredTransactionRequest)
          .AddMethod(__Method_MakePingRequest, serviceImpl.MakePingRequest)
          .AddMethod(__Method_MakeGlobalPaymentTokenRequest, serviceImpl.MakeGlobalPaymentTokenRequest)
          .AddMethod(__Method_MakeGPSConnectivityCheckRequest, serviceImpl.MakeGPSConnectivityCheckRequest)
          .AddMethod(__Method_MakeOfflineTransactionCountRequest, serviceImpl.MakeOfflineTransactionCountRequest)
          .AddMethod(__Method_MakeStoreToGPSRequest, serviceImpl.MakeStoreToGPSRequest)
          .AddMethod(__Method_MakeOPSProvisionalApprovalPollingRequest, serviceImpl.MakeOPSProvisionalApprovalPollingRequest)
          .AddMethod(__Method_MakeOfflineGlobalRefundRequest, serviceImpl.MakeOfflineGlobalRefundRequest)
          .AddMethod(__Method_MakeCreateOPSAppSettingsFile, serviceImpl.MakeCreateOPSAppSettingsFile)
          .AddMethod(__Method_MakePATGetPaymentsRequest, serviceImpl.MakePATGetPaymentsRequest)
          .AddMethod(__Method_MakePATOpenCheckRequest, serviceImpl.MakePATOpenCheckRequest)
          .AddMethod(__Method_MakePATCloseCheckRequest, serviceImpl.MakePATCloseCheckRequest)
          .AddMethod(__Method_MakePATAddPaymentRequest, serviceImpl.MakePATAddPaymentRequest)
          .AddMethod(__Method_MakePATGetEscrowedPaymentsRequest, serviceImpl.MakePATGetEscrowedPaymentsRequest)
          .AddMethod(__Method_MakePATAcknowledgeEscrowedPaymentsRequest, serviceImpl.MakePATAcknowledgeEscrowedPaymentsRequest)
          .AddMethod(__Method_MakeAbortRequest, serviceImpl.MakeAbortRequest)
          .AddMethod(__Method_MakeCreateRegisterSVCRequest, serviceImpl.MakeCreateRegisterSVCRequest)
          .AddMethod(__Method_MakeSVCPreAuthorizationRequest, serviceImpl.MakeSVCPreAuthorizationRequest)
          .AddMethod(__Method_MakeSVCCaptureRequest, serviceImpl.MakeSVCCaptureRequest)
          .AddMethod(__Method_MakeSVCSaleRequest, serviceImpl.MakeSVCSaleRequest)
          .AddMethod(__Method_MakeSVCBalanceInquiryRequest, serviceImpl.MakeSVCBalanceInquiryRequest)
          .AddMethod(__Method_MakeSVCReloadRequest, serviceImpl.MakeSVCReloadRequest)
          .AddMethod(__Method_MakeActivateSVCRequest, serviceImpl.MakeActivateSVCRequest)
          .AddMethod(__Method_MakeCancelSVCRequest, serviceImpl.MakeCancelSVCRequest)
          .AddMethod(__Method_MakeSVCCashBackRequest, serviceImpl.MakeSVCCashBackRequest)
          .AddMethod(__Method_MakeSVCReversalRequest, serviceImpl.MakeSVCReversalRequest)
          .AddMethod(__Method_MakeCardReadRequest, serviceImpl.MakeCardReadRequest)
          .AddMethod(__Method_MakeGlobalPaymentStoreExternalTransaction, serviceImpl.MakeGlobalPaymentStoreExternalTransaction)
          .AddMethod(__Method_MakePinPadButtonRequest, serviceImpl.MakePinPadButtonRequest)
          .AddMethod(__Method_MakeWindcaveReceiptRequest, serviceImpl.MakeWindcaveReceiptRequest).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GlobalPaymentSolutionBase serviceImpl)
    {
      // A null implementation still registers each method, with no handler. The binder then learns
      // every method's name and message types without any server logic, which is why each line
      // tests serviceImpl for null instead of throwing.
      serviceBinder.AddMethod(__Method_MakeSaleRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.SaleRequest, global::OPS.AuthorizationResponse>(serviceImpl.MakeSaleRequest));
      serviceBinder.AddMethod(__Method_MakeRefundRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.RefundRequest, global::OPS.RefundResponse>(serviceImpl.MakeRefundRequest));
      serviceBinder.AddMethod(__Method_MakeTransactionInquiry, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.TransactionRequest, global::OPS.AuthorizationResponse>(serviceImpl.MakeTransactionInquiry));
      serviceBinder.AddMethod(__Method_MakeVoidRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.VoidRequest, global::OPS.VoidResponse>(serviceImpl.MakeVoidRequest));
      serviceBinder.AddMethod(__Method_MakeReversalRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.ReversalRequest, global::OPS.ReversalResponse>(serviceImpl.MakeReversalRequest));
      serviceBinder.AddMethod(__Method_MakeTokenRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.TokenRequest, global::OPS.TokenResponse>(serviceImpl.MakeTokenRequest));
      serviceBinder.AddMethod(__Method_MakeTokenDeleteRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.TokenDeleteRequest, global::OPS.TokenResponse>(serviceImpl.MakeTokenDeleteRequest));
      serviceBinder.AddMethod(__Method_MakeAuthorizationRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.AuthorizationRequest, global::OPS.AuthorizationResponse>(serviceImpl.MakeAuthorizationRequest));
      serviceBinder.AddMethod(__Method_MakeDeleteStoredTransactionRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.DeleteStoredTransaction, global::OPS.StoredTransactionsResponse>(serviceImpl.MakeDeleteStoredTransactionRequest));
      serviceBinder.AddMethod(__Method_MakePingRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PingRequest, global::OPS.PingResponse>(serviceImpl.MakePingRequest));
      serviceBinder.AddMethod(__Method_MakeGlobalPaymentTokenRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.GlobalPaymentTokenRequest, global::OPS.GlobalPaymentTokenResponse>(serviceImpl.MakeGlobalPaymentTokenRequest));
      serviceBinder.AddMethod(__Method_MakeGPSConnectivityCheckRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.GPSConnectivityCheckRequest, global::OPS.GPSConnectivityCheckResponse>(serviceImpl.MakeGPSConnectivityCheckRequest));
      serviceBinder.AddMethod(__Method_MakeOfflineTransactionCountRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.OfflineTransactionCountRequest, global::OPS.OfflineTransactionCountResponse>(serviceImpl.MakeOfflineTransactionCountRequest));
      serviceBinder.AddMethod(__Method_MakeStoreToGPSRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.StoreToGPSRequest, global::OPS.StoreToGPSResponse>(serviceImpl.MakeStoreToGPSRequest));
      serviceBinder.AddMethod(__Method_MakeOPSProvisionalApprovalPollingRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.OPSProvisionalApprovalPollingRequest, global::OPS.OPSProvisionalApprovalPollingResponse>(serviceImpl.MakeOPSProvisionalApprovalPollingRequest));
      serviceBinder.AddMethod(__Method_MakeOfflineGlobalRefundRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.OfflineGlobalRefundRequest, global::OPS.OfflineGlobalRefundResponse>(serviceImpl.MakeOfflineGlobalRefundRequest));
      serviceBinder.AddMethod(__Method_MakeCreateOPSAppSettingsFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.OPSAppSettingsFileRequest, global::OPS.OPSAppSettingsFileResponse>(serviceImpl.MakeCreateOPSAppSettingsFile));
      serviceBinder.AddMethod(__Method_MakePATGetPaymentsRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATGetPaymentsRequest, global::OPS.PATGetPaymentsResponse>(serviceImpl.MakePATGetPaymentsRequest));
      serviceBinder.AddMethod(__Method_MakePATOpenCheckRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATOpenCheckRequest, global::OPS.PATOpenCheckResponse>(serviceImpl.MakePATOpenCheckRequest));
      serviceBinder.AddMethod(__Method_MakePATCloseCheckRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATCloseCheckRequest, global::OPS.PATCloseCheckResponse>(serviceImpl.MakePATCloseCheckRequest));
      serviceBinder.AddMethod(__Method_MakePATAddPaymentRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATAddPaymentRequest, global::OPS.PATAddPaymentResponse>(serviceImpl.MakePATAddPaymentRequest));
      serviceBinder.AddMethod(__Method_MakePATGetEscrowedPaymentsRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATGetEscrowedPaymentsRequest, global::OPS.PATGetEscrowedPaymentsResponse>(serviceImpl.MakePATGetEscrowedPaymentsRequest));
      serviceBinder.AddMethod(__Method_MakePATAcknowledgeEscrowedPaymentsRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PATAcknowledgeEscrowedPaymentsRequest, global::OPS.PATAcknowledgeEscrowedPaymentsResponse>(serviceImpl.MakePATAcknowledgeEscrowedPaymentsRequest));
      serviceBinder.AddMethod(__Method_MakeAbortRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.AbortRequest, global::OPS.AbortResponse>(serviceImpl.MakeAbortRequest));
      // The three methods that take PreCheckSVCRequest are bound here and on the next lines. Each
      // has a distinct reply type, so the delegates cannot be swapped.
      serviceBinder.AddMethod(__Method_MakeCreateRegisterSVCRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PreCheckSVCRequest, global::OPS.RegisterSVCResponse>(serviceImpl.MakeCreateRegisterSVCRequest));
      serviceBinder.AddMethod(__Method_MakeSVCPreAuthorizationRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PreAuthSVCRequest, global::OPS.PreAuthSVCResponse>(serviceImpl.MakeSVCPreAuthorizationRequest));
      serviceBinder.AddMethod(__Method_MakeSVCCaptureRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.CaptureSVCRequest, global::OPS.CaptureSVCResponse>(serviceImpl.MakeSVCCaptureRequest));
      serviceBinder.AddMethod(__Method_MakeSVCSaleRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.SaleSVCRequest, global::OPS.SaleSVCResponse>(serviceImpl.MakeSVCSaleRequest));
      serviceBinder.AddMethod(__Method_MakeSVCBalanceInquiryRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.BalanceInquirySVCRequest, global::OPS.BalanceInquirySVCResponse>(serviceImpl.MakeSVCBalanceInquiryRequest));
      serviceBinder.AddMethod(__Method_MakeSVCReloadRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PreCheckSVCRequest, global::OPS.ReloadSVCResponse>(serviceImpl.MakeSVCReloadRequest));
      serviceBinder.AddMethod(__Method_MakeActivateSVCRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PreCheckSVCRequest, global::OPS.ActivateSVCResponse>(serviceImpl.MakeActivateSVCRequest));
      serviceBinder.AddMethod(__Method_MakeCancelSVCRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.CancelSVCRequest, global::OPS.CancelSVCResponse>(serviceImpl.MakeCancelSVCRequest));
      // The delegate type must name the same request and reply types as the descriptor. Cash back
      // takes BalanceInquirySVCRequest and returns VoidSVCResponse.
      serviceBinder.AddMethod(__Method_MakeSVCCashBackRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.BalanceInquirySVCRequest, global::OPS.VoidSVCResponse>(serviceImpl.MakeSVCCashBackRequest));
      serviceBinder.AddMethod(__Method_MakeSVCReversalRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.ReversalSVCRequest, global::OPS.ReversalSVCResponse>(serviceImpl.MakeSVCReversalRequest));
      serviceBinder.AddMethod(__Method_MakeCardReadRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.CardReadRequest, global::OPS.CardReadResponse>(serviceImpl.MakeCardReadRequest));
      serviceBinder.AddMethod(__Method_MakeGlobalPaymentStoreExternalTransaction, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.GlobalPaymentStoreTransRequest, global::OPS.GlobalPaymentStoreTransResponse>(serviceImpl.MakeGlobalPaymentStoreExternalTransaction));
      serviceBinder.AddMethod(__Method_MakePinPadButtonRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.PinPadButtonRequest, global::OPS.PinPadButtonResponse>(serviceImpl.MakePinPadButtonRequest));
      // This is the last entry. A method added to the contract needs a line here and one in the
      // builder list above, or it stays unreachable through one of the two binding paths.
      serviceBinder.AddMethod(__Method_MakeWindcaveReceiptRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OPS.WindcaveReceiptRequest, global::OPS.WindcaveReceiptResponse>(serviceImpl.MakeWindcaveReceiptRequest));
    }

  }
}
#endregion
