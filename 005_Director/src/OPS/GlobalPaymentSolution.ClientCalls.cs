/*
 * Client call methods for a gRPC payment service: card reads, storing an external transaction, pin
 * pad button presses and receipt requests. Each call has blocking and async forms. Overloads that
 * take headers, deadline and cancellation token wrap them in CallOptions and forward to the
 * CallOptions overload. That overload hands the static method descriptor, a null host and the
 * request to the CallInvoker from ClientBase, and NewInstance lets ClientBase build reconfigured
 * copies.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {
  public static partial class GlobalPaymentSolution {
    public partial class GlobalPaymentSolutionClient : grpc::ClientBase<GlobalPaymentSolutionClient> {
      /// <summary>
      /// Blocks the calling thread until the reply arrives or the call fails; RPC failures surface
      /// as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.CardReadResponse MakeCardReadRequest(global::OPS.CardReadRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_MakeCardReadRequest, null, options, request);
      }
      /// <summary>
      /// A null deadline means no deadline, and the default token never cancels; both go into a
      /// CallOptions and the call is forwarded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.CardReadResponse> MakeCardReadRequestAsync(global::OPS.CardReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakeCardReadRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once; await the call or its ResponseAsync for the reply. Disposing the call
      /// cancels it if it is still running.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.CardReadResponse> MakeCardReadRequestAsync(global::OPS.CardReadRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_MakeCardReadRequest, null, options, request);
      }
      /// <summary>
      /// Bundles headers, deadline and token into CallOptions for the blocking overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(global::OPS.GlobalPaymentStoreTransRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakeGlobalPaymentStoreExternalTransaction(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The null host argument leaves the target to the channel the invoker was built on.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(global::OPS.GlobalPaymentStoreTransRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_MakeGlobalPaymentStoreExternalTransaction, null, options, request);
      }
      /// <summary>
      /// Async form of the store call, with the same option bundling as the blocking overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransactionAsync(global::OPS.GlobalPaymentStoreTransRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakeGlobalPaymentStoreExternalTransactionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts the unary call without blocking; the descriptor fixes the service and method name
      /// and the request and response marshallers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransactionAsync(global::OPS.GlobalPaymentStoreTransRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_MakeGlobalPaymentStoreExternalTransaction, null, options, request);
      }
      /// <summary>
      /// Blocking pin pad button call; the options are wrapped as for the other calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.PinPadButtonResponse MakePinPadButtonRequest(global::OPS.PinPadButtonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakePinPadButtonRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sends one request and waits for exactly one response.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.PinPadButtonResponse MakePinPadButtonRequest(global::OPS.PinPadButtonRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_MakePinPadButtonRequest, null, options, request);
      }
      /// <summary>
      /// Non-blocking pin pad call, routed through the options overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.PinPadButtonResponse> MakePinPadButtonRequestAsync(global::OPS.PinPadButtonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakePinPadButtonRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Passes the caller's CallOptions through unchanged.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.PinPadButtonResponse> MakePinPadButtonRequestAsync(global::OPS.PinPadButtonRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_MakePinPadButtonRequest, null, options, request);
      }
      /// <summary>
      /// Blocking receipt call built from optional headers, deadline and token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.WindcaveReceiptResponse MakeWindcaveReceiptRequest(global::OPS.WindcaveReceiptRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakeWindcaveReceiptRequest(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking receipt call on the shared invoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::OPS.WindcaveReceiptResponse MakeWindcaveReceiptRequest(global::OPS.WindcaveReceiptRequest request, grpc::CallOptions options) {
        return CallInvoker.BlockingUnaryCall(__Method_MakeWindcaveReceiptRequest, null, options, request);
      }
      /// <summary>
      /// Async receipt call; forwards to the CallOptions overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.WindcaveReceiptResponse> MakeWindcaveReceiptRequestAsync(global::OPS.WindcaveReceiptRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return MakeWindcaveReceiptRequestAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts the async receipt call and returns its handle without waiting.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::OPS.WindcaveReceiptResponse> MakeWindcaveReceiptRequestAsync(global::OPS.WindcaveReceiptRequest request, grpc::CallOptions options) {
        return CallInvoker.AsyncUnaryCall(__Method_MakeWindcaveReceiptRequest, null, options, request);
      }
      /// <summary>
      /// Called by ClientBase when it derives a client copy with altered configuration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override GlobalPaymentSolutionClient NewInstance(grpc::ClientBase.ClientBaseConfiguration configuration) {
        return new GlobalPaymentSolutionClient(configuration);
      }
    }
  }
}
#endregion
