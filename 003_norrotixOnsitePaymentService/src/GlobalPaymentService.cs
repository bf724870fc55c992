/*
 * Serves the OPS gRPC RPCs by handing each one either to a gateway object built just for that call
 * or to the GPS web API over HTTP. Each gateway helper returns null unless
 * paymentCommonConfig:Gateway names it, so a chain of ?? lets the configured gateway answer and
 * falls to the base class when none matches. Every GPS call goes through Send, which fetches a
 * bearer token and posts JSON, and then through Reply, which builds the OPS answer by copying
 * reply fields by name with Copy and setting the status properties. Two-step stored-value flows
 * run through Chain, which sends the second request only after the first succeeds and builds that
 * request from the first reply. No state is kept between calls, and every setting is read from
 * Program.Configuration at the moment it is used.
 */
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using Adyen;
using Adyen.Security;
using Adyen.Service;
using Grpc.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using norrotix.OnsitePaymentCommon;
using norrotix.OnsitePaymentCommon.Models;
using norrotix.OnsitePaymentService.Services;
using OPS;
using Valrirex.Library;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// The OPS gRPC service. Card RPCs go to the gateway named by paymentCommonConfig:Gateway
    /// ("3CxPayment", "triPOS", "FreedomPay", "Adyen" or "Windcave"; an RPC the gateway has no call
    /// for, or any other gateway, answers as the base class does). Sales and refunds
    /// that carry a GPS request, voids of a GPS payment reference and the stored-value RPCs go to
    /// the GPS web API of the globalPaymentService and globalPaymentServiceSVC settings.
    /// </summary>
    public class GlobalPaymentService : GlobalPaymentSolution.GlobalPaymentSolutionBase, IGlobalPaymentService
    {
        private const string Gps = "globalPaymentService";
        private const string Svc = "globalPaymentServiceSVC";
        /// <summary>
        /// Read from configuration on each use and compared exactly, case included; a missing
        /// setting gives null, which matches no gateway, so every card RPC then answers as the base
        /// class.
        /// </summary>
        private static string Gateway => Program.Configuration["paymentCommonConfig:Gateway"];
        /// <summary>
        /// Goes into the pre-check, register, reload, activate, pre-auth, balance, cancel and void
        /// bodies; the capture and reversal bodies carry none.
        /// </summary>
        private static string MerchantId => Program.Configuration[Svc + ":merchantId"];

        public override Task<AuthorizationResponse> MakeSaleRequest(SaleRequest request, ServerCallContext context)
        {
            // A GPS subsequent-payment request goes to GPS whatever paymentCommonConfig:Gateway
            // says, ahead of every gateway.
            if (request.GpsSubsequentPaymentRequest != null)
            {
                return Task.FromResult(SubsequentPayment(request.GpsSubsequentPaymentRequest));
            }
            // Windcave has no ?? helper, so it is tested before the chain, and WindcaveBase hands
            // back its own Task. Among the card RPCs only the sale reaches Windcave: with that
            // gateway, refunds, voids and the rest answer as the base class.
            if (Gateway == "Windcave")
            {
                return new WindcaveBase().MakeSaleRequest(request);
            }
            // The first non-null helper answers, and since the four gateway names differ, at most
            // one matches. Its call runs synchronously before Task.FromResult wraps the result, so
            // an exception from the gateway escapes this method directly rather than as a faulted
            // Task.
            return ThreeCX(gateway => gateway.MakeSaleRequest(request)) ?? TriPos(gateway => gateway.MakeSaleRequest(request)) ?? FreedomPay(gateway => gateway.MakeSaleRequest(request))
                ?? Adyen(gateway => gateway.MakeSaleRequest(request)) ?? base.MakeSaleRequest(request, context);
        }

        /// <summary>
        /// A refund that carries a GPS refund request goes to GPS whatever the gateway; otherwise
        /// Windcave, like any unlisted gateway, ends in the base answer.
        /// </summary>
        public override Task<RefundResponse> MakeRefundRequest(RefundRequest request, ServerCallContext context) =>
            request.GpRefundPaymentRequest != null ? Task.FromResult(GpsRefund(request.GpRefundPaymentRequest)) : ThreeCX(gateway => gateway.MakeRefundRequest(request)) ?? TriPos(gateway => gateway.MakeRefundRequest(request))
                ?? FreedomPay(gateway => gateway.MakeRefundRequest(request)) ?? Adyen(gateway => gateway.MakeRefundRequest(request)) ?? base.MakeRefundRequest(request, context);

        /// <summary>
        /// An empty PaymentReference, the protobuf default, means a gateway void, and any non-empty
        /// reference is voided on GPS. Only triPOS and FreedomPay handle gateway voids, so with 3CX
        /// or Adyen configured this answers as the base class.
        /// </summary>
        public override Task<VoidResponse> MakeVoidRequest(VoidRequest request, ServerCallContext context) =>
            request.PaymentReference != "" ? Task.FromResult(GpsVoid(request)) : TriPos(gateway => gateway.MakeVoidRequest(request)) ?? FreedomPay(gateway => gateway.MakeVoidRequest(request)) ?? base.MakeVoidRequest(request, context);

        public override Task<ReversalResponse> MakeReversalRequest(ReversalRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeReversalRequest(request)) ?? TriPos(gateway => gateway.MakeReversalRequest(request)) ?? FreedomPay(gateway => gateway.MakeReversalRequest(request))
                ?? Adyen(gateway => gateway.MakeReversalRequest(request)) ?? base.MakeReversalRequest(request, context);

        /// <summary>
        /// Adyen has no authorization call here, so with Adyen configured this answers as the base
        /// class.
        /// </summary>
        public override Task<AuthorizationResponse> MakeAuthorizationRequest(AuthorizationRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeAuthorizationRequest(request)) ?? TriPos(gateway => gateway.MakeAuthorizationRequest(request)) ?? FreedomPay(gateway => gateway.MakeAuthorizationRequest(request))
                ?? base.MakeAuthorizationRequest(request, context);

        public override Task<AuthorizationResponse> MakeTransactionInquiry(TransactionRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeTransactionInquiry(request)) ?? TriPos(gateway => gateway.MakeTransactionInquiry(request)) ?? FreedomPay(gateway => gateway.MakeTransactionInquiry(request))
                ?? Adyen(gateway => gateway.MakeTransactionInquiry(request)) ?? base.MakeTransactionInquiry(request, context);

        public override Task<TokenResponse> MakeTokenRequest(TokenRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeTokenRequest(request)) ?? TriPos(gateway => gateway.MakeTokenRequest(request)) ?? FreedomPay(gateway => gateway.MakeTokenRequest(request)) ?? base.MakeTokenRequest(request, context);

        public override Task<TokenResponse> MakeTokenDeleteRequest(TokenDeleteRequest request, ServerCallContext context) =>
            TriPos(gateway => gateway.MakeTokenDeleteRequest(request)) ?? FreedomPay(gateway => gateway.MakeTokenDeleteRequest(request)) ?? base.MakeTokenDeleteRequest(request, context);

        public override Task<StoredTransactionsResponse> MakeDeleteStoredTransactionRequest(DeleteStoredTransaction request, ServerCallContext context) =>
            TriPos(gateway => gateway.MakeDeleteStoredTransactionRequest(request)) ?? base.MakeDeleteStoredTransactionRequest(request, context);

        /// <summary>
        /// The gateways' ping takes no argument, so the request's contents are never passed on.
        /// </summary>
        public override Task<PingResponse> MakePingRequest(PingRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakePingRequest()) ?? FreedomPay(gateway => gateway.MakePingRequest()) ?? base.MakePingRequest(request, context);

        public override Task<AbortResponse> MakeAbortRequest(AbortRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeAbortRequest(request)) ?? FreedomPay(gateway => gateway.MakeAbortRequest(request)) ?? base.MakeAbortRequest(request, context);

        public override Task<CardReadResponse> MakeCardReadRequest(CardReadRequest request, ServerCallContext context) =>
            ThreeCX(gateway => gateway.MakeCardReadRequest(request)) ?? FreedomPay(gateway => gateway.MakeCardReadRequest(request)) ?? base.MakeCardReadRequest(request, context);

        public override Task<PATOpenCheckResponse> MakePATOpenCheckRequest(PATOpenCheckRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATOpenCheckRequest(request)) ?? base.MakePATOpenCheckRequest(request, context);

        public override Task<PATCloseCheckResponse> MakePATCloseCheckRequest(PATCloseCheckRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATCloseCheckRequest(request)) ?? base.MakePATCloseCheckRequest(request, context);

        public override Task<PATAddPaymentResponse> MakePATAddPaymentRequest(PATAddPaymentRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATAddPaymentRequest(request)) ?? base.MakePATAddPaymentRequest(request, context);

        public override Task<PATGetEscrowedPaymentsResponse> MakePATGetEscrowedPaymentsRequest(PATGetEscrowedPaymentsRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATGetEscrowedPaymentsRequest(request)) ?? base.MakePATGetEscrowedPaymentsRequest(request, context);

        public override Task<PATAcknowledgeEscrowedPaymentsResponse> MakePATAcknowledgeEscrowedPaymentsRequest(PATAcknowledgeEscrowedPaymentsRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATAcknowledgeEscrowedPaymentsRequest(request)) ?? base.MakePATAcknowledgeEscrowedPaymentsRequest(request, context);

        /// <summary>
        /// The get-payments RPC is served by FreedomPayBase's
        /// MakePATGetAndAcknowledgePaymentsRequest, not by the call behind
        /// MakePATGetEscrowedPaymentsRequest.
        /// </summary>
        public override Task<PATGetPaymentsResponse> MakePATGetPaymentsRequest(PATGetPaymentsRequest request, ServerCallContext context) =>
            FreedomPay(gateway => gateway.MakePATGetAndAcknowledgePaymentsRequest(request)) ?? base.MakePATGetPaymentsRequest(request, context);

        public override async Task<PinPadButtonResponse> MakePinPadButtonRequest(PinPadButtonRequest request, ServerCallContext context)
        {
            // Button and receipt requests are handled for Windcave only; with any other gateway
            // they answer as the base class.
            if (Gateway != "Windcave")
            {
                return await base.MakePinPadButtonRequest(request, context);
            }
            try
            {
                // A null reply counts as a failure: reply?.Success is then null, which is not 1,
                // and the error text is looked up for a null ReCo.
                ScrResponse reply = await new WindcaveBase().MakeButtonRequest(request);
                // A button is taken with Success 1; otherwise ReCo gives the reason.
                return new PinPadButtonResponse { HasFailed = reply?.Success != 1, ErrorMessage = reply?.Success == 1 ? "" : WindcaveBase.GetErrorMessageFromErrorCode(reply?.ReCo) };
            }
            catch (Exception ex)
            {
                // Failures are logged and returned with HasFailed set rather than thrown, so the
                // gRPC call itself still completes normally.
                Program.logger.Error("Windcave MakeButtonRequest failed - " + ex.Message);
                return new PinPadButtonResponse { HasFailed = true, ErrorMessage = ex.Message };
            }
        }

        public override async Task<WindcaveReceiptResponse> MakeWindcaveReceiptRequest(WindcaveReceiptRequest request, ServerCallContext context)
        {
            if (Gateway != "Windcave")
            {
                return await base.MakeWindcaveReceiptRequest(request, context);
            }
            try
            {
                ScrResponse reply = await new WindcaveBase().MakeReceiptRequest(request);
                // A reply without receipt text gives its reason in ReCo.
                bool failed = string.IsNullOrEmpty(reply?.Rcpt);
                // Any reply with receipt text counts as success, whatever its ReCo. When RcptW is
                // null, ReceiptWidth falls back to 0.
                return new WindcaveReceiptResponse { ReceiptText = reply?.Rcpt ?? "", ReceiptWidth = reply?.RcptW ?? 0, HasFailed = failed, ErrorMessage = failed ? WindcaveBase.GetErrorMessageFromErrorCode(reply?.ReCo) : "" };
            }
            catch (Exception ex)
            {
                Program.logger.Error("Windcave MakeReceiptRequest failed - " + ex.Message);
                return new WindcaveReceiptResponse { HasFailed = true, ErrorMessage = ex.Message };
            }
        }

        public override Task<GlobalPaymentStoreTransResponse> MakeGlobalPaymentStoreExternalTransaction(GlobalPaymentStoreTransRequest request, ServerCallContext context) =>
            Task.FromResult(MakeGlobalPaymentStoreExternalTransaction(request));

        /// <summary>
        /// This overload needs no ServerCallContext, so it can be called outside gRPC. It posts to
        /// the general GPS section, not the stored-value one.
        /// </summary>
        public GlobalPaymentStoreTransResponse MakeGlobalPaymentStoreExternalTransaction(GlobalPaymentStoreTransRequest request) =>
            Reply<GlobalPaymentStoreTransResponse>(Send<StoreExternalResponseClass>(Gps, HttpMethod.Post, "/external-payment-txn", Copy(request, new StoreExternalTransaction()), out string json, out string error), json, error);

        /// <summary>
        /// Register is a pre-check of type "register", followed by /svc-register with the
        /// pre-check's paymentReference only if the pre-check succeeds. If the pre-check fails, the
        /// answer is built from the pre-check's own reply.
        /// </summary>
        public override Task<RegisterSVCResponse> MakeCreateRegisterSVCRequest(PreCheckSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Chain<RegisterSVCResponse, SvcPrecheckResponseClass, SvcRegisterResponseClass>("/svc-precheck", PreCheck(request, "register"), "/svc-register",
                preCheck => new SvcRegisterRequestClass { merchant_id = MerchantId, amount = request.Amount, paymentReference = preCheck.paymentReference }));

        /// <summary>
        /// A reload sends what a register does: merchant, amount and the pre-check's reference.
        /// </summary>
        public override Task<ReloadSVCResponse> MakeSVCReloadRequest(PreCheckSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Chain<ReloadSVCResponse, SvcPrecheckResponseClass, SvcReloadResponseClass>("/svc-precheck", PreCheck(request, "reload"), "/svc-increment",
                preCheck => new SvcRegisterRequestClass { merchant_id = MerchantId, amount = request.Amount, paymentReference = preCheck.paymentReference }));

        /// <summary>
        /// Activate differs from register and reload in that its second body also sends
        /// request_type "activate".
        /// </summary>
        public override Task<ActivateSVCResponse> MakeActivateSVCRequest(PreCheckSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Chain<ActivateSVCResponse, SvcPrecheckResponseClass, SvcActivateResponseClass>("/svc-precheck", PreCheck(request, "activate"), "/svc-activate",
                preCheck => new SvcActivateRequestClass { merchant_id = MerchantId, amount = request.Amount, paymentReference = preCheck.paymentReference, request_type = "activate" }));

        /// <summary>
        /// Copy runs after the initializer, so any request field whose name matches merchant_id or
        /// request_type replaces the preset value.
        /// </summary>
        public override Task<PreAuthSVCResponse> MakeSVCPreAuthorizationRequest(PreAuthSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Single<PreAuthSVCResponse, SvcPreAuthResponseClass>("/svc-preauth", Copy(request, new SvcPreAuthRequestClass { merchant_id = MerchantId, request_type = "preauth" })));

        public override Task<CaptureSVCResponse> MakeSVCCaptureRequest(CaptureSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Single<CaptureSVCResponse, SvcCaptureResponseClass>("/svc-postauth", Copy(request, new SvcCaptureRequestClass())));

        /// <summary>
        /// A sale is a pre-authorization captured at once.
        /// </summary>
        public override Task<SaleSVCResponse> MakeSVCSaleRequest(SaleSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Chain<SaleSVCResponse, SvcPreAuthResponseClass, SvcCaptureResponseClass>("/svc-preauth", Copy(request, new SvcPreAuthRequestClass { merchant_id = MerchantId, request_type = "preauth" }), "/svc-postauth",
                preAuth => new SvcCaptureRequestClass { paymentReference = preAuth.paymentReference, orderId = request.OrderId, amount = request.Amount }));

        public override Task<BalanceInquirySVCResponse> MakeSVCBalanceInquiryRequest(BalanceInquirySVCRequest request, ServerCallContext context) =>
            Task.FromResult(Single<BalanceInquirySVCResponse, SvcBalanceInquiryResponseClass>("/svc-getbalance", Copy(request, new SvcBalanceInquiryRequestClass { merchant_id = MerchantId })));

        public override Task<CancelSVCResponse> MakeCancelSVCRequest(CancelSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Single<CancelSVCResponse, SvcCancelResponseClass>("/svc-credit", Copy(request, new SvcCancelRequestClass { merchant_id = MerchantId })));

        /// <summary>
        /// Voids the card and pays out the balance the void reports.
        /// </summary>
        public override Task<VoidSVCResponse> MakeSVCCashBackRequest(BalanceInquirySVCRequest request, ServerCallContext context)
        {
            // card_status "VOID" is set before Copy, so a request field with a matching name would
            // replace it.
            VoidSVCResponse response = Single<VoidSVCResponse, SvcVoidResponseClass>("/svc-void", Copy(request, new SvcVoidRequestClass { merchant_id = MerchantId, card_status = "VOID" }));
            // Copied even when HasFailed is set. Balance then holds whatever the failed reply
            // carried, or its default when no reply was read.
            response.CashOutAmount = response.Balance;
            return Task.FromResult(response);
        }

        public override Task<ReversalSVCResponse> MakeSVCReversalRequest(ReversalSVCRequest request, ServerCallContext context) =>
            Task.FromResult(Single<ReversalSVCResponse, SvcReversalResponseClass>("/svc-reversal", Copy(request, new SvcReversalRequestClass())));

        /// <summary>
        /// Runs a call on the 3CX gateway, or gives null when another gateway is configured.
        /// </summary>
        private static Task<T> ThreeCX<T>(Func<ThreeCXBase, T> call) => Gateway == "3CxPayment" ? Task.FromResult(call(new ThreeCXBase())) : null;

        /// <summary>
        /// Runs a call on the triPOS gateway (TriPos section), or gives null when another gateway is configured.
        /// </summary>
        private static Task<T> TriPos<T>(Func<TriPosBase, T> call) => Gateway == "triPOS"
            ? Task.FromResult(call(new TriPosBase(Program.Configuration["TriPos:Address"], Program.Configuration["TriPos:Port"], Program.Configuration["TriPos:ConfigFile"], Program.Configuration["TriPos:ApplicationId"]))) : null;

        /// <summary>
        /// Runs a call on the FreedomPay gateway (FreedomPay section), or gives null when another gateway is configured.
        /// </summary>
        private static Task<T> FreedomPay<T>(Func<FreedomPayBase, T> call) => Gateway == "FreedomPay"
            ? Task.FromResult(call(new FreedomPayBase(Program.Configuration["FreedomPay:Address"], Program.Configuration["FreedomPay:Port"], Program.Configuration["FreedomPay:ConfigFile"], ""))) : null;

        /// <summary>
        /// Runs a call on the Adyen terminal at Adyen:URL with the Adyen section's key, or gives null
        /// when another gateway is configured.
        /// </summary>
        private static Task<T> Adyen<T>(Func<AdyenBase, T> call)
        {
            if (Gateway != "Adyen")
            {
                return null;
            }
            // AdyenConfig is built anew on each call, so the terminal URL and the key details are
            // read again for every request; its field names are used as written.
            var config = new AdyenConfig();
            var key = new EncryptionCredentialDetails { KeyIdentifier = config.encyptionKeyIdentifier, Password = config.encyptionKeyPassphrase, KeyVersion = config.encyptionKeyVersion, AdyenCryptoVersion = 1 };
            // Each call gets a new Client pointed at the terminal's local API endpoint, carrying
            // the key details used to encrypt local terminal messages.
            return Task.FromResult(call(new AdyenBase(new PosPaymentLocalApi(new Client(new Config { LocalTerminalApiEndpoint = config.url })), key, config)));
        }

        /// <summary>
        /// A card-not-present payment on GPS against an earlier payment's reference.
        /// </summary>
        private static AuthorizationResponse SubsequentPayment(GlobalPaymentSubsequentPaymentRequest request)
        {
            SubsequentPaymentRequestClass body = Copy(request, new SubsequentPaymentRequestClass());
            // The request's cart items are not CartItemClass, so Copy cannot match their type;
            // each item is copied on its own into the array instead.
            body.cartItems = request.CartItems.Select(item => Copy(item, new CartItemClass())).ToArray();
            // A failed call returns null, so an empty reply object is used instead, and every
            // field below then falls back to "" or its default.
            SubsequentPaymentResponseClass reply = Send<SubsequentPaymentResponseClass>(Gps, HttpMethod.Post, "/subsequent-payment", body, out string json, out string error) ?? new SubsequentPaymentResponseClass();
            // Approval follows only from error being null. ApprovedAmount and TotalAmount both
            // take the reply's amount, and the GPS reference and auth id go back in
            // GpsTransResponse.
            return new AuthorizationResponse
            {
                IsApproved = error == null,
                HasErrors = error != null,
                Errors = error ?? "",
                ApprovalNumber = reply.approval_code ?? "",
                ApprovedAmount = reply.amount,
                TotalAmount = reply.amount,
                AccountNumber = reply.masked_pan ?? "",
                RawResponse = json,
                GpsTransResponse = new GlobalPaymentStoreTransResponse { PaymentReference = reply.paymentReference ?? "", AuthId = reply.auth_id, HasFailed = error != null, ErrorMessage = error ?? "" }
            };
        }

        private static RefundResponse GpsRefund(GlobalPaymentRefundPaymentRequest request)
        {
            // Goes to the general GPS section, not the stored-value one, with the payment
            // reference in the path. IsApproved is the inverse of HasFailed, and TransactionId is
            // the refund reference GPS returns.
            GlobalPaymentRefundPaymentResponse reply = Single<GlobalPaymentRefundPaymentResponse, RefundPaymentResponseClass>("/credit/payment-ref/" + request.PaymentReference, Copy(request, new RefundPaymentClass()), Gps);
            return new RefundResponse { GpRefundResponse = reply, IsApproved = !reply.HasFailed, TransactionId = reply.RefundReference, RawResponse = reply.RawResponse };
        }

        private static VoidResponse GpsVoid(VoidRequest request)
        {
            // A PATCH whose body is an empty JSON object, "{}"; the payment reference in the path
            // is all the call carries.
            GlobalPaymentVoidPaymentResponse reply = Single<GlobalPaymentVoidPaymentResponse, VoidPaymentResponseClass>("/reversal/payment-ref/" + request.PaymentReference, new { }, Gps, HttpMethod.Patch);
            return new VoidResponse { GpvpResponse = reply, IsApproved = !reply.HasFailed, RawResponse = reply.RawResponse };
        }

        /// <summary>
        /// The same pre-check body serves register, reload and activate, and only check_type tells
        /// them apart.
        /// </summary>
        private static SvcPrecheckRequestClass PreCheck(PreCheckSVCRequest request, string checkType) =>
            new SvcPrecheckRequestClass { merchant_id = MerchantId, check_type = checkType, amount = request.Amount, card_number = request.CardNumber, pin = request.Pin };

        /// <summary>
        /// Defaults to the stored-value section and POST; GpsRefund and GpsVoid override the
        /// section, and GpsVoid also overrides the method.
        /// </summary>
        private static T Single<T, TReply>(string path, object body, string section = Svc, HttpMethod method = null) where T : new() =>
            Reply<T>(Send<TReply>(section, method ?? HttpMethod.Post, path, body, out string json, out string error), json, error);

        /// <summary>
        /// Sends a stored-value request and, when it succeeds, the request built from its reply;
        /// the last reply answers.
        /// </summary>
        private static T Chain<T, TFirst, TNext>(string firstPath, object firstBody, string nextPath, Func<TFirst, object> nextBody) where T : new()
        {
            // Kept as object so that, if the first step fails, Reply builds the answer from the
            // first reply; on success the second reply replaces it.
            object reply = Send<TFirst>(Svc, HttpMethod.Post, firstPath, firstBody, out string json, out string error);
            if (error == null)
            {
                // json and error are overwritten, so RawResponse and ErrorMessage describe the
                // second step only. If that step fails, Send returns default, and the answer
                // carries no reply fields.
                reply = Send<TNext>(Svc, HttpMethod.Post, nextPath, nextBody((TFirst)reply), out json, out error);
            }
            return Reply<T>(reply, json, error);
        }

        /// <summary>
        /// Sends body as JSON to the GPS web API of the settings section, with a bearer token from
        /// its token server (client credentials), and reads the reply. error stays null unless the
        /// call fails or the reply's status is other than "OK".
        /// </summary>
        private static TReply Send<TReply>(string section, HttpMethod method, string path, object body, out string json, out string error)
        {
            // Both are set before anything can throw. An exception before the reply is read leaves
            // json as "", while one thrown while parsing keeps the raw body in json.
            json = "";
            error = null;
            try
            {
                IConfigurationSection settings = Program.Configuration.GetSection(section);
                // A missing clientSecret becomes "", so the prefix test below cannot throw.
                string secret = settings["clientSecret"] ?? "";
                // The client (001) saves the secret encrypted, marked "*~*".
                if (secret.StartsWith("*~*"))
                {
                    // The three marker characters are cut off before decrypting with the shared
                    // key from Constants; a secret without the marker is used as written.
                    secret = Encryption.DecryptData(secret.Substring(3), Constants.VALRIREX_ENC_KEY);
                }
                // A new HttpClient is made on each call, so no token or header is shared between
                // requests, and each call fetches its own token first.
                using var client = new HttpClient();
                var credentials = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "client_credentials", ["client_id"] = settings["clientId"], ["client_secret"] = secret });
                using HttpResponseMessage token = client.Send(new HttpRequestMessage(HttpMethod.Post, settings["tokenBaseUrl"] + "/oauth2/token") { Content = credentials });
                // The token reply must parse as a JSON object; if it doesn't, the parse throws and
                // the call ends in the catch with that message.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)JObject.Parse(Read(token))["access_token"]);
                client.DefaultRequestHeaders.Add("com-norrotixpassport-client", settings["norrotixPassportClient"]);
                using HttpResponseMessage response = client.Send(new HttpRequestMessage(method, settings["baseUrl"] + path) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") });
                json = Read(response);
                // Only the method, the path and the status code are logged, not the request or
                // reply bodies.
                Program.logger.Information("GPS {0} {1}: {2}", method, path, (int)response.StatusCode);
                // DateParseHandling.None keeps date-like strings as strings, so ToObject copies
                // them into string fields unchanged rather than reformatted.
                JObject reply = JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
                string status = (string)reply["status"];
                // Either an HTTP error or a status other than "OK" is a failure, while a 2xx reply
                // with no status field counts as success. Example: a 200 reply with status
                // "FAILED", error_code "E1" and error_msg "Bad card" gives error "E1: Bad card".
                if (!response.IsSuccessStatusCode || (status != null && status != "OK"))
                {
                    error = $"{reply["error_code"]}: {reply["error_msg"]}";
                }
                // The reply is converted even on failure, so the fields GPS sends along with an
                // error still reach the OPS answer through Reply.
                return reply.ToObject<TReply>();
            }
            catch (Exception ex)
            {
                Program.logger.Error("GPS {0} failed - {1}", path, ex.Message);
                error = ex.Message;
                // default is null for the reply classes, and Reply treats null as a reply with no
                // fields.
                return default;
            }
        }

        private static string Read(HttpResponseMessage response) => new StreamReader(response.Content.ReadAsStream()).ReadToEnd();

        /// <summary>
        /// The OPS answer to a GPS reply: the reply's fields copied by name, with HasFailed,
        /// ErrorMessage and RawResponse telling how the call went.
        /// </summary>
        private static T Reply<T>(object gpsReply, string json, string error) where T : new()
        {
            // A null reply is replaced by a bare object, which has no public members, so only the
            // status properties below get set.
            T response = Copy(gpsReply ?? new object(), new T());
            // HasFailed is set without a null check, so every T passed here must have that
            // property; ErrorMessage and RawResponse are set only when T has them.
            typeof(T).GetProperty("HasFailed").SetValue(response, error != null);
            typeof(T).GetProperty("ErrorMessage")?.SetValue(response, error ?? "");
            typeof(T).GetProperty("RawResponse")?.SetValue(response, json);
            return response;
        }

        /// <summary>
        /// Copies each public field or property of from to the field or property of to whose name
        /// is the same but for case and underscores (provider_id to ProviderId) and whose type is
        /// the same. Null values are left out, as protobuf strings take no null.
        /// </summary>
        private static T Copy<T>(object from, T to)
        {
            // Drops underscores and lower-cases, so provider_id, ProviderId and PROVIDERID all
            // give "providerid".
            static string Key(MemberInfo member) => member.Name.Replace("_", "").ToLowerInvariant();
            // Only fields and writable properties are targets, so get-only properties such as
            // protobuf repeated fields are never filled. Two targets with the same key would make
            // ToDictionary throw.
            Dictionary<string, MemberInfo> targets = typeof(T).GetMembers(BindingFlags.Public | BindingFlags.Instance).Where(member => member is FieldInfo || member is PropertyInfo { CanWrite: true }).ToDictionary(Key);
            foreach (MemberInfo source in from.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers are skipped, and members that are neither fields nor properties, such
                // as methods, give null and are passed over.
                object value = source is FieldInfo field ? field.GetValue(from) : source is PropertyInfo property && property.GetIndexParameters().Length == 0 ? property.GetValue(from) : null;
                if (value != null && targets.TryGetValue(Key(source), out MemberInfo target))
                {
                    // The value's runtime type must equal the target's declared type exactly. An
                    // int is not put into a long or int? member, and a derived type is not put
                    // into a base-type member.
                    if (target is FieldInfo targetField && targetField.FieldType == value.GetType())
                    {
                        targetField.SetValue(to, value);
                    }
                    else if (target is PropertyInfo targetProperty && targetProperty.PropertyType == value.GetType())
                    {
                        targetProperty.SetValue(to, value);
                    }
                }
            }
            // Members with no match, or whose types differ, keep the value they already had in to.
            return to;
        }
    }
}
