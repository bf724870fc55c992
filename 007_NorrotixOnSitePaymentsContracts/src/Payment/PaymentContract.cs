#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;

namespace Norrotix.OnSitePayments.Contracts.Payment {
  /// <summary>
  ///Service used to communicate with payment providers.
  /// </summary>
  public static class PaymentContract
  {
    /// <summary>
    /// This name is sent on the wire as the path prefix of every call, so a call is routed as "/"
    /// plus this value plus "/" plus the method name. Client and server must carry the same value,
    /// or calls fail with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "norrotix.on_site_payments.contracts.payment.PaymentContract";

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static void __Helper_SerializeMessage(pb::IMessage message, grpc::SerializationContext context)
    {
      // Messages that can write into a buffer are written straight into the transport's buffer
      // writer. This skips an intermediate byte array.
      if (message is pb::IBufferMessage)
      {
        // The payload length must be set before writing, because the buffer writer is sized from
        // it. CalculateSize and WriteTo must see the same message state, so the message must not
        // change while it is being sent.
        context.SetPayloadLength(message.CalculateSize());
        pb::MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      // Messages without buffer support are turned into a full byte array and handed over in one
      // step.
      context.Complete(pb::MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This is computed once for each message type T and cached in a static field of the closed
      /// generic type. Deserialization therefore pays for the reflection check only once per type.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(pb::IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, pb::MessageParser<T> parser) where T : pb::IMessage<T>
    {
      // Buffer-capable messages are parsed straight from the received segments, which avoids
      // copying the payload.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // For other messages the payload is first copied into a new contiguous array and then
      // parsed.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// There is one marshaller per message type, and it is shared by every method that uses that
    /// type. ReversalResponse, for example, serves four reversal methods.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationCaptureRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationReAuthRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest.Parser));
    /// <summary>
    /// This marshaller is the response side of AuthorizationReversal, AuthorizationCaptureReversal,
    /// AuthorizationReAuthReversal, SaleReversal and RefundReversal.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationCaptureReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_SaleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_SaleResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_RefundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_RefundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_SaleReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_RefundReversalRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_TransactionInquiryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_TransactionInquiryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_CancelInProgressRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse> __Marshaller_norrotix_on_site_payments_contracts_payment_CancelInProgressResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest> __Marshaller_norrotix_on_site_payments_contracts_payment_MonitorPaymentStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Marshaller<global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent> __Marshaller_norrotix_on_site_payments_contracts_payment_StatusUpdateEvent = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent.Parser));

    /// <summary>
    /// Each method descriptor pairs the service name, the method name and the two marshallers. The
    /// method name string must match the server's registration exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> __Method_Authorization = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Authorization",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationResponse);

    /// <summary>
    /// Capture returns the same AuthorizationResponse type as Authorization and
    /// AuthorizationReAuth.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> __Method_AuthorizationCapture = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AuthorizationCapture",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationCaptureRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> __Method_AuthorizationReAuth = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AuthorizationReAuth",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationReAuthRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Method_AuthorizationReversal = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AuthorizationReversal",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationReversalRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Method_AuthorizationCaptureReversal = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AuthorizationCaptureReversal",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationCaptureReversalRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse);

    /// <summary>
    /// This method takes AuthorizationReversalRequest, the same request type as
    /// AuthorizationReversal. The payload cannot tell the two apart; only the method name
    /// "AuthorizationReAuthReversal" routes the call differently.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Method_AuthorizationReAuthReversal = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AuthorizationReAuthReversal",
        __Marshaller_norrotix_on_site_payments_contracts_payment_AuthorizationReversalRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest, global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse> __Method_Sale = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest, global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Sale",
        __Marshaller_norrotix_on_site_payments_contracts_payment_SaleRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_SaleResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest, global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse> __Method_Refund = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest, global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Refund",
        __Marshaller_norrotix_on_site_payments_contracts_payment_RefundRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_RefundResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Method_SaleReversal = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaleReversal",
        __Marshaller_norrotix_on_site_payments_contracts_payment_SaleReversalRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> __Method_RefundReversal = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RefundReversal",
        __Marshaller_norrotix_on_site_payments_contracts_payment_RefundReversalRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_ReversalResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest, global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse> __Method_TransactionInquiry = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest, global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TransactionInquiry",
        __Marshaller_norrotix_on_site_payments_contracts_payment_TransactionInquiryRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_TransactionInquiryResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest, global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse> __Method_CancelInProgress = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest, global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CancelInProgress",
        __Marshaller_norrotix_on_site_payments_contracts_payment_CancelInProgressRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_CancelInProgressResponse);

    /// <summary>
    /// This is the only server-streaming method. The client sends one request and receives any
    /// number of StatusUpdateEvent messages until the server ends the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    static readonly grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest, global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent> __Method_MonitorPaymentStatus = new grpc::Method<global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest, global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "MonitorPaymentStatus",
        __Marshaller_norrotix_on_site_payments_contracts_payment_MonitorPaymentStatusRequest,
        __Marshaller_norrotix_on_site_payments_contracts_payment_StatusUpdateEvent);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[0] selects the first service declared in the reflected file. If another service
      // is declared before this one, this index returns the wrong descriptor.
      get { return global::Norrotix.OnSitePayments.Contracts.Payment.PaymentReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of PaymentContract</summary>
    [grpc::BindServiceMethod(typeof(PaymentContract), "BindService")]
    public abstract class PaymentContractBase
    {
      /// <summary>
      ///--- Auth ---
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> Authorization(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest request, grpc::ServerCallContext context)
      {
        // The status has an empty detail string, so the client sees only the Unimplemented code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to capture an Authorization.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationCapture(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to reauthorize an Authorization. Normally used when something happened after the original authorization - upgrade, prices, mods changed, etc.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationReAuth(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to issue a reversal for an Authorization.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to issue a reversal for an Authorization Capture.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationCaptureReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to issue a reversal for an Authorization Reauth.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReAuthReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///--- Sale ---
      ///This method is used to create a Sale.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse> Sale(global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///--- Refund ---
      ///This method is used to create a Refund.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse> Refund(global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to issue a reversal for a Sale.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> SaleReversal(global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method is used to issue a reversal for a Refund.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> RefundReversal(global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///--- Inquiry ---
      ///This method is used to inquire about the status/details of a transaction.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse> TransactionInquiry(global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///--- Cancel ---
      ///This method is used to cancel an in-progress transaction.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse> CancelInProgress(global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///--- Other ---
      ///This method is used to monitor payment status.
      ///It will stream the HindsightPaymentStatus, and ContextInformation when called. More data events will come in if the status on server changes
      ///such as the ContextInformation being updated.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::System.Threading.Tasks.Task MonitorPaymentStatus(global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest request, grpc::IServerStreamWriter<global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent> responseStream, grpc::ServerCallContext context)
      {
        // An override must write events through responseStream and complete its task to end the
        // stream. If it returns early, the stream closes for the client.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for PaymentContract</summary>
    public class PaymentContractClient : grpc::ClientBase<PaymentContractClient>
    {
      /// <summary>Creates a new client for PaymentContract</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public PaymentContractClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PaymentContract that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public PaymentContractClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      protected PaymentContractClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      protected PaymentContractClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///--- Auth ---
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse Authorization(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose headers, deadline and token are bundled into CallOptions, then passed to the
        // overload that does the call. A null deadline means the call has no deadline.
        return Authorization(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Auth ---
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse Authorization(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the response arrives or the call fails. A failure
        // surfaces as an RpcException. The second argument is null because no host override is
        // used.
        return CallInvoker.BlockingUnaryCall(__Method_Authorization, null, options, request);
      }
      /// <summary>
      ///--- Auth ---
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Auth ---
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest request, grpc::CallOptions options)
      {
        // This returns at once. The response, the headers and the status are read from the
        // returned AsyncUnaryCall, and it should be disposed to release the call.
        return CallInvoker.AsyncUnaryCall(__Method_Authorization, null, options, request);
      }
      /// <summary>
      ///This method is used to capture an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse AuthorizationCapture(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationCapture(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to capture an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse AuthorizationCapture(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest request, grpc::CallOptions options)
      {
        // The blocking and async forms of each unary method below follow the same pattern as
        // Authorization. Only the method descriptor differs.
        return CallInvoker.BlockingUnaryCall(__Method_AuthorizationCapture, null, options, request);
      }
      /// <summary>
      ///This method is used to capture an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationCaptureAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationCaptureAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to capture an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationCaptureAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AuthorizationCapture, null, options, request);
      }
      /// <summary>
      ///This method is used to reauthorize an Authorization. Normally used when something happened after the original authorization - upgrade, prices, mods changed, etc.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse AuthorizationReAuth(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReAuth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to reauthorize an Authorization. Normally used when something happened after the original authorization - upgrade, prices, mods changed, etc.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse AuthorizationReAuth(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AuthorizationReAuth, null, options, request);
      }
      /// <summary>
      ///This method is used to reauthorize an Authorization. Normally used when something happened after the original authorization - upgrade, prices, mods changed, etc.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationReAuthAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReAuthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to reauthorize an Authorization. Normally used when something happened after the original authorization - upgrade, prices, mods changed, etc.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse> AuthorizationReAuthAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AuthorizationReAuth, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReversal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AuthorizationReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReversalAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AuthorizationReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Capture.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationCaptureReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationCaptureReversal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Capture.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationCaptureReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AuthorizationCaptureReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Capture.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationCaptureReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationCaptureReversalAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Capture.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationCaptureReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AuthorizationCaptureReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Reauth.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationReAuthReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReAuthReversal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Reauth.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse AuthorizationReAuthReversal(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::CallOptions options)
      {
        // This sends AuthorizationReversalRequest through __Method_AuthorizationReAuthReversal.
        // Calling AuthorizationReversal with the same request object reaches a different server
        // handler.
        return CallInvoker.BlockingUnaryCall(__Method_AuthorizationReAuthReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Reauth.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReAuthReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AuthorizationReAuthReversalAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for an Authorization Reauth.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> AuthorizationReAuthReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AuthorizationReAuthReversal, null, options, request);
      }
      /// <summary>
      ///--- Sale ---
      ///This method is used to create a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse Sale(global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Sale(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Sale ---
      ///This method is used to create a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse Sale(global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Sale, null, options, request);
      }
      /// <summary>
      ///--- Sale ---
      ///This method is used to create a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse> SaleAsync(global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Sale ---
      ///This method is used to create a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse> SaleAsync(global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Sale, null, options, request);
      }
      /// <summary>
      ///--- Refund ---
      ///This method is used to create a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse Refund(global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Refund(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Refund ---
      ///This method is used to create a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse Refund(global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Refund, null, options, request);
      }
      /// <summary>
      ///--- Refund ---
      ///This method is used to create a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse> RefundAsync(global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RefundAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Refund ---
      ///This method is used to create a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse> RefundAsync(global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Refund, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse SaleReversal(global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaleReversal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse SaleReversal(global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaleReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> SaleReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaleReversalAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for a Sale.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> SaleReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaleReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse RefundReversal(global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RefundReversal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse RefundReversal(global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RefundReversal, null, options, request);
      }
      /// <summary>
      ///This method is used to issue a reversal for a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> RefundReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RefundReversalAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method is used to issue a reversal for a Refund.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse> RefundReversalAsync(global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RefundReversal, null, options, request);
      }
      /// <summary>
      ///--- Inquiry ---
      ///This method is used to inquire about the status/details of a transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse TransactionInquiry(global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TransactionInquiry(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Inquiry ---
      ///This method is used to inquire about the status/details of a transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse TransactionInquiry(global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_TransactionInquiry, null, options, request);
      }
      /// <summary>
      ///--- Inquiry ---
      ///This method is used to inquire about the status/details of a transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse> TransactionInquiryAsync(global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TransactionInquiryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Inquiry ---
      ///This method is used to inquire about the status/details of a transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse> TransactionInquiryAsync(global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_TransactionInquiry, null, options, request);
      }
      /// <summary>
      ///--- Cancel ---
      ///This method is used to cancel an in-progress transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse CancelInProgress(global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelInProgress(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Cancel ---
      ///This method is used to cancel an in-progress transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse CancelInProgress(global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CancelInProgress, null, options, request);
      }
      /// <summary>
      ///--- Cancel ---
      ///This method is used to cancel an in-progress transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse> CancelInProgressAsync(global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelInProgressAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Cancel ---
      ///This method is used to cancel an in-progress transaction.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncUnaryCall<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse> CancelInProgressAsync(global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CancelInProgress, null, options, request);
      }
      /// <summary>
      ///--- Other ---
      ///This method is used to monitor payment status.
      ///It will stream the HindsightPaymentStatus, and ContextInformation when called. More data events will come in if the status on server changes
      ///such as the ContextInformation being updated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncServerStreamingCall<global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent> MonitorPaymentStatus(global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Options are bundled as for the unary methods. The returned call object is not awaited
        // here.
        return MonitorPaymentStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///--- Other ---
      ///This method is used to monitor payment status.
      ///It will stream the HindsightPaymentStatus, and ContextInformation when called. More data events will come in if the status on server changes
      ///such as the ContextInformation being updated.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      public virtual grpc::AsyncServerStreamingCall<global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent> MonitorPaymentStatus(global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest request, grpc::CallOptions options)
      {
        // The caller reads events from ResponseStream until it ends. Disposing the call, or
        // cancelling the token, stops the stream. A deadline ends the stream with
        // DeadlineExceeded.
        return CallInvoker.AsyncServerStreamingCall(__Method_MonitorPaymentStatus, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
      protected override PaymentContractClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to create a copy of the client with a changed configuration, so
        // subclasses should override it to return their own type.
        return new PaymentContractClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    public static grpc::ServerServiceDefinition BindService(PaymentContractBase serviceImpl)
    {
      // Each AddMethod call registers one handler under its full method name. A name registered
      // twice causes Build to reject the definition.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Authorization, serviceImpl.Authorization)
          .AddMethod(__Method_AuthorizationCapture, serviceImpl.AuthorizationCapture)
          .AddMethod(__Method_AuthorizationReAuth, serviceImpl.AuthorizationReAuth)
          .AddMethod(__Method_AuthorizationReversal, serviceImpl.AuthorizationReversal)
          .AddMethod(__Method_AuthorizationCaptureReversal, serviceImpl.AuthorizationCaptureReversal)
          .AddMethod(__Method_AuthorizationReAuthReversal, serviceImpl.AuthorizationReAuthReversal)
          .AddMethod(__Method_Sale, serviceImpl.Sale)
          .AddMethod(__Method_Refund, serviceImpl.Refund)
          .AddMethod(__Method_SaleReversal, serviceImpl.SaleReversal)
          .AddMethod(__Method_RefundReversal, serviceImpl.RefundReversal)
          .AddMethod(__Method_TransactionInquiry, serviceImpl.TransactionInquiry)
          .AddMethod(__Method_CancelInProgress, serviceImpl.CancelInProgress)
          .AddMethod(__Method_MonitorPaymentStatus, serviceImpl.MonitorPaymentStatus).Build();
    }

    /// <summary>Registers the service methods with the given service binder.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", "")]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PaymentContractBase serviceImpl)
    {
      // A null serviceImpl registers each descriptor with a null handler. This lets a binder
      // collect the method list without an implementation instance. The binder then supplies or
      // resolves the handler itself.
      serviceBinder.AddMethod(__Method_Authorization, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(serviceImpl.Authorization));
      serviceBinder.AddMethod(__Method_AuthorizationCapture, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(serviceImpl.AuthorizationCapture));
      serviceBinder.AddMethod(__Method_AuthorizationReAuth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReAuthRequest, global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse>(serviceImpl.AuthorizationReAuth));
      serviceBinder.AddMethod(__Method_AuthorizationReversal, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(serviceImpl.AuthorizationReversal));
      serviceBinder.AddMethod(__Method_AuthorizationCaptureReversal, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationCaptureReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(serviceImpl.AuthorizationCaptureReversal));
      serviceBinder.AddMethod(__Method_AuthorizationReAuthReversal, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.AuthorizationReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(serviceImpl.AuthorizationReAuthReversal));
      serviceBinder.AddMethod(__Method_Sale, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.SaleRequest, global::Norrotix.OnSitePayments.Contracts.Payment.SaleResponse>(serviceImpl.Sale));
      serviceBinder.AddMethod(__Method_Refund, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.RefundRequest, global::Norrotix.OnSitePayments.Contracts.Payment.RefundResponse>(serviceImpl.Refund));
      serviceBinder.AddMethod(__Method_SaleReversal, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(serviceImpl.SaleReversal));
      serviceBinder.AddMethod(__Method_RefundReversal, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.RefundReversalRequest, global::Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse>(serviceImpl.RefundReversal));
      serviceBinder.AddMethod(__Method_TransactionInquiry, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryRequest, global::Norrotix.OnSitePayments.Contracts.Payment.TransactionInquiryResponse>(serviceImpl.TransactionInquiry));
      serviceBinder.AddMethod(__Method_CancelInProgress, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressRequest, global::Norrotix.OnSitePayments.Contracts.Payment.CancelInProgressResponse>(serviceImpl.CancelInProgress));
      // The streaming method needs the ServerStreamingServerMethod delegate type instead of
      // UnaryServerMethod. Using the wrong delegate type would not match the method's MethodType.
      serviceBinder.AddMethod(__Method_MonitorPaymentStatus, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Norrotix.OnSitePayments.Contracts.Payment.MonitorPaymentStatusRequest, global::Norrotix.OnSitePayments.Contracts.Payment.StatusUpdateEvent>(serviceImpl.MonitorPaymentStatus));
    }

  }
}
#endregion
