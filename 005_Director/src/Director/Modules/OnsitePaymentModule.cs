/*
 * Serves the authenticated /ops HTTP routes that a browser front end uses to run card
 * transactions, watch the pin pad and the payment Windows service, read logs, and edit the payment
 * service configuration. Each time the module is built, it reads the V1 appSettings.json (unless
 * OpsVersion is V2) into locals for port, gateway, pin-pad address, pad id and merchant id, and
 * every route lambda captures those locals. Transaction routes bind the request JSON, patch
 * gateway-specific fields and pass it to IOnsitePaymentService. Configuration routes either read
 * and write the V1 file through MigrationHelper or call the V2 service through OpsV2ConfigService.
 * The OpsVersion app setting picks the V1 or V2 path here and again inside many routes. Status
 * routes log only transitions, using flags kept in DirectorConfig and a static field.
 */
using log4net.Core;
using Nancy;
using Nancy.ModelBinding;
using Nancy.ModelBinding.DefaultBodyDeserializers;
using Nancy.Security;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace Director.Modules
{
    /// <summary>
    /// All routes are registered inside the constructor under the "/ops" base path. Locals declared
    /// there are closed over by the route lambdas, so every route of one instance sees the same
    /// configuration values, the same ErrorString and the same MainForm reference. Anything that
    /// must outlive one instance is kept in DirectorConfig or in a static field.
    /// </summary>
    public class OnsitePaymentModule : NancyModule
    {
        // Tracks which OPS version was last notified in the Director log,
        // so we only log when the detected version changes.
        private static string _lastDetectedVersion;
        // Request models
        #region
        public class ArrayOfItem
        {
            /// <summary>
            /// Line-item shape accepted in the sale JSON through ObneVioSaleRequest.arrayOfItem.
            /// Its properties are filled only by model binding, by matching JSON keys to these
            /// property names.
            /// </summary>
            public int id { get; set; }
            public string productCode { get; set; }
            public string productName { get; set; }
            public string productDescription { get; set; }
            public double unitPrice { get; set; }
            public int quantity { get; set; }
            public string taxIncludedFlag { get; set; }
            public double taxAmount { get; set; }
            public double totalAmount { get; set; }
        }
        /// <summary>
        /// Cart line as the front end sends it inside gpsSubsequentPaymentRequest.cartItems. The
        /// sale route copies each instance, field by field, into a new OPS.CartItem; productSKU
        /// goes to ProductSKU and productCode to ProductCode.
        /// </summary>
        public class JsonCartItem
        {
            public string productSKU { get; set; }
            public string productName { get; set; }
            public int quantity { get; set; }
            public double unitPrice { get; set; }
            public string productDescription { get; set; }
            public double taxAmount { get; set; }
            public bool taxIncluded { get; set; }
            public string productCode { get; set; }
        }
        /// <summary>
        /// Nested object of the sale JSON. The sale route reads only payment_index and cartItems
        /// from it; customer and merchant ids on the OPS side are filled from other sources.
        /// </summary>
        public class GpsSubsequentPaymentRequest
        {
            public double authTotal { get; set; }
            public int customerId { get; set; }
            /// <summary>
            /// Copied into the OPS request's PaymentIndex whenever this nested object is present in
            /// the bound body, because the null-conditional read yields null only when the whole
            /// object is missing.
            /// </summary>
            public int payment_index { get; set; }
            public string paymentReference { get; set; }
            public string recurringType { get; set; }
            public List<JsonCartItem> cartItems { get; set; }
        }
        /// <summary>
        /// The sale route binds the same request body twice: once into this type and once into
        /// OPS.SaleRequest. Of this copy, only gpsSubsequentPaymentRequest is read, to get the cart
        /// items and payment index in this JSON shape.
        /// </summary>
        public class ObneVioSaleRequest
        {
            public int pinPadId { get; set; }
            public double transactionAmount { get; set; }
            public string cardHolderPresentCode { get; set; }
            public string operatorName { get; set; }
            public double convenienceFeeAmount { get; set; }
            public bool displayTransactionAmount { get; set; }
            public bool invokeManualEntry { get; set; }
            public int referenceNumber { get; set; }
            public double requestedCashbackAmount { get; set; }
            public double salesTaxAmount { get; set; }
            public string shiftId { get; set; }
            public int ticketNumber { get; set; }
            public double tipAmount { get; set; }
            public Boolean allowDebit { get; set; }
            public Boolean allowPartialApprovals { get; set; }
            public Boolean checkForDuplicateTransactions { get; set; }
            public Boolean confirmOriginalAmount { get; set; }
            public Boolean isGiftSupported { get; set; }
            public Boolean isManualEntryAllowed { get; set; }
            public string marketCode { get; set; }
            public string promptForSignature { get; set; }
            public double thresholdAmount { get; set; }
            public string action { get; set; }
            public string requestIdToForward { get; set; }
            public string paymentAccountId { get; set; }
            public int submissionType { get; set; }
            public string networkTransactionID { get; set; }
            public int cVVPresenceCode { get; set; }
            public int cardPresentCode { get; set; }
            public int cardInputCode { get; set; }
            public int terminalCapabilityCode { get; set; }
            public int terminalEnvironmentCode { get; set; }
            public int motoECICode { get; set; }
            public int terminalType { get; set; }
            public int customerId { get; set; }
            public GpsSubsequentPaymentRequest gpsSubsequentPaymentRequest { get; set; }
            public double floorLimit { get; set; }
            public bool initializeOffline { get; set; }
            public bool useAVS { get; set; }
            public string zipCode { get; set; }
            public string billingStreetOne { get; set; }
            public string billingStreetTwo { get; set; }
            public string billingState { get; set; }
            public string billingCity { get; set; }
            public string billingFirstName { get; set; }
            public string billingLastName { get; set; }
            public string salesNumber { get; set; }
            public List<ArrayOfItem> arrayOfItem { get; set; }
            public string paymentReference { get; set; }
        }
        /// <summary>
        /// Body of POST /ops/version. The route accepts only the exact, case-sensitive strings "V1"
        /// or "V2" and rejects anything else, including null or lower-case values.
        /// </summary>
        public class OpsVersionRequest
        {
            public string version { get; set; }
        }
        #endregion
        /// <summary>
        /// opsV2ConfigService may be null. In that case the V2 branches of /pinPadAvailable and
        /// /config answer with an error or fall back to V1 behaviour, and the roundtrip and test
        /// routes further down are not registered at all.
        /// </summary>
        public OnsitePaymentModule(DirectorConfig directorConfig, Services.IOnsitePaymentService opsService,
            Services.OpsV2ConfigService opsV2ConfigService = null) : base("/ops")
        {
            //Require authentication for all endpoints
            this.RequiresAuthentication();
            // Passed by ref into each IOnsitePaymentService call and echoed back as the response
            // message. Because it is one captured local, all routes of this instance share it. It
            // holds whatever the last service call wrote, and the code never clears it between
            // calls.
            string ErrorString     = "";

            // OPS version resolved at runtime from appSettings["OpsVersion"] = "V1" | "V2"
            var opsIp              = "127.0.0.1";
            // Fallback used when the V1 file is absent, when its Port is missing, or in V2 mode.
            // Every transaction call receives this string unchanged.
            string opsPort         = "0000";
            // Stays empty unless the V1 file supplies Gateway. With an empty value the gateway
            // switch takes its default branch, and the transaction routes skip the adyen field
            // remapping.
            string opsGateway      = "";
            string opsPinPadIp     = "";
            // Remains 0 unless the gateway section yields a numeric terminal id. The sale and
            // refund routes copy it to PinPadId and the reversal route copies it to LaneId.
            int pinPadId           = 0;
            int merchantId         = 0;

            // Properly Config flag - OPS service needs to be installed before
            bool opsIsProperlyConfigured = true;
            // Collects one tab-indented line per missing setting. It is logged only when the
            // configured flag changes to false, so repeated constructions with the same problems
            // write nothing new.
            string configProblems = string.Empty;
            // Captured once per module instance and null when no form named MainForm is open.
            // /pinPadAvailable (V1) and /readerStatus read isReaderDisconnected through this
            // reference. /restartOpsService uses it only through null-conditional calls.
            var form = (MainForm)Application.OpenForms["MainForm"];

            // True when the key exists and holds an object or a non-empty value;
            // otherwise the configuration is flagged as invalid.
            bool HasConfigValue(Newtonsoft.Json.Linq.JObject parent, string key)
            {
                try
                {
                    var token = parent[key];
                    if (token != null)
                    {
                        if (token.Type == Newtonsoft.Json.Linq.JTokenType.Object)
                        {
                            return true;
                        }
                        if (!string.IsNullOrEmpty(token.ToString()))
                        {
                            return true;
                        }
                        opsIsProperlyConfigured = false;
                        return false;
                    }
                    opsIsProperlyConfigured = false;
                    return false;
                }
                catch
                {
                    opsIsProperlyConfigured = false;
                    return false;
                }
            }

            // OPS config settings — only V1 appSettings.json is read here (PED address, gateway).
            // In V2 mode this file is not read and the fallback values above are used.
            if (!(ConfigurationManager.AppSettings["OpsVersion"] ?? "V1").Equals("V2", StringComparison.OrdinalIgnoreCase) &&
                File.Exists(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"))
            {
                // The whole file is read and parsed again on every construction. Values therefore
                // reflect the file as it is at that moment, including edits made through POST
                // /config?version=V1.
                var config = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"));

                // Common settings live under "paymentCommonConfig"
                if (HasConfigValue(config, "paymentCommonConfig"))
                {
                    var common = (Newtonsoft.Json.Linq.JObject)config["paymentCommonConfig"];
                    if (HasConfigValue(common, "Port"))
                    {
                        // Port is taken as a string and passed as-is to every
                        // IOnsitePaymentService call.
                        opsPort         = (string)config["paymentCommonConfig"]["Port"];
                    }
                    else
                    {
                        configProblems += "\tPort is not configured." + Environment.NewLine;
                    }

                    if (HasConfigValue(common, "Gateway"))
                    {
                        opsGateway      = (string)config["paymentCommonConfig"]["Gateway"];
                    }
                    else
                    {
                        configProblems += "\tGateway is not configured." + Environment.NewLine;
                    }
                }

                // Gateway-specific settings
                switch ((opsGateway ?? "").ToLower())
                {
                    case "3cxpayment":
                        // If the gateway section itself is missing, HasConfigValue marks the
                        // configuration invalid, but configProblems gets no line for it.
                        if (HasConfigValue(config, "3CxPayment"))
                        {
                            var tcx = (Newtonsoft.Json.Linq.JObject)config["3CxPayment"];
                            if (HasConfigValue(tcx, "TID"))
                            {
                                // TID is converted with a JToken int cast. For example, a TID of
                                // 12 makes pinPadId 12, which the sale and refund routes then copy
                                // into PinPadId.
                                pinPadId   = (int)config["3CxPayment"]["TID"];
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tTID is not configured." + Environment.NewLine;
                            }
                            if (HasConfigValue(tcx, "URL"))
                            {
                                // Only the literal ":1234" suffix is removed. For example,
                                // "pad01:1234" becomes "pad01", which is the host that
                                // /pinPadAvailable (V1) probes. A URL with any other port keeps
                                // its suffix.
                                opsPinPadIp = ((string)config["3CxPayment"]["URL"]).Replace(":1234", "");
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tURL is not configured." + Environment.NewLine;
                            }
                            if (HasConfigValue(tcx, "MerchantId"))
                            {
                                merchantId = (int)config["3CxPayment"]["MerchantId"];
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tMerchantId is not configured." + Environment.NewLine;
                            }
                        }
                        break;

                    case "adyen":
                        // The section key "adyen" is looked up exactly as written, while the case
                        // label matched the lower-cased gateway name.
                        if (HasConfigValue(config, "adyen"))
                        {
                            var adyen = (Newtonsoft.Json.Linq.JObject)config["adyen"];
                            if (HasConfigValue(adyen, "TerminalID"))
                            {
                                // Adyen TerminalID format is "{model}-{deviceId}"
                                // Extract the numeric device id as pinPadId
                                var rawTerminalId = ((object)config["adyen"]["TerminalID"]).ToString();
                                // The numeric part after the last dash becomes the pad id. For
                                // example, "model-12345" gives 12345. A value without a dash is
                                // parsed whole, so "777" gives 777. A trailing dash, as in
                                // "model-", makes the whole text the parse input, which fails and
                                // records TerminalID as not configured.
                                var lastDash = rawTerminalId.LastIndexOf('-');
                                if (int.TryParse(lastDash != -1 && lastDash < rawTerminalId.Length - 1 ? rawTerminalId.Substring(lastDash + 1) : rawTerminalId, out var adyenPad))
                                {
                                    pinPadId = adyenPad;
                                }
                                else
                                {
                                    opsIsProperlyConfigured = false;
                                    configProblems += "\tTerminalID is not configured." + Environment.NewLine;
                                }
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tTerminalID is not configured." + Environment.NewLine;
                            }
                            if (HasConfigValue(adyen, "Url"))
                            {
                                // Strip protocol and port/path suffix
                                opsPinPadIp = ((string)config["adyen"]["Url"])
                                    .Replace("https://", "")
                                    .Replace(":8443/nexo/", "");
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tURL is not configured." + Environment.NewLine;
                            }
                            if (HasConfigValue(adyen, "MerchantId"))
                            {
                                merchantId = (int)config["adyen"]["MerchantId"];
                            }
                            else
                            {
                                opsIsProperlyConfigured = false;
                                configProblems += "\tMerchantId is not configured." + Environment.NewLine;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            // Log config status only when it changes (valid ↔ invalid)
            if (opsIsProperlyConfigured != directorConfig.LastOpsConfiguredStatus)
            {
                directorConfig.LastOpsConfiguredStatus = opsIsProperlyConfigured;
                if (opsIsProperlyConfigured)
                {
                    Logger.Info("Onsite Payment Service is installed.");
                }
                else
                {
                    Logger.Info("Onsite Payment Service is not properly configured." + Environment.NewLine + configProblems);
                }
            }

            /**********
            **Sale
            **********/
            Post["/makeSaleRequest"] = parameters =>
            {
                // Sale flow: bind the body twice (front-end shape and OPS shape), move cart items
                // across, fill the pad id, token creation flag, customer and merchant ids, apply
                // the adyen field remapping, then call MakeSaleRequest. Any exception along the
                // way, including a binding failure, ends in the catch below.
                try
                {
                    // ModelBinding checking ObneVio SaleRequest
                    var obneViowSaleRequest = this.Bind<ObneVioSaleRequest>();

                    // ModelBinding checking OPS SaleRequest
                    var opsSaleRequest      = this.Bind<OPS.SaleRequest>();
                    // Reassigned to a fresh instance after each item is added. Every list entry is
                    // therefore a distinct object; without the reassignment every Add would store
                    // the same reference, and all entries would show the last item's values.
                    OPS.CartItem            opsCartItem;
                
                    // Map JSON Cart Items to OPS Cart Items
                    var opsCartItems = opsSaleRequest.GpsSubsequentPaymentRequest?.CartItems;
                    // Items are appended only when the OPS binding already produced a non-null
                    // cart list. If the OPS body has no GpsSubsequentPaymentRequest or no
                    // CartItems, the front-end cart items are not carried over.
                    if (opsCartItems != null)
                    {
                        opsCartItem = new OPS.CartItem();

                        // Each front-end cart item becomes one new OPS.CartItem appended to
                        // opsCartItems. Nothing already in the list is removed or deduplicated, so
                        // whatever the OPS binding placed there stays in front of the appended
                        // items.
                        obneViowSaleRequest.gpsSubsequentPaymentRequest?.cartItems.ForEach(obneViocartItem =>
                        {
                            opsCartItem.ProductCode         = obneViocartItem.productCode;
                            opsCartItem.ProductDescription  = obneViocartItem.productDescription;
                            opsCartItem.ProductSKU          = obneViocartItem.productSKU;
                            opsCartItem.ProductName         = obneViocartItem.productName;
                            opsCartItem.Quantity            = obneViocartItem.quantity;
                            opsCartItem.TaxAmount           = obneViocartItem.taxAmount;
                            opsCartItem.TaxIncluded         = obneViocartItem.taxIncluded;
                            opsCartItem.UnitPrice           = obneViocartItem.unitPrice;

                            opsCartItems.Add(opsCartItem);
                            opsCartItem                     = null;
                            opsCartItem                     = new OPS.CartItem();
                        });
                    }

                    // Set attributes, not coming from Vuejs, to have a valid OPS SaleRequest
                    opsSaleRequest.PinPadId                 = pinPadId;

                    // enable token creation by default
                    opsSaleRequest.EnableTokenCreation      = true;

                    // Customer id comes from the top-level CustomerId of the OPS request, and
                    // merchant id from the V1 gateway section (0 when not configured).
                    if(opsSaleRequest.GpsSubsequentPaymentRequest != null)
                    {
                        opsSaleRequest.GpsSubsequentPaymentRequest.CustomerId  = opsSaleRequest.CustomerId;
                        opsSaleRequest.GpsSubsequentPaymentRequest.MerchantId  = merchantId;
                    }

                    // Set params for TCx or Adyen
                    if (obneViowSaleRequest.gpsSubsequentPaymentRequest?.payment_index is not null)
                    {
                        // This writes through opsSaleRequest.GpsSubsequentPaymentRequest, which is
                        // not null-checked here. The value comes from the front-end copy, whose
                        // nested object was present.
                        opsSaleRequest.GpsSubsequentPaymentRequest.PaymentIndex = obneViowSaleRequest.gpsSubsequentPaymentRequest.payment_index;
                    }

                    // GPS Payments is filling the TicketNumber with aDailySalesNumber which needs to be
                    // filled in ShiftId for Adyen and then ReferenceNumber shoould be TicketNumber.
                    if ((opsGateway ?? "").ToLower() == "adyen")
                    {
                        // TicketNumber => ShiftId
                        opsSaleRequest.ShiftId = opsSaleRequest.TicketNumber;
                        
                        // ReferenceNumber => TicketNumber
                        opsSaleRequest.TicketNumber = opsSaleRequest.ReferenceNumber;
                    }

                    // Call OPS > SALE
                    var opsSaleResponse     = opsService.MakeSaleRequest(opsIp, opsPort, opsSaleRequest, ref ErrorString);

                    // isSuccessful is true whenever MakeSaleRequest returned without throwing,
                    // whatever the response says about approval. The caller must inspect
                    // opsSaleResponse for the outcome. The request as finally sent is echoed so
                    // the caller sees the injected pad id and remapped fields.
                    return new DirectorResponse
                    {
                        isSuccessful        = true,
                        message             = ErrorString,
                        data                = new { opsSaleRequest = opsSaleRequest, opsSaleResponse = opsSaleResponse,  MerchantId= merchantId, gateway= opsGateway ?? ""}
                    };
                }
                catch (Exception ex)
                {
                    // The error response still carries the gateway name so the front end can tell
                    // which gateway it was talking to.
                    return new DirectorResponse
                    {
                        isSuccessful    = false,
                        message         = ex.Message,
                        data            = new { gateway = opsGateway ?? "" }
                    };
                }
            };

            /**********
            **Refund
            **********/
            Post["/makeRefundRequest"] = parameters =>
            {
                // Refund flow: bind the OPS request, remap for adyen, set PinPadId, and call
                // MakeRefundRequest. For adyen, TicketNumber must be copied into ShiftId before
                // ReferenceNumber overwrites it. With ticket 42 and reference 7 the request leaves
                // with ShiftId 42 and TicketNumber 7; reversing the two assignments would leave
                // both fields holding 7.
                try
                {
                    // ModelBinding checking Refund JSON from Vuejs
                    OPS.RefundRequest opsRefundRequest      = this.Bind<OPS.RefundRequest>();

                    // Map attributes as needed by OPS when it comes from Adyen
                    if ((opsGateway ?? "").ToLower()        == "adyen")
                    {
                        // TicketNumber => ShiftId
                        opsRefundRequest.ShiftId            = opsRefundRequest.TicketNumber;
                        
                        // ReferenceNumber => TicketNumber
                        opsRefundRequest.TicketNumber       = opsRefundRequest.ReferenceNumber;
                    }

                    // Set attributes, not coming from Vuejs, to have a valid OPS RefundRequest
                    opsRefundRequest.PinPadId               = pinPadId;

                    // Call OPS  > REFUND
                    var opsRefundResponse = opsService.MakeRefundRequest(opsIp, opsPort, opsRefundRequest, ref ErrorString);

                    // As with sale, success means only that the service call returned. The echoed
                    // request shows the remapped values and the injected PinPadId.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = ErrorString,
                        data = new { opsRefundRequest = opsRefundRequest, opsRefundResponse= opsRefundResponse,  MerchantId= merchantId, gateway= (opsGateway ?? "") }
                    };

                }
                catch (Exception ex)
                {
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message = ex.Message,
                        data = new { gateway = opsGateway ?? "" }
                    };
                }
            };

            /************
            **Reversal
            ************/
            Post["/makeReversalRequest"] = parameters =>
            {
                // Reversal flow with the same adyen remapping as refund. Here the configured pad
                // id is written to LaneId rather than PinPadId. The result is returned together
                // with the request as sent.
                try
                {
                    // ModelBinding checking Reversal JSON from Vuejs 
                    OPS.ReversalRequest opsReversalRequest      = this.Bind<OPS.ReversalRequest>();

                    // Map attributes as needed by OPS when it comes from Adyen
                    if ((opsGateway ?? "").ToLower() == "adyen")
                    {
                        // TicketNumber => ShiftId
                        opsReversalRequest.ShiftId              = opsReversalRequest.TicketNumber;

                        // ReferenceNumber => TicketNumber
                        opsReversalRequest.TicketNumber         = opsReversalRequest.ReferenceNumber;
                    }

                    // Set attributes, not coming from Vuejs, to have a valid OPS ReversalRequest
                    opsReversalRequest.LaneId                   = pinPadId;

                    // Call OPS  > REVERSAL
                    var opsReversalResponse                     = opsService.MakeReversalRequest(opsIp, opsPort, opsReversalRequest, ref ErrorString);

                    // isSuccessful reflects only the absence of an exception. The reversal outcome
                    // is inside opsReversalResponse.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = ErrorString,
                        data = new { opsReversalRequest = opsReversalRequest, opsReversalResponse = opsReversalResponse,  MerchantId= merchantId, gateway= (opsGateway ?? "") }
                    };

                }
                catch (Exception ex)
                {
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message = ex.Message,
                        data = new { gateway = opsGateway ?? "" }
                    };
                }
            };

            /**********
            **Auth
            **********/
            Post["/makeAuthorizationRequest"] = parameters =>
            {
                // Authorization flow: bind, apply the adyen ShiftId/TicketNumber remapping, then
                // call MakeAuthorizationRequest. Unlike the other transaction routes, no pad or
                // lane id is injected, so the request goes out with whatever the body carried.
                try
                {
                    // ModelBinding checking Authorization JSON from Vuejs 
                    OPS.AuthorizationRequest opsAuthRequest     = this.Bind<OPS.AuthorizationRequest>();

                    // Map attributes as needed by OPS when it comes from Adyen
                    if ((opsGateway ?? "").ToLower() == "adyen")
                    {
                        // TicketNumber => ShiftId
                        opsAuthRequest.ShiftId                  = opsAuthRequest.TicketNumber;

                        // ReferenceNumber => TicketNumber
                        opsAuthRequest.TicketNumber             = opsAuthRequest.ReferenceNumber;
                    }

                    // Call OPS  > AUTH
                    var opsAuthResponse                         = opsService.MakeAuthorizationRequest(opsIp, opsPort, opsAuthRequest, ref ErrorString);
                    
                    // Only the response, merchant id and gateway are returned. The request object
                    // is not echoed for authorizations.
                    return new DirectorResponse
                    {
                        isSuccessful                            = true,
                        message                                 = ErrorString,
                        data                                    = new { opsAuthResponse = opsAuthResponse, merchantId = merchantId, gateway = (opsGateway ?? "") }
                    };

                }
                catch (Exception ex)
                {
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message = ex.Message,
                        data = new { gateway = opsGateway ?? "" }
                    };
                }
            };

            /**********
            **Inquiry
            **********/
            Post["/makeTransactionInquiry"] = parameters =>
            {
                // Inquiry flow: for adyen only TicketNumber is replaced by ReferenceNumber, and
                // ShiftId is left untouched. No pad id is injected before MakeTransactionInquiry
                // is called.
                try
                {
                    // ModelBinding checking Inquiry JSON from Vuejs
                    OPS.TransactionRequest opsInquiryRequest = this.Bind<OPS.TransactionRequest>();

                    // Map attributes as needed by OPS
                    if ((opsGateway ?? "").ToLower() == "adyen")
                    {
                        // ReferenceNumber => TicketNumber
                        opsInquiryRequest.TicketNumber      = opsInquiryRequest.ReferenceNumber;
                    }

                    // Call OPS  > INQUIRY
                    var opsInquiryResponse                  = opsService.MakeTransactionInquiry(opsIp, opsPort, opsInquiryRequest, ref ErrorString);

                    // The request is echoed so the caller can see which TicketNumber the inquiry
                    // actually used after the remapping.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = ErrorString,
                        data = new { opsInquiryRequest = opsInquiryRequest, opsInquiryResponse = opsInquiryResponse,  MerchantId= merchantId, gateway= (opsGateway ?? "") }
                    };

                }
                catch (Exception ex)
                {
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message = ex.Message,
                        data = new { gateway = opsGateway ?? "" }
                    };
                }
            };

            /*********************
            **Disable Pin Pad
            *********************/
            Post["/togglePad"] = parameters =>
            {
                // The form is looked up live on each call instead of using the captured form, so
                // the toggle works even if MainForm was opened after this module instance was
                // built.
                try
                {
                    // Get the live MainForm instance
                    MainForm liveForm = (MainForm)Application.OpenForms["MainForm"];
                    // Without a form there is no flag to flip, so the route reports failure and
                    // changes nothing.
                    if (liveForm == null)
                    {
                        return new DirectorResponse
                        {
                            isSuccessful = false,
                            message = "Director UI not available."
                        };
                    }

                    // Each call inverts the flag, so two identical requests restore the original
                    // state. While the flag is set, /pinPadAvailable (V1) reports the pad as
                    // unavailable without probing it.
                    liveForm.isReaderDisconnected = !liveForm.isReaderDisconnected;
                    bool newState = liveForm.isReaderDisconnected;

                    // Sync the systray checkbox on the UI thread
                    if (liveForm.systrayMenu != null)
                    {
                        // The route runs off the UI thread, and Windows Forms controls must be
                        // changed on the thread that created them, so the checkbox update is
                        // queued with BeginInvoke. The response may be sent before the menu
                        // reflects the new state.
                        liveForm.systrayMenu.BeginInvoke(new System.Action(() =>
                        {
                            var menuItem = liveForm.systrayMenu.Items["disconnectReaderToolStripMenuItem"] as ToolStripMenuItem;
                            if (menuItem != null)
                                menuItem.Checked = newState;
                        }));
                    }

                    // data.readerDisabled is the state after the flip, the same value that
                    // /readerStatus reports afterwards.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = ErrorString,
                        data = new { readerDisabled = newState }
                    };

                }
                catch (Exception ex)
                {
                    // Failures are logged with the exception before the error response is
                    // returned.
                    Logger.Error("POST /ops/togglePad failed: " + ex.Message, ex);
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message = ex.Message
                    };
                }
            };

            /******************************
            **Check if Pin Pad is available
            ******************************/
            Get["/pinPadAvailable"] = parameters =>
            {
                // V2: ask the service whether the payment terminal is reachable
                if ((ConfigurationManager.AppSettings["OpsVersion"] ?? "V1").Equals("V2", StringComparison.OrdinalIgnoreCase)
                    && opsV2ConfigService != null)
                {
                    // V2 path: taken only when OpsVersion is V2 and the V2 service object was
                    // injected. Otherwise the route falls through to the V1 probe below, even in
                    // V2 mode.
                    try
                    {
                        // null means ready; any other value describes why the terminal is not available
                        var shown = opsV2ConfigService.TryPingStatus(3, 3, 1000);
                        // The pad counts as available exactly when the ping returns null. Any text
                        // returned is a reason for unavailability and becomes the response
                        // message.
                        bool pinPadAvailable = shown == null;
                        // Service running but terminal unreachable or no provider configured
                        bool opsServiceError = false;
                        // Only these two exact messages mean the service answered but the terminal
                        // or provider is the problem; they set opsServiceError. Any other non-null
                        // message is treated as the service itself not responding, both in the
                        // flag and in the UI log wording.
                        if (!pinPadAvailable && (shown == "OPS V2 is running but could not contact the payment terminal." ||
                            shown == "OPS V2 is running but no payment provider is configured."))
                        {
                            opsServiceError = true;
                        }
                        // LastPinPadAvailableStatus is shared with the V1 branch and with /status,
                        // so UI and log lines are written only when availability changes, not on
                        // every poll.
                        if (pinPadAvailable != directorConfig.LastPinPadAvailableStatus)
                        {
                            directorConfig.LastPinPadAvailableStatus = pinPadAvailable;
                            if (pinPadAvailable)
                            {
                                Bootstrapper.LogToUi("[OPS V2] Payment terminal connected ✔");
                                // When the pad comes up while /status last saw the service
                                // running, a combined "all ready" line is logged as well. /status
                                // does the mirror check from its side.
                                if (directorConfig.LastOpsServiceRunningStatus == true)
                                    Bootstrapper.LogToUi("[OPS V2] ✅ Service running and payment terminal connected.");
                            }
                            else
                            {
                                Bootstrapper.LogToUi(opsServiceError
                                    ? $"[OPS V2] ⚠ Payment terminal unreachable: {shown}"
                                    : $"[OPS V2] ⚠ OPS service not responding: {shown}");
                            }
                            Logger.Info($"[/pinPadAvailable] V2 ping: {(pinPadAvailable ? "PED reachable" : shown)}");
                        }
                        // The V2 answer is isSuccessful true even when the pad is unavailable.
                        // Callers must read data.PadAvailable, and data.opsServiceError tells a
                        // terminal problem apart from a service problem.
                        return new DirectorResponse
                        {
                            isSuccessful = true,
                            message = pinPadAvailable ? "OPS V2 running" : shown,
                            data = new { PadAvailable = pinPadAvailable, opsServiceError = opsServiceError }
                        };
                    }
                    catch (Exception ex)
                    {
                        // A ping that throws reports the pad as unavailable with opsServiceError
                        // false, and does not update LastPinPadAvailableStatus.
                        Logger.Error($"[/pinPadAvailable] V2 ping error: {ex.Message}", ex);
                        return new DirectorResponse { isSuccessful = false, message = ex.Message, data = new { PadAvailable = false, opsServiceError = false } };
                    }
                }

                // V1: TCP check
                try
                {
                    // V1 availability needs both that the reader is not toggled off in the UI and
                    // that IsPinPadAvailable succeeds against the host taken from the gateway URL.
                    // When the toggle is on, the probe is skipped. If the captured form is null,
                    // reading it throws and the catch below answers with isSuccessful false.
                    var pinPadAvailable = !form.isReaderDisconnected && opsService.IsPinPadAvailable(opsPinPadIp);
                    // Log only when the value changes
                    if (pinPadAvailable != directorConfig.LastPinPadAvailableStatus)
                    {
                        directorConfig.LastPinPadAvailableStatus = pinPadAvailable;
                        Logger.Info($"[/pinPadAvailable] V1 pin pad available: {pinPadAvailable}");
                    }
                    // message carries the shared ErrorString, which holds whatever the most recent
                    // transaction call on this instance left in it.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = ErrorString,
                        data = new { PadAvailable = pinPadAvailable }
                    };
                }
                catch (Exception ex)
                {
                    // The failure response has no data object, unlike the V2 branch, so callers
                    // must handle a missing PadAvailable.
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            /*****************************************************
            **  Check if Pin Pad is disabled into OPS Director UI
            *****************************************************/
            Get["/readerStatus"] = parameters =>
            {
                // Reads the form captured when the module was built and reports the same flag that
                // /togglePad flips.
                return new DirectorResponse
                {
                    isSuccessful    = true,
                    message         = "",
                    data            = new { readerDisabled = form.isReaderDisconnected }
                };
            };

            /*****************************************************
            **  Retrieve and clear OPS status messages
            *****************************************************/
            Get["/paymentStatus"] = parameters =>
            {
                // Each call returns the batch of status messages the service hands back. On
                // failure an empty array is returned, so callers can always iterate
                // data.statusMessages.
                try
                {
                    var statusMessages = opsService.GetAndClearStatusMessages();
                    return new DirectorResponse
                    {
                        isSuccessful    = true,
                        message         = "",
                        data            = new { statusMessages = statusMessages }
                    };
                }
                catch (Exception ex)
                {
                    Logger.Error($"[/paymentStatus] Failed: {ex.Message}", ex);
                    return new DirectorResponse
                    {
                        isSuccessful    = false,
                        message         = ex.Message,
                        data            = new { statusMessages = new string[0] }
                    };
                }
            };

            /** Return Director log file (switchable via ?date=yyyy-MM-dd, defaults to today) */
            Get["/logs/director"] = parameters =>
            {
                try
                {
                    // Without a date query parameter, today's log is returned.
                    DateTime logDate = DateTime.Today;
                    if (Request.Query.date.HasValue)
                    {
                        var dateStr = (string)Request.Query.date;
                        // TryParseExact sets logDate to DateTime.MinValue when the text does not
                        // match yyyy-MM-dd, so a malformed date silently selects a dated file name
                        // that is not found. The route then returns an empty 200 body instead of
                        // an error.
                        DateTime.TryParseExact(dateStr, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out logDate);
                    }
                    // Three candidate log folders are tried in order: logs under the AppDomain
                    // base directory, logs beside the executing assembly, and finally the fixed
                    // install folder. The last one is used without checking that it exists.
                    var appDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
                    if (!Directory.Exists(appDirPath))
                        appDirPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "logs");
                    if (!Directory.Exists(appDirPath))
                        appDirPath = @"C:\Program Files (x86)\ShoWare Director\logs";

                    var sb = new System.Text.StringBuilder();
                    // Today's entries are in the unsuffixed Director.log. Older days are looked up
                    // as Director.log followed by the date in yyyyMMdd form. A past date therefore
                    // never reads the current file, even if that day's entries have not been
                    // rolled yet.
                    var filePath = logDate.Date == DateTime.Today
                        ? Path.Combine(appDirPath, "Director.log")
                        : Path.Combine(appDirPath, "Director.log" + logDate.ToString("yyyyMMdd"));
                    // A missing file is not an error: the body is just empty, and the log line
                    // below records a length of 0.
                    if (File.Exists(filePath))
                    {
                        sb.AppendLine($"=== {filePath} ===");
                        try
                        {
                            // FileShare.ReadWrite lets the file be opened while the running logger
                            // still has it open for writing. A read error is written into the body
                            // instead of failing the request.
                            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (var reader = new StreamReader(fs, Encoding.UTF8))
                                sb.AppendLine(reader.ReadToEnd());
                        }
                        catch (Exception readEx) { sb.AppendLine($"[Could not read file: {readEx.Message}]"); }
                    }

                    string rawDirector = sb.ToString();
                    // Only the date and body length are logged, not the log contents.
                    Logger.Info($"[/logs/director] date={logDate:yyyy-MM-dd} len={rawDirector.Length}");

                    // A plain Nancy Response is returned instead of a DirectorResponse, so the
                    // body is raw UTF-8 text and not a JSON envelope.
                    return new Response
                    {
                        Contents = s => { var bytes = Encoding.UTF8.GetBytes(rawDirector); s.Write(bytes, 0, bytes.Length); },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.OK
                    };
                }
                catch (Exception ex)
                {
                    // An unexpected failure returns HTTP 500 with the exception message as the
                    // plain-text body.
                    Logger.Error($"[/logs/director] Failed: {ex.Message}", ex);
                    return new Response
                    {
                        Contents = s => { var bytes = Encoding.UTF8.GetBytes(ex.Message); s.Write(bytes, 0, bytes.Length); },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.InternalServerError
                    };
                }
            };

            /** Read-only view of the OPC log. Query: ?date=yyyy-MM-dd (default today) */
            Get["/logs/opc"] = parameters =>
            {
                try
                {
                    // Date handling is the same as in /logs/director: a missing date means today,
                    // and an unparsable one becomes DateTime.MinValue and normally yields an empty
                    // body.
                    DateTime logDate = DateTime.Today;
                    if (Request.Query.date.HasValue)
                    {
                        var dateStr = (string)Request.Query.date;
                        DateTime.TryParseExact(dateStr, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out logDate);
                    }

                    var sb = new System.Text.StringBuilder();
                    // Unlike the Director log, this folder is fixed and has no fallback
                    // candidates. If it does not exist, the response is an empty 200 body.
                    const string opcLogDir = @"C:\Program Files (x86)\ShoWare\OnsitePaymentClient\Logs";

                    if (Directory.Exists(opcLogDir))
                    {
                        var datePart = logDate.ToString("yyyyMMdd");
                        // One file per day, named with the date in yyyyMMdd form. Today is not
                        // treated specially here, so today's file is read by the same pattern.
                        var fileName = $"accesso.OnsitePaymentClient{datePart}.txt";
                        var filePath = Path.Combine(opcLogDir, fileName);
                        if (File.Exists(filePath))
                        {
                            sb.AppendLine($"=== {filePath} ===");
                            try
                            {
                                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                using (var reader = new StreamReader(fs, Encoding.UTF8))
                                    sb.AppendLine(reader.ReadToEnd());
                            }
                            catch (Exception readEx)
                            {
                                sb.AppendLine($"[Could not read file: {readEx.Message}]");
                            }
                        }
                    }

                    string rawOpc = sb.ToString();
                    // Length 0 in this log line means the folder or the day's file was not found.
                    Logger.Info($"[/logs/opc] date={logDate:yyyy-MM-dd} len={rawOpc.Length}");

                    return new Response
                    {
                        Contents = s =>
                        {
                            var bytes = Encoding.UTF8.GetBytes(rawOpc);
                            s.Write(bytes, 0, bytes.Length);
                        },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.OK
                    };
                }
                catch (Exception ex)
                {
                    Logger.Error($"[/logs/opc] Failed: {ex.Message}", ex);
                    return new Response
                    {
                        Contents = s =>
                        {
                            var bytes = Encoding.UTF8.GetBytes(ex.Message);
                            s.Write(bytes, 0, bytes.Length);
                        },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.InternalServerError
                    };
                }
            };

            /** Read-only view of the OPS service log (V1: accesso.OnsitePaymentService{yyyyMMdd}.txt|V2: {guid}_onsite_payments_{yyyy-MM-dd}.log) */
            Get["/logs/ops"] = parameters =>
            {
                try
                {
                    // A missing or malformed date behaves as in the other log routes.
                    DateTime logDate = DateTime.Today;
                    if (Request.Query.date.HasValue)
                    {
                        var dateStr = (string)Request.Query.date;
                        DateTime.TryParseExact(dateStr, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out logDate);
                    }
                    // The setting is read per request, so this route follows a changed OpsVersion
                    // once the app settings section has been refreshed.
                    var opsVer = ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";
                    // The V2 folder is fixed. The V1 folder below is only a default that the V1
                    // file's logging.Location can replace.
                    var logDir = opsVer.Equals("V2", StringComparison.OrdinalIgnoreCase)
                        ? @"C:\Diagnostics"
                        : @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\Logs";

                    // Only in V1 mode is the folder taken from the V1 appSettings.json. Any read
                    // or parse error leaves the default in place.
                    if (!opsVer.Equals("V2", StringComparison.OrdinalIgnoreCase))
                    {
                        // Read log directory from appSettings.json logging.Location
                        try
                        {
                            const string appSettingsPath = @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json";
                            if (File.Exists(appSettingsPath))
                            {
                                var appSettingsObj = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(appSettingsPath));
                                // The null-conditional chain yields null when logging or Location
                                // is absent, and blank values are ignored, so only a real path
                                // replaces the default.
                                var loc = appSettingsObj["logging"]?["Location"]?.Value<string>();
                                if (!string.IsNullOrWhiteSpace(loc))
                                    logDir = loc;
                            }
                        }
                        catch { /* fall through to hardcoded default */ }
                    }

                    var opsSb = new System.Text.StringBuilder();
                    // With no folder, no file header is written at all, and the body is empty
                    // rather than "[files=0]".
                    if (Directory.Exists(logDir))
                    {
                        List<string> logFilePaths;
                        if (opsVer.Equals("V2", StringComparison.OrdinalIgnoreCase))
                        {
                            // V2: {guid}_onsite_payments_{yyyy-MM-dd}.log — collect ALL files for
                            // the requested date across every GUID, not just the most recent one.
                            var datePart = logDate.ToString("yyyy-MM-dd");
                            // V2 writes one file per prefix per day, so every file matching the
                            // day's pattern is collected and sorted by full path. For example, two
                            // services writing on the same day give two sections in the body.
                            logFilePaths = Directory.GetFiles(logDir, $"*_onsite_payments_{datePart}.log")
                                                    .OrderBy(f => f)
                                                    .ToList();
                        }
                        else
                        {
                            // V1: accesso.OnsitePaymentService{yyyyMMdd}.txt
                            var datePart = logDate.ToString("yyyyMMdd");
                            // V1 has exactly one possible file per day. The list holds zero or one
                            // path.
                            var fileName = $"accesso.OnsitePaymentService{datePart}.txt";
                            logFilePaths = new List<string>();
                            var v1Path = Path.Combine(logDir, fileName);
                            if (File.Exists(v1Path)) logFilePaths.Add(v1Path);
                        }

                        // The count header lets the caller tell "folder found but no file for that
                        // day" (files=0) from an empty body (folder missing).
                        opsSb.AppendLine($"[files={logFilePaths.Count}]");
                        foreach (var filePath in logFilePaths)
                        {
                            opsSb.AppendLine($"=== {filePath} ===");
                            try
                            {
                                // FileShare.ReadWrite prevents ERROR_SHARING_VIOLATION when the OPS
                                // service holds the file open for writing.
                                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                using (var reader = new StreamReader(fs, Encoding.UTF8))
                                    opsSb.AppendLine(reader.ReadToEnd());
                            }
                            catch (Exception readEx)
                            {
                                // A file that cannot be read gets an inline note, and the
                                // remaining files are still appended.
                                opsSb.AppendLine($"[Could not read file: {readEx.Message}]");
                            }
                        }
                    }

                    string rawOps = opsSb.ToString();
                    // The resolved folder is logged, which shows whether logging.Location or the
                    // default was used.
                    Logger.Info($"[/logs/ops] date={logDate:yyyy-MM-dd} logDir={logDir} len={rawOps.Length}");

                    return new Response
                    {
                        Contents = s =>
                        {
                            var bytes = Encoding.UTF8.GetBytes(rawOps);
                            s.Write(bytes, 0, bytes.Length);
                        },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.OK
                    };
                }
                catch (Exception ex)
                {
                    Logger.Error($"[/logs/ops] Failed: {ex.Message}", ex);
                    return new Response
                    {
                        Contents = s =>
                        {
                            var bytes = Encoding.UTF8.GetBytes(ex.Message);
                            s.Write(bytes, 0, bytes.Length);
                        },
                        ContentType = "text/plain; charset=utf-8",
                        StatusCode = HttpStatusCode.InternalServerError
                    };
                }
            };

            /*****************************************************
            **  Restart the OnsitePaymentService Windows Service
            *****************************************************/
            Post["/restartOpsService"] = parameters =>
            {
                try
                {
                    // Stopping and starting Windows services needs elevation, so a
                    // non-administrator process answers with guidance instead of attempting the
                    // call.
                    if (!Bootstrapper.IsRunningAsAdmin())
                    {
                        return new DirectorResponse
                        {
                            isSuccessful = false,
                            message = "Director is not running as Administrator. Restart Director as Admin to enable service control."
                        };
                    }

                    // The service name follows the OpsVersion setting at request time, not the
                    // version detected by /detect-installation.
                    var opsServiceName = (ConfigurationManager.AppSettings["OpsVersion"] ?? "V1")
                        .Equals("V2", StringComparison.OrdinalIgnoreCase)
                        ? "Accesso.OnSitePaymentsV2"
                        : "Accesso.OnsitePaymentService";
                    using (var sc = new ServiceController(opsServiceName))
                    {
                        Logger.Info($"[/restartOpsService] Restarting service: {opsServiceName}");
                        form?.Log($"[/restartOpsService] Restarting {opsServiceName}...");

                        // A service that is already stopped is only started. Any other state,
                        // including one that is still starting or stopping, is asked to stop
                        // first.
                        if (sc.Status != ServiceControllerStatus.Stopped)
                        {
                            sc.Stop();
                            // WaitForStatus throws a timeout exception if the state is not reached
                            // within 15 seconds. The catch then reports failure, and Start is
                            // never attempted.
                            sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
                        }
                        sc.Start();
                        // Up to 30 seconds are allowed for the service to reach Running. A timeout
                        // is reported as failure, though the service may still finish starting
                        // afterwards.
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));

                        Logger.Info($"[/restartOpsService] Service {opsServiceName} restarted successfully.");
                        form?.Log($"[/restartOpsService] {opsServiceName} running.");
                    }

                    // Success is reported only after the service has been observed in the Running
                    // state.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = $"Service '{opsServiceName}' restarted successfully."
                    };
                }
                catch (Exception ex)
                {
                    // Errors such as an unknown service name, insufficient rights or a timeout all
                    // end here with the exception message.
                    Logger.Error($"[/restartOpsService] Failed: {ex.Message}", ex);
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            /*****************************************
             * Config endpoints (View = VuejS Page)
             * ***************************************/
            Get["/config"] = parameters =>
            {
                // The query parameter takes precedence over the app setting, and a missing setting
                // defaults to V1. This lets the front end read either configuration regardless of
                // the active mode.
                var requestedVersion = (string)this.Request.Query["version"] ?? ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";

                // The comparison ignores case, so "v1" is treated as V1. Any other value, such as
                // "V3", takes the V2 path below.
                if (requestedVersion.ToUpperInvariant() == "V1")
                {
                    // V1: READ appSettings.json directly
                    try
                    {
                        // A missing V1 file is reported as a failed response, not as an HTTP
                        // error.
                        if (!File.Exists(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"))
                            return new DirectorResponse { isSuccessful = false, message = @"V1 config file not found: C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json" };

                        // The V1 content is later embedded as JSON text, so it must be a JSON
                        // token that serializes with ToString.
                        var v1Content = Director.Helpers.MigrationHelper.ReadV1Config();
                        string fileTimestamp = File.GetLastWriteTime(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json").ToString("yyyy-MM-dd HH:mm:ss");
                        // Backslashes and double quotes in the path are escaped by hand because
                        // the envelope is built as raw JSON text. Without this, the backslashes of
                        // a Windows path would produce invalid JSON string escapes.
                        string escapedPath = @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json".Replace("\\", "\\\\").Replace("\"", "\\\"");
                        // The envelope is assembled as a string so that the V1 JSON is embedded
                        // exactly as ReadV1Config returned it, instead of being re-serialized by
                        // Nancy. The message records the file's last-write time in local time.
                        var envelope = "{\"isSuccessful\":true,\"message\":\"Read from: " + escapedPath + " (modified: " + fileTimestamp + ")\",\"data\":" + v1Content.ToString(Newtonsoft.Json.Formatting.None) + "}";
                        return new Response
                        {
                            ContentType = "application/json",
                            Contents = stream =>
                            {
                                var bytes = System.Text.Encoding.UTF8.GetBytes(envelope);
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        };
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("GET /ops/config?version=V1 failed: " + ex.Message, ex);
                        return new DirectorResponse { isSuccessful = false, message = ex.Message };
                    }
                }

                // V2: call OPS V2 via gRPC
                if (opsV2ConfigService == null)
                    return new DirectorResponse { isSuccessful = false, message = "OPS V2 service is not available (Director is running in V1 mode)." };

                try
                {
                    // In V2 mode the current configuration comes from the running service. A call
                    // that throws is logged and answered with isSuccessful false.
                    var result = opsV2ConfigService.GetConfig();
                    return new DirectorResponse { isSuccessful = true, message = "Configuration retrieved successfully", data = result };
                }
                catch (Exception ex)
                {
                    Logger.Error("GET /ops/config failed: " + ex.Message, ex);
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            Post["/config"] = parameters =>
            {
                // Version selection works as in GET /config: query parameter first, then the app
                // setting, then V1. Only "V1" in any letter case writes the file.
                var requestedVersion = (string)this.Request.Query["version"] ?? ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";

                if (requestedVersion.ToUpperInvariant() == "V1")
                {
                    // V1: WRITE appSettings.json directly
                    try
                    {
                        if (!File.Exists(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"))
                            return new DirectorResponse { isSuccessful = false, message = @"V1 config file not found: C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json" };

                        var bodyText = string.Empty;
                        // The body is read raw instead of model-bound because the payload is
                        // arbitrary JSON that is merged as a whole.
                        using (var reader = new StreamReader(this.Request.Body)) { bodyText = reader.ReadToEnd(); }
                        // Body text that is not a JSON object makes Parse throw, which ends in the
                        // catch below as a failed save.
                        var incoming = Newtonsoft.Json.Linq.JObject.Parse(bodyText);
                        // MergeAndSaveV1Config receives the whole incoming object, and the V1 file
                        // is written there. The next construction of this module reads the result
                        // back.
                        Director.Helpers.MigrationHelper.MergeAndSaveV1Config(incoming);
                        Bootstrapper.LogToUi($"[OPS V1] Configuration saved to {@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"}.");
                        Logger.Info($"POST /ops/config?version=V1: config written to {@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json"}.");
                        return new DirectorResponse { isSuccessful = true, message = $"V1 config saved to: {@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json".Replace('\\', '/')}" };
                    }
                    catch (Exception ex)
                    {
                        Bootstrapper.LogToUi($"[OPS V1] Configuration save FAILED: {ex.Message}");
                        Logger.Error($"POST /ops/config?version=V1 failed: {ex.Message}", ex);
                        return new DirectorResponse { isSuccessful = false, message = ex.Message };
                    }
                }

                // V2: call OPS V2 via gRPC
                if (opsV2ConfigService == null)
                    return new DirectorResponse { isSuccessful = false, message = "OPS V2 service is not available (Director is running in V1 mode)." };

                // Declared outside the try so the catch can word a provider-specific error. It
                // stays empty if the body has no payment section.
                var providerName = string.Empty;
                try
                {
                    var bodyText = string.Empty;
                    using (var reader = new StreamReader(this.Request.Body))
                    {
                        bodyText = reader.ReadToEnd();
                    }

                    // Keys are read with the camelCase names used by the V2 schema route below.
                    // For example, the UI's "pedPort" maps to AdyenConfiguration.PedPort.
                    var rawJson = Newtonsoft.Json.Linq.JObject.Parse(bodyText);

                    // Build a typed SetRequest: start from the current OPS V2 configuration,
                    // then apply the posted values using the proto-generated property names.
                    Norrotix.OnSitePayments.Contracts.Configuration.GetResponse getConfigResponse = null;
                    try
                    {
                        // The current configuration is the starting point, so sections the caller
                        // does not send are kept. If this call fails, the request starts empty,
                        // and SetConfig receives only the sections present in the body.
                        getConfigResponse = opsV2ConfigService.GetConfigRaw();
                    }
                    catch (Exception initEx)
                    {
                        Logger.Warn($"GetConfigRaw failed (will use empty SetRequest): {initEx.Message}");
                    }

                    // Assembled from the current configuration plus the posted sections. Only
                    // SetConfig below sends it to the service.
                    var setRequest = new Norrotix.OnSitePayments.Contracts.Configuration.SetRequest();

                    // Copy the current OPS V2 config sections
                    if (getConfigResponse?.Configuration != null)
                    {
                        var opsConfig = getConfigResponse.Configuration;
                        // Each section object is reused, not copied, so the assignments below
                        // modify the objects taken from getConfigResponse.
                        if (opsConfig.Common != null) setRequest.Common = opsConfig.Common;
                        if (opsConfig.Payment != null) setRequest.Payment = opsConfig.Payment;
                        if (opsConfig.Gps != null) setRequest.Gps = opsConfig.Gps;
                        if (opsConfig.Hotel != null) setRequest.Hotel = opsConfig.Hotel;
                        if (opsConfig.GiftCard != null) setRequest.GiftCard = opsConfig.GiftCard;
                    }

                    // ── Common ──
                    var commonToken = rawJson["common"] as Newtonsoft.Json.Linq.JObject;
                    // When a common section is posted, all four fields are replaced. A key missing
                    // from the posted object becomes an empty string rather than keeping its old
                    // value.
                    if (commonToken != null)
                    {
                        if (setRequest.Common == null)
                            setRequest.Common = new Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration();

                        setRequest.Common.Currency      = commonToken["currency"]?.Value<string>() ?? string.Empty;
                        setRequest.Common.PosClientName = commonToken["posClientName"]?.Value<string>() ?? string.Empty;
                        setRequest.Common.PosClientVersion = commonToken["posClientVersion"]?.Value<string>() ?? string.Empty;
                        setRequest.Common.Locale        = commonToken["locale"]?.Value<string>() ?? string.Empty;
                    }

                    // ── Payment ──
                    var paymentToken = rawJson["payment"] as Newtonsoft.Json.Linq.JObject;
                    if (paymentToken != null)
                    {
                        // Helper local functions for proper JSON parsing
                        Func<Newtonsoft.Json.Linq.JObject, string, string> S = (o, k) => o[k]?.Value<string>() ?? string.Empty;
                        Func<Newtonsoft.Json.Linq.JObject, string, bool> B = (o, k) => o[k]?.Value<bool>() ?? false;
                        Func<Newtonsoft.Json.Linq.JObject, string, int> I = (o, k) => o[k]?.Value<int>() ?? 0;
                        // Tolerant integer reader for fields where "not set" must stay distinct
                        // from 0. For example, a missing key or JSON null gives null, "30" gives
                        // 30, "abc" gives null, and a JSON number is converted directly.
                        Func<Newtonsoft.Json.Linq.JObject, string, int?> nullableInt = (o, k) =>
                        {
                            var token = o[k];
                            if (token == null || token.Type == Newtonsoft.Json.Linq.JTokenType.Null) return null;
                            if (token.Type == Newtonsoft.Json.Linq.JTokenType.String)
                            {
                                var s = token.Value<string>();
                                return int.TryParse(s, out var v) ? v : (int?)null;
                            }
                            return token.Value<int?>();
                        };
                        // Decrypt "E1|<base64>" values before they are sent to OPS V2
                        const string E1Prefix = "E1|";
                        // Values stored with the "E1|" prefix are decrypted through a COM class
                        // found by ProgID before they are sent to the service. If the class is not
                        // registered, returns null, or throws, the original prefixed text is sent
                        // unchanged.
                        Func<Newtonsoft.Json.Linq.JObject, string, string> SDecrypted = (o, k) =>
                        {
                            var v = S(o, k);
                            if (string.IsNullOrEmpty(v) || !v.StartsWith(E1Prefix)) return v;
                            try
                            {
                                var t = Type.GetTypeFromProgID("Obnevio.EncryptionE1");
                                if (t != null)
                                {
                                    dynamic enc = Activator.CreateInstance(t);
                                    var r = enc.DecryptStringFromBase64(v);
                                    return r?.ToString() ?? v;
                                }
                            }
                            catch { }
                            return v;
                        };

                        // The provider name selects which nested provider object is read. Its
                        // comparison below ignores case, and the name is stored exactly as sent.
                        providerName = S(paymentToken, "paymentProvider");

                        if (setRequest.Payment == null)
                            setRequest.Payment = new Norrotix.OnSitePayments.Contracts.Configuration.PaymentConfiguration();

                        // Copy provider fields from JSON UI
                        setRequest.Payment.PaymentProvider = providerName;
                        // TerminalId and AllowPartialApprovals are set from the body even when the
                        // payment section omits them, becoming an empty string and false.
                        setRequest.Payment.TerminalId      = S(paymentToken, "terminalId");
                        setRequest.Payment.AllowPartialApprovals = B(paymentToken, "allowPartialApprovals");

                        // Copy nested provider objects from JSON UI
                        if (providerName.Equals("Adyen", StringComparison.OrdinalIgnoreCase))
                        {
                            var adyenToken = paymentToken["adyen"] as Newtonsoft.Json.Linq.JObject;
                            if (adyenToken != null)
                            {
                        // The whole Adyen object is replaced. Credentials are read from the same
                        // flat object as the other fields, matching the flattened list in the V2
                        // schema, and only the password goes through E1 decryption.
                        setRequest.Payment.Adyen = new Norrotix.OnSitePayments.Contracts.Configuration.AdyenConfiguration
                        {
                            PedAddress           = S(adyenToken, "pedAddress"),
                            PedPort              = I(adyenToken, "pedPort"),
                            PromptForTip         = B(adyenToken, "promptForTip"),
                            IsTestEnvironment    = B(adyenToken, "isTestEnvironment"),
                            IsTokenizationEnabled = B(adyenToken, "isTokenizationEnabled"),
                            StatusListenerPort   = nullableInt(adyenToken, "statusListenerPort"),
                            AdyenCredentials     = new Norrotix.OnSitePayments.Contracts.Configuration.AdyenCredentials
                            {
                                KeyVersion        = I(adyenToken, "keyVersion"),
                                AdyenCryptoVersion = I(adyenToken, "adyenCryptoVersion"),
                                KeyIdentifier     = S(adyenToken, "keyIdentifier"),
                                Password          = SDecrypted(adyenToken, "password")
                            }
                        };
                            }
                        }
                        else if (providerName.Equals("FreedomPay", StringComparison.OrdinalIgnoreCase))
                        {
                            var freedomPayToken = paymentToken["freedomPay"] as Newtonsoft.Json.Linq.JObject;
                            if (freedomPayToken != null)
                            {
                                // The server, client and FCC objects are built from keys at the
                                // same flat level of the freedomPay object, mirroring how the V2
                                // schema flattens them.
                                var fccServerCfg = new Norrotix.OnSitePayments.Contracts.Configuration
                                    .FreewayCommerceConnectServerConfiguration
                                {
                                    Port                 = I(freedomPayToken, "port"),
                                    SendGen2ChipData     = B(freedomPayToken, "sendGen2ChipData"),
                                    FreewayServerUrl     = S(freedomPayToken, "freewayServerUrl"),
                                    OfflineFloorLimit    = S(freedomPayToken, "offlineFloorLimit")
                                };

                                Norrotix.OnSitePayments.Contracts.Configuration.FreedomPaySuggestedTipConfiguration fccSuggestedTipPercentages = null;
                                var p1 = nullableInt(freedomPayToken, "suggestedTipPercentage1");
                                var p2 = nullableInt(freedomPayToken, "suggestedTipPercentage2");
                                var p3 = nullableInt(freedomPayToken, "suggestedTipPercentage3");
                                // Tip percentages are sent only when all three are present and
                                // positive. For example, 15, 18 and 20 become a tip configuration,
                                // while 15, 18 and 0, or any missing value, leave
                                // SuggestedTipPercentages null. The positivity check also keeps
                                // the uint casts from wrapping negative numbers.
                                if (p1.HasValue && p1.Value > 0 &&
                                    p2.HasValue && p2.Value > 0 &&
                                    p3.HasValue && p3.Value > 0)
                                {
                                    fccSuggestedTipPercentages = new Norrotix.OnSitePayments.Contracts.Configuration
                                        .FreedomPaySuggestedTipConfiguration
                                    {
                                        SuggestedTipPercentage1 = (uint)p1.Value,
                                        SuggestedTipPercentage2 = (uint)p2.Value,
                                        SuggestedTipPercentage3 = (uint)p3.Value
                                    };
                                }

                                // The client settings that the schema excludes (device
                                // communication type, network device, tip prompt) are not set
                                // here, so they keep their defaults in this new object.
                                var fccClientCfg = new Norrotix.OnSitePayments.Contracts.Configuration
                                    .FreewayCommerceConnectClientConfiguration
                                {
                                    TetraDefaultDeviceType        = S(freedomPayToken, "tetraDefaultDeviceType"),
                                    TeliumDefaultDeviceType       = S(freedomPayToken, "teliumDefaultDeviceType"),
                                    PaymentGatewayUrl             = S(freedomPayToken, "paymentGatewayUrl"),
                                    SuggestedTipPercentages       = fccSuggestedTipPercentages
                                };

                                var fccCfg = new Norrotix.OnSitePayments.Contracts.Configuration
                                    .FreewayCommerceConnectConfiguration
                                {
                                    FccInstallationPath   = S(freedomPayToken, "fccInstallationPath"),
                                    CardStoreUrl          = S(freedomPayToken, "cardStoreUrl"),
                                    ReceiptFormatter      = S(freedomPayToken, "receiptFormatter"),
                                    LaneTimeoutSeconds    = nullableInt(freedomPayToken, "laneTimeoutSeconds"),
                                    FreewayTimeoutSeconds = nullableInt(freedomPayToken, "freewayTimeoutSeconds"),
                                    FccServer             = fccServerCfg,
                                    FccClient             = fccClientCfg
                                };

                                // The FreedomPay object is rebuilt from scratch, so any FreedomPay
                                // values in the copied configuration are replaced, not merged.
                                setRequest.Payment.FreedomPay = new Norrotix.OnSitePayments.Contracts.Configuration
                                    .FreedomPayConfiguration
                                    {
                                        EnableAvs       = B(freedomPayToken, "enableAvs"),
                                        EnableDcc       = B(freedomPayToken, "enableDcc"),
                                        StoreId         = S(freedomPayToken, "storeId"),
                                        FccConfiguration = fccCfg
                                    };
                            }
                        }
                        else if (providerName.Equals("Planet3CXml", StringComparison.OrdinalIgnoreCase))
                        {
                            var planetToken = paymentToken["planet3CXml"] as Newtonsoft.Json.Linq.JObject;
                            if (planetToken != null)
                            {
                                // Only the selected provider's object is rebuilt. Objects for
                                // other providers stay as they were in the copied configuration.
                                setRequest.Payment.Planet3CXml = new Norrotix.OnSitePayments.Contracts.Configuration.Planet3CXmlConfiguration
                                {
                                    LocationId = S(planetToken, "locationId"),
                                    PedAddress = S(planetToken, "pedAddress"),
                                    PedPort    = I(planetToken, "pedPort"),
                                    FeServer   = S(planetToken, "feServer")
                                };
                            }
                        }
                    }

                    // ── GPS ──
                    var gpsToken = rawJson["gps"] as Newtonsoft.Json.Linq.JObject;
                    if (gpsToken != null)
                    {
                        // A separate string reader is declared because the one in the payment
                        // block is scoped to that block.
                        Func<Newtonsoft.Json.Linq.JObject, string, string> S = (o, k) => o[k]?.Value<string>() ?? string.Empty;
                        if (setRequest.Gps == null)
                            setRequest.Gps = new Norrotix.OnSitePayments.Contracts.Configuration.GpsConfiguration();

                        // A posted gps object overwrites all six fields, and missing keys become
                        // empty strings. If the gps key is absent from the body altogether, the
                        // copied GPS section is kept unchanged.
                        setRequest.Gps.TokenServer        = S(gpsToken, "tokenServer");
                        setRequest.Gps.ApiServer          = S(gpsToken, "apiServer");
                        setRequest.Gps.PassportClient     = S(gpsToken, "passportClient");
                        setRequest.Gps.ClientId           = S(gpsToken, "clientId");
                        setRequest.Gps.ClientSecret       = S(gpsToken, "clientSecret");
                        setRequest.Gps.GpsPaymentMerchantId = S(gpsToken, "gpsPaymentMerchantId");
                    }
                    else if (rawJson["gps"] != null && rawJson["gps"].Type == Newtonsoft.Json.Linq.JTokenType.Null)
                    {
                        // User explicitly toggled GPS off — clear the configuration so OPS V2 stops calling the passport server
                        setRequest.Gps = null;
                        // Only an explicit JSON null clears GPS. Omitting the key keeps the
                        // section copied from the current configuration.
                        Logger.Info("[OPS V2] GPS cleared by user (explicit null sent).");
                    }

                    // Only the payload length is logged, which keeps secrets such as client
                    // secrets and passwords out of the log.
                    Logger.Info($"[OPS V2] POST /ops/config payload received ({bodyText.Length} chars).");

                    // ── Diagnostic for FreedomPay ──
                    // Logged BEFORE calling SetConfig so full table (incl. proto-level nulls) is captured.
                    if (setRequest.Payment?.PaymentProvider.Equals("FreedomPay", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        try
                        {
                            // Logs presence flags and a few values for each nested FreedomPay
                            // object. A mistake in this diagnostic is logged as a warning and
                            // never blocks the save.
                            var fp = setRequest.Payment?.FreedomPay;
                            var fc = fp?.FccConfiguration;
                            var fs = fc?.FccServer;
                            var cc = fc?.FccClient;
                            string fpDebug =
                                $"provider=FreedomPay storeId={fp?.StoreId} " +
                                $"fccConfig.null={(fc == null)} " +
                                $"fccServer.null={(fs == null)} " +
                                $"fccServer.port={fs?.Port} " +
                                $"fccServer.url={fs?.FreewayServerUrl} " +
                                $"fccClient.null={(cc == null)} " +
                                $"fccClient.sugTip.null={(cc?.SuggestedTipPercentages == null)} " +
                                $"fccClient.netDevice.null={(cc?.NetworkDevice == null)} " +
                                $"laneTimeout={fc?.LaneTimeoutSeconds} " +
                                $"freewayTimeout={fc?.FreewayTimeoutSeconds}";
                            Logger.Info($"[OPS V2] FreedomPay SetRequest debug: {fpDebug}");
                        }
                        catch (Exception debugEx)
                        {
                            Logger.Warn($"[OPS V2] FreedomPay debug log failed: {debugEx.Message}");
                        }
                    }

                    // This is the single call that sends the built configuration to the service.
                    // Any exception from it goes to the catch below.
                    var v2result = opsV2ConfigService.SetConfig(setRequest);

                    // The result is read dynamically. IsRestarting must be exactly true to start
                    // polling, and a null result is reported as saved without a restart.
                    if (((dynamic)v2result)?.IsRestarting == true)
                    {
                        Bootstrapper.LogToUi("[OPS V2] Configuration saved — service is restarting.");
                        // Poll in a background thread so the HTTP response returns immediately
                        Bootstrapper.PollOpsV2ServiceUp(opsV2ConfigService);
                    }
                    else
                    {
                        Bootstrapper.LogToUi("[OPS V2] Configuration saved (no restart needed — config unchanged).");
                    }

                    return new DirectorResponse { isSuccessful = true, message = "Configuration set successfully", data = v2result };
                }
                catch (Exception ex)
                {
                    // Walk the full inner-exception chain so the log shows the gRPC inner error
                    string? friendlyMessage = null;
                    // gRPC errors are translated into operator-facing text based on their status
                    // code. Other exceptions keep their own message.
                    if (ex is Grpc.Core.RpcException rpcEx)
                    {
                        var status = rpcEx.Status.StatusCode;
                        var detail = rpcEx.Status.Detail ?? string.Empty;

                        // An Unknown status whose detail is exactly "Exception was thrown by
                        // handler." means the service failed while handling the request without
                        // reporting why. For FreedomPay, the message points at the FCC
                        // installation; for other providers it points at the service logs.
                        if (status == Grpc.Core.StatusCode.Unknown &&
                            detail == "Exception was thrown by handler.")
                        {
                            if (providerName.Equals("FreedomPay", StringComparison.OrdinalIgnoreCase))
                            {
                                friendlyMessage =
                                    "OPS V2 service threw an internal exception while applying the " +
                                    "FreedomPay configuration. This typically means Freeway Commerce " +
                                    "Connect (FCC) is not installed on this machine, or the FCC " +
                                    "installation path (fccInstallationPath) is incorrect. Install FCC " +
                                    "before saving a FreedomPay configuration. See: " +
                                    "https://wiki.example/pages/Get+Freeway+Commerce+Connect";
                            }
                            else
                            {
                                friendlyMessage =
                                    "OPS V2 service threw an internal exception (StatusCode=Unknown). " +
                                    "Check the service logs at C:\\ProgramData\\accesso\\OnSitePayments\\logs\\.";
                            }
                        }
                        else if (status == Grpc.Core.StatusCode.InvalidArgument)
                        {
                            friendlyMessage = $"Configuration validation failed: {detail}";
                        }
                        else if (status == Grpc.Core.StatusCode.Unavailable)
                        {
                            // Unavailable means the channel could not reach the service.
                            friendlyMessage = "OPS V2 service is not available (port 5201). Make sure the service is running.";
                        }
                        else
                        {
                            // Any other status code is reported with its name and detail.
                            friendlyMessage = $"Error gRPC ({status}): {detail}";
                        }
                    }

                    // Full exception chain for diagnostics
                    var innerMsg = ex.ToString();
                    var inner = ex.InnerException;
                    while (inner != null)
                    {
                        innerMsg += "\n--- inner: " + inner.ToString();
                        inner = inner.InnerException;
                    }
                    Logger.Error("POST /ops/config failed:\n" + innerMsg);

                    // The friendly text, when there is one, is what the UI log and the caller see.
                    // The raw chain goes only to the Director log.
                    var finalMessage = friendlyMessage ?? ex.Message;
                    Bootstrapper.LogToUi($"[OPS V2] Configuration save FAILED: {finalMessage}");

                    return new DirectorResponse { isSuccessful = false, message = finalMessage };
                }
            };

            /*****************************************
             * Schema endpoints (Descriptors = JSON Schema UI)
             * ***************************************/

        // Schema builders as Func<object> — reused by the /ops/config/schema endpoints
        Func<object> buildV1Schema = () => new
        {
            // paymentCommonConfig — 2 fields
            // Corresponds to appSettings.json → paymentCommonConfig section
            commonConfig = new object[]
            {
                new { name = "Location",        type = "String" },
                new { name = "opsLogFileDays",  type = "Int32"  }
            },
            // 5 top-level primitive fields
            primitives = new object[]
            {
                new { name = "Port",                   type = "Int32"   },
                new { name = "Timeout",                type = "Int32"   },
                new { name = "CertificateSubjectName", type = "String"  },
                new { name = "OPCMonitorPort",         type = "Int32"   },
                new { name = "MonitorUtility",         type = "String"  }
            },
            gps        = new object[]
            {
                new { name = "clientId",             type = "String"  },
                new { name = "clientSecret",          type = "String"  },
                new { name = "tokenBaseUrl",          type = "String"  },
                new { name = "baseUrl",               type = "String"  },
                new { name = "accessoPassportClient", type = "String"  },
                new { name = "encryptAndSave",        type = "Boolean" },
                new { name = "enableSVC",             type = "Boolean" },
                new { name = "enableGpsCheck",        type = "Boolean" },
                new { name = "gpsCheckInterval",      type = "Int32"   },
                new { name = "saveRequestToOPS",      type = "Boolean" },
                new { name = "opsLocalFileDays",      type = "Int32"   },
                new { name = "enableOpsPolling",      type = "Boolean" },
                new { name = "opsPollingInterval",    type = "Int32"   }
            },
            threeCxPayment = new object[]
            {
                // Called TID in V1 appSettings.json ("Terminal ID")
                new { name = "TID",                 type = "String"  },
                new { name = "RequesterLocationID", type = "String"  },
                // Called URL in V1 appSettings.json
                new { name = "URL",                 type = "String"  },
                new { name = "MerchantId",          type = "String"  },
                new { name = "Channel",             type = "String"  },
                new { name = "EMVTerminal",         type = "String"  },
                new { name = "DataLink",            type = "String"  },
                new { name = "PingPinPad",          type = "Boolean" },
                new { name = "UseHandshake",        type = "Boolean" },
                new { name = "EnablePayAtTable",    type = "Boolean" },
                new { name = "PayAtTablePortListener", type = "String" },
                new { name = "PayAtTableIPListener",   type = "String" }
            },
            adyen = new object[]
            {
                // "Environment" in V1 appSettings.json selects Test vs Live
                new { name = "Environment",            type = "String", @enum = new[]{ "Test","Live" } },
                new { name = "TerminalID",             type = "String"  },
                new { name = "Merchant",               type = "String"  },
                new { name = "Url",                    type = "String"  },
                new { name = "EncyptionKeyIdentifier", type = "String"  },
                new { name = "EncyptionKeyPassphrase", type = "String"  },
                new { name = "EncyptionKeyVersion",    type = "Int32"   },
                new { name = "Currency",               type = "String"  },
                new { name = "encryptAndSave",         type = "Boolean" },
                new { name = "MerchantId",             type = "String"  },
                new { name = "PartialAuth",            type = "Boolean" }
            },
            triPOS = new object[]
            {
                new { name = "Address",                type = "String"  },
                new { name = "Port",                   type = "String"  },
                new { name = "ContentType",            type = "String"  },
                new { name = "ApplicationId",          type = "String"  },
                new { name = "LaneId",                 type = "Int32"   },
                new { name = "MarketCode",             type = "String"  },
                new { name = "PromptForSignature",     type = "String"  },
                new { name = "SignatureThreshold",     type = "Double"  },
                new { name = "AllowDebit",             type = "Boolean" },
                new { name = "PartialAuth",            type = "Boolean" },
                new { name = "SupportGiftCard",        type = "Boolean" },
                new { name = "CheckDuplicate",         type = "Boolean" },
                new { name = "AllowManual",            type = "Boolean" },
                new { name = "ConfirmOriginalAmount",  type = "Boolean" },
                new { name = "ConfigFile",             type = "String"  }
            },
            windcave = new object[]
            {
                new { name = "Address",        type = "String" },
                new { name = "Port",           type = "String" },
                new { name = "LaneId",         type = "Int32"  },
                new { name = "MerchantId",     type = "String" },
                new { name = "storeId",        type = "String" },
                new { name = "terminalId",     type = "String" },
                new { name = "workstationId",  type = "String" },
                new { name = "RequestTimeout", type = "Int32"  },
                new { name = "partialAuth",    type = "Boolean"},
                new { name = "PayAtTableEnable", type = "Boolean" },
                new { name = "PayAtTablePort", type = "String"  },
                new { name = "PayAtTableURL",  type = "String"  },
                new { name = "ConfigFile",     type = "String"  }
            },
            gcapi = new object[]
            {
                new { name = "APIURL",                type = "String" },
                new { name = "APIUser",               type = "String" },
                new { name = "APIKey",                type = "String" },
                new { name = "MaxStatusThreadSeconds", type = "Int32"  },
                new { name = "Station",               type = "String" },
                new { name = "Currency",              type = "String" },
                new { name = "DeviceId",              type = "String" },
                new { name = "POSName",               type = "String" },
                new { name = "VendorId",              type = "String" },
                new { name = "MerchantId",            type = "String" }
            }
        };

            // Schema builder V2 (OPS V2.x) — derived by reflection from the contract types;
            // returns null when the OPS V2 service is not available.
            Func<object> buildV2Schema = () =>
            {
                // Property names in this set are excluded from every reflected list, so they never
                // appear as editable fields.
                var skip = new System.Collections.Generic.HashSet<string> { "Parser", "Descriptor", "WrittenFields" };

                // Turns a contract type into a list of { name, type } pairs for its public
                // instance properties that have both getter and setter. For example, PedPort of
                // type Int32 becomes { name = "pedPort", type = "Int32" }. Getter-only properties
                // are left out.
                Func<System.Type, object[]> props = (System.Type t) =>
                    t.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                     .Where(p => p.CanRead && p.CanWrite && !skip.Contains(p.Name))
                     .Select(p => (object)new {
                         // Only the first character is lowered, so the names match the camelCase
                         // keys that POST /config reads.
                         name = char.ToLower(p.Name[0]) + p.Name.Substring(1),
                         type = p.PropertyType.Name
                     })
                     .ToArray();

                // Stays null without a V2 service object, so schema consumers get a null v2 part
                // in V1 mode.
                object cfg = null;
                if (opsV2ConfigService != null)
                {
                    // The nested credentials property is dropped and the credential fields are
                    // appended, so the front end edits one flat Adyen list. This matches POST
                    // /config reading keyVersion or password directly from the adyen object.
                    var adyenProps = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.AdyenConfiguration))
                        .Where(f => f.GetType().GetProperty("name")?.GetValue(f)?.ToString() != "adyenCredentials");
                    var adyenCredProps = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.AdyenCredentials));
                    object[] adyenConfig = adyenProps.Concat(adyenCredProps).ToArray();

                    // Client properties not offered for editing. POST /config does not set them
                    // either.
                    var fccClientExclude = new HashSet<string> {
                        "deviceCommunicationType", "networkDevice", "promptForTip", "suggestedTipPercentages"
                    };
                    // Declared by hand because the contract keeps the three percentages in a
                    // nested object. "Nullable`1" is the Type.Name of int?, the type POST /config
                    // uses when it reads these keys.
                    var suggestedTipProps = new object[] {
                        new { name = "suggestedTipPercentage1", type = "Nullable`1" },
                        new { name = "suggestedTipPercentage2", type = "Nullable`1" },
                        new { name = "suggestedTipPercentage3", type = "Nullable`1" }
                    };
                    // Flattens FreedomPay into one list: the top level without fccConfiguration,
                    // the FCC level without its server and client objects, then all server fields,
                    // then the client fields minus the excluded ones, then the three tip fields.
                    object[] freedomPayConfig = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayConfiguration))
                        .Where(f => f.GetType().GetProperty("name")?.GetValue(f)?.ToString() != "fccConfiguration")
                        .Concat(props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectConfiguration))
                            .Where(f => f.GetType().GetProperty("name")?.GetValue(f)?.ToString() != "fccServer")
                            .Where(f => f.GetType().GetProperty("name")?.GetValue(f)?.ToString() != "fccClient"))
                        .Concat(props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectServerConfiguration)))
                        .Concat(props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration))
                            .Where(f => !fccClientExclude.Contains(f.GetType().GetProperty("name")?.GetValue(f)?.ToString())))
                        .Concat(suggestedTipProps)
                        .ToArray();

                    // The provider selector and the provider objects are removed from the payment
                    // list because each provider is described in its own list below.
                    var paymentExclude = new HashSet<string> { "paymentProvider", "planet3CXml", "freedomPay", "adyen" };
                    // One list per UI section. The keys match the JSON section and provider keys
                    // that POST /config looks for.
                    cfg = new {
                        common = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration)),
                        gps    = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.GpsConfiguration)),
                        payment = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.PaymentConfiguration))
                            .Where(f => !paymentExclude.Contains(f.GetType().GetProperty("name")?.GetValue(f)?.ToString()))
                            .ToArray(),
                        adyen     = adyenConfig,
                        freedomPay = freedomPayConfig,
                        planet3CXml = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.Planet3CXmlConfiguration))
                    };

                    // Log reflection results for FccClient sub-objects
                    var fccClientSuggestedTipProps = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreedomPaySuggestedTipConfiguration));
                    // These two nested types are only reflected for the log line below and are not
                    // part of the returned schema.
                    var fccClientNetworkDeviceProps = props(typeof(Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayNetworkDeviceConfiguration));
                    var tipSummary = string.Join(", ", fccClientSuggestedTipProps.Select(f => string.Format("{0}:{1}", ((dynamic)f).name, ((dynamic)f).type)));
                    var netDevSummary = string.Join(", ", fccClientNetworkDeviceProps.Select(f => string.Format("{0}:{1}", ((dynamic)f).name, ((dynamic)f).type)));
                    // Each entry is an anonymous object, so dynamic access is used to read name
                    // and type.
                    Logger.Info("[FccClient sub-objects] SuggestedTipConfiguration: [" + tipSummary + "] | NetworkDeviceConfiguration: [" + netDevSummary + "]");
                }

                // The builder is called on every schema request, so the reflection runs again each
                // time.
                return cfg;
            };

            // The two V2 test routes exist only when the module is built in V2 mode with a service
            // object. Otherwise they are never registered, and requests to them match no route.
            if ((ConfigurationManager.AppSettings["OpsVersion"] ?? "V1").Equals("V2", StringComparison.OrdinalIgnoreCase)
                && opsV2ConfigService != null)
            {
                // ── GET /ops/config/roundtrip ──
                // Call GetConfig then immediately SetConfig with the SAME data to verify
                // that OPS V2 can serialize and deserialize the received object without loss.
                // Returns {isSuccessful, message, data: SetResponse}
                Get["/config/roundtrip"] = parameters =>
                {
                    // Sends the configuration the service just returned straight back through
                    // SetConfig. A failure isolates a serialization problem from anything the UI
                    // adds.
                    try
                    {
                        // No configuration in the response is reported as a failure, and SetConfig
                        // is not attempted.
                        var getResponse = opsV2ConfigService.GetConfigRaw();
                        if (getResponse?.Configuration == null)
                        {
                            return new DirectorResponse { isSuccessful = false, message = "GetConfigRaw returned no configuration" };
                        }

                        // Convert GetResponse to SetRequest — same data, roundtrip
                        var setRequest = new Norrotix.OnSitePayments.Contracts.Configuration.SetRequest();
                        var opsConfig = getResponse.Configuration;
                        // The same section objects are handed over without change, so any
                        // difference SetConfig reports comes from the service itself.
                        if (opsConfig.Common != null) setRequest.Common = opsConfig.Common;
                        if (opsConfig.Payment != null) setRequest.Payment = opsConfig.Payment;
                        if (opsConfig.Gps != null) setRequest.Gps = opsConfig.Gps;
                        if (opsConfig.Hotel != null) setRequest.Hotel = opsConfig.Hotel;
                        if (opsConfig.GiftCard != null) setRequest.GiftCard = opsConfig.GiftCard;

                        // Success means SetConfig accepted the data; the result is returned for
                        // inspection. Note that this applies the current configuration again.
                        var result = opsV2ConfigService.SetConfig(setRequest);
                        return new DirectorResponse { isSuccessful = true, message = "Round-trip successful", data = result };
                    }
                    catch (Exception ex)
                    {
                        // The full exception text, including the stack, is returned because this
                        // route is meant for diagnosis.
                        return new DirectorResponse { isSuccessful = false, message = ex.ToString() };
                    }
                };

                // ── GET /ops/config/test-freedompay-empty ──
                // Sends a minimal FreedomPay SetRequest (empty FccServer/FccClient) so a
                // serialization problem can be told apart from a missing FCC installation.
                Get["/config/test-freedompay-empty"] = parameters =>
                {
                    try
                    {
                        // Builds the smallest FreedomPay request: common fields, provider name,
                        // and empty FCC server and client objects with no tip percentages.
                        var emptyFpCfg = new Norrotix.OnSitePayments.Contracts.Configuration.SetRequest();
                        emptyFpCfg.Common = new Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration
                        {
                            Currency = "usd",
                            PosClientName = "obnevio",
                            PosClientVersion = "1"
                        };
                        emptyFpCfg.Payment = new Norrotix.OnSitePayments.Contracts.Configuration.PaymentConfiguration
                        {
                            PaymentProvider = "FreedomPay"
                        };
                        // If this minimal request also fails, the problem lies outside the values
                        // a user would enter. If it succeeds, the fault is in the posted values.
                        emptyFpCfg.Payment.FreedomPay = new Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayConfiguration
                        {
                            FccConfiguration = new Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectConfiguration
                            {
                                FccServer = new Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectServerConfiguration(),
                                FccClient = new Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration
                                {
                                    SuggestedTipPercentages = null
                                }
                            }
                        };

                        // Like the roundtrip route, this actually applies the minimal
                        // configuration to the service.
                        var result = opsV2ConfigService.SetConfig(emptyFpCfg);
                        return new DirectorResponse { isSuccessful = true, message = "Empty FreedomPay OK", data = result };
                    }
                    catch (Exception ex)
                    {
                        var msg = ex.ToString();
                        // For gRPC errors, the status code and detail are placed in front of the
                        // full exception text.
                        if (ex is Grpc.Core.RpcException rpcEx)
                        {
                            msg = $"gRPC StatusCode={rpcEx.Status.StatusCode} Detail=[{rpcEx.Status.Detail}]\n" + msg;
                        }
                        Logger.Error("[OPS V2] test-freedompay-empty failed: " + msg, ex);
                        return new DirectorResponse { isSuccessful = false, message = msg };
                    }
                };
            }

            // The V1 description is a fixed object built by buildV1Schema, not read from the file.
            // It lists sections and field names with type labels for the front-end editor.
            Get["/config/schema/v1"] = parameters =>
            {
                try { return new DirectorResponse { isSuccessful = true, data = buildV1Schema() }; }
                catch (Exception ex) { Logger.Error("GET /ops/config/schema/v1 failed: " + ex.Message, ex); return new DirectorResponse { isSuccessful = false, message = ex.Message }; }
            };

            // data is null when no V2 service object was injected, even though isSuccessful is
            // true.
            Get["/config/schema/v2"] = parameters =>
            {
                try { return new DirectorResponse { isSuccessful = true, data = buildV2Schema() }; }
                catch (Exception ex) { Logger.Error("GET /ops/config/schema/v2 failed: " + ex.Message, ex); return new DirectorResponse { isSuccessful = false, message = ex.Message }; }
            };

            Get["/config/schema"] = parameters =>
            {
                // Returns both descriptions in one response. An exception from either builder
                // fails the whole request.
                try { return new DirectorResponse { isSuccessful = true, data = new { v1 = (object)buildV1Schema(), v2 = (object)buildV2Schema() } }; }
                catch (Exception ex) { Logger.Error("GET /ops/config/schema failed: " + ex.Message, ex); return new DirectorResponse { isSuccessful = false, message = ex.Message }; }
            };

            /*****************************************
             * Migration endpoints (V1 → V2 upgrade)
             * ***************************************/
            // GET /ops/config/migrate — Returns V1 gateway credentials for migration.
            // Called by the Setup screen when user opts to upgrade from V1 to V2.
            // Response: { isSuccessful: true, data: { canMigrate: bool, v1Config: {...} } }
            Get["/config/migrate"] = parameters =>
            {
                // Offers the V1 configuration for an upgrade only when the V1 file exists and the
                // V2 service is installed. The service does not have to be running.
                try
                {
                    const string v1ConfigPath = @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json";
                    // Without the V1 file there is nothing to migrate, so the response fails
                    // early.
                    if (!File.Exists(v1ConfigPath))
                    {
                        return new DirectorResponse { isSuccessful = false, message = $"V1 config file not found: {v1ConfigPath}" };
                    }

                    // V2 must be installed to accept an upgrade.
                    var v2RunningForMigrate = ServiceController.GetServices()
                        .Any(s => s.ServiceName.Equals("Accesso.OnSitePaymentsV2", StringComparison.OrdinalIgnoreCase));
                    // Installation is tested by looking for the service name among the installed
                    // services. The variable name notwithstanding, its running state is not
                    // checked here.
                    if (!v2RunningForMigrate)
                    {
                        return new DirectorResponse { isSuccessful = false, message = "OPS V2 service ('Accesso.OnSitePaymentsV2') is not installed on this machine. Install OPS V2 before upgrading." };
                    }

                    // The V1 content is embedded as raw JSON text in the envelope below, the same
                    // way GET /config builds its V1 response.
                    var v1Raw = Director.Helpers.MigrationHelper.ReadV1Config();
                    var dataJson = v1Raw.ToString(Newtonsoft.Json.Formatting.None);
                    // canMigrate is always true at this point because both preconditions have
                    // already passed.
                    var envelope = "{\"isSuccessful\":true,\"data\":{\"canMigrate\":true,\"v1Config\":" + dataJson + "}}";

                    // Return as-is — bypass Nancy's default serialization so we
                    // keep the raw JToken property values from the V1 config file.
                    return new Nancy.Response
                    {
                        ContentType = "application/json",
                        Contents = stream =>
                        {
                            var bytes = System.Text.Encoding.UTF8.GetBytes(envelope);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    };
                }
                catch (Exception ex)
                {
                    Logger.Error($"GET /ops/config/migrate failed: {ex.Message}", ex);
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            // GET /ops/config/migrate/validate — Validates migration preconditions and detects warnings.
            // Checks: V2 service installed and running, gateway not supported, incompatible config values.
            // Response: { isSuccessful: true, data: { isSuccessful, errors, warnings, checks } }
            Get["/config/migrate/validate"] = parameters =>
            {
                // The outer isSuccessful only means the checks ran. The verdict is
                // data.isSuccessful, which requires no errors and an existing V1 file. Warnings
                // never block it.
                try
                {
                    // Each entry carries a code, level, message and suggested action so the UI can
                    // list them uniformly.
                    var errors = new List<object>();
                    var warnings = new List<object>();
                    var checks = new Dictionary<string, object>();

                    // Check 1: V1 config file exists
                    const string v1ConfigPath = @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json";
                    // A missing V1 file adds no error entry. It only sets this check, which makes
                    // data.isSuccessful false on its own.
                    var v1Exists = File.Exists(v1ConfigPath);
                    checks["v1ConfigPath"] = v1ConfigPath;
                    checks["v1ConfigExists"] = v1Exists;

                    // Check 2: OPS V2 service is installed and running
                    var v2Service = ServiceController.GetServices()
                        .FirstOrDefault(s => s.ServiceName.Equals("Accesso.OnSitePaymentsV2", StringComparison.OrdinalIgnoreCase));
                    // Despite the name, this is true once the service is installed. The running
                    // state is checked separately below.
                    var v2Running = v2Service != null;
                    checks["v2ServiceInstalled"] = v2Running;
                    if (!v2Running)
                    {
                        errors.Add(new { code = "V2_NOT_INSTALLED", level = "error", message = "OPS V2 service is not installed on this machine", suggestedAction = "Download and install OPS V2 from the ObneVio portal before upgrading" });
                    }
                    else
                    {
                        // A service that is installed but not Running, for example Stopped or
                        // StartPending, adds V2_NOT_RUNNING with the current status in the
                        // message.
                        var v2Status = v2Service!.Status == ServiceControllerStatus.Running;
                        checks["v2ServiceStatus"] = v2Service.Status.ToString();
                        if (!v2Status)
                        {
                            errors.Add(new { code = "V2_NOT_RUNNING", level = "error", message = $"OPS V2 service is installed but not running (status: {v2Service.Status})", suggestedAction = "Start the 'Accesso.OnSitePaymentsV2' Windows service before upgrading" });
                        }
                    }

                    // The file's content is examined only when it exists, so these checks are
                    // never reported for a missing file.
                    if (v1Exists)
                    {
                        // V1 JSON is valid
                        Newtonsoft.Json.Linq.JObject? v1 = null;
                        try
                        {
                            // Any exception while reading or inspecting the V1 configuration is
                            // reported as invalid JSON.
                            v1 = Director.Helpers.MigrationHelper.ReadV1Config();
                            checks["v1ConfigValid"] = true;

                            // Gateway is read as text, and a missing value becomes the string
                            // "null" in checks.
                            var gateway = v1["paymentCommonConfig"]?["Gateway"]?.ToString();
                            checks["currentGateway"] = gateway ?? "null";

                            // Gateway support check
                            var v2SupportedGateways = new[] { "3CxPayment", "Adyen", "FreedomPay", "triPOS", "Windcave" };
                            // The supported list is matched case-sensitively, so "adyen" in lower
                            // case counts as unsupported. An empty gateway is neither supported
                            // nor reported as an error.
                            var isSupportedGateway = !string.IsNullOrEmpty(gateway) && v2SupportedGateways.Contains(gateway);
                            // A gateway outside the list, including "OPS-CS", adds
                            // GATEWAY_NOT_SUPPORTED. For "OPS-CS" the terminal and field checks
                            // below still run.
                            if (!string.IsNullOrEmpty(gateway) && !isSupportedGateway)
                            {
                                errors.Add(new { code = "GATEWAY_NOT_SUPPORTED", level = "error", message = $"Gateway '{gateway}' does not have a V2 upgrade path", suggestedAction = "Contact Contoso support for migration options for this gateway" });
                            }

                            // EMVTerminal incompatibility (DirectUnique/DirectList not supported in V2)
                            if (gateway == "3CxPayment" || gateway == "OPS-CS")
                            {
                                // For both gateway names the terminal mode is read from the
                                // "3CxPayment" section.
                                var emvTerminal = v1["3CxPayment"]?["EMVTerminal"]?.ToString();
                                checks["emvTerminal"] = emvTerminal ?? "null";
                                // Only these two modes are flagged. Any other value, or none,
                                // passes this check.
                                if (emvTerminal == "DirectUnique" || emvTerminal == "DirectList")
                                {
                                    errors.Add(new {
                                        code = "INCOMPATIBLE_EMV_TERMINAL",
                                        level = "error",
                                        message = $"EMVTerminal is set to '{emvTerminal}' which is not supported in V2",
                                        suggestedAction = "V2 only supports 'DirectTerminal' mode. Reconfigure the Planet terminal to use DirectTerminal, or contact support to remain on V1."
                                    });
                                }
                            }

                            // Unused fields that will be dropped (3CxPayment / OPS-CS)
                            if (gateway == "3CxPayment" || gateway == "OPS-CS")
                            {
                                // Each field is listed when its key is present in the section,
                                // whatever its value.
                                var unusedFields = new List<string>();
                                if (v1["3CxPayment"]?["Channel"] != null) unusedFields.Add("Channel");
                                if (v1["3CxPayment"]?["DataLink"] != null) unusedFields.Add("DataLink");
                                if (v1["3CxPayment"]?["EnablePayAtTable"] != null) unusedFields.Add("EnablePayAtTable");

                                // The unused-field notice is informational. It goes to warnings
                                // and does not affect data.isSuccessful.
                                if (unusedFields.Count > 0)
                                {
                                    warnings.Add(new { code = "UNUSED_FIELDS_WILL_DROP", level = "info", message = $"{unusedFields.Count} configuration field(s) will not migrate: {string.Join(", ", unusedFields)}", suggestedAction = "These fields are not used in V1 and are safe to drop" });
                                }
                            }
                        }
                        catch (Exception jsonEx)
                        {
                            // Parse details are kept in checks while the error entry carries the
                            // user-facing text.
                            checks["v1ConfigValid"] = false;
                            checks["v1ConfigError"] = jsonEx.Message;
                            errors.Add(new { code = "V1_CONFIG_INVALID_JSON", level = "error", message = "V1 configuration file is corrupted or contains invalid JSON", suggestedAction = "Repair the V1 configuration file before attempting upgrade" });
                        }
                    }

                    // For example, an installed but stopped V2 service with a valid Adyen config
                    // gives isSuccessful false with one V2_NOT_RUNNING error.
                    var result = new {
                        isSuccessful = errors.Count == 0 && v1Exists,
                        errors = errors,
                        warnings = warnings,
                        checks = checks
                    };

                    // The outer flag stays true so the client always receives the full error,
                    // warning and check lists.
                    return new DirectorResponse { isSuccessful = true, data = result };
                }
                catch (Exception ex)
                {
                    Logger.Error($"GET /ops/config/migrate/validate failed: {ex.Message}", ex);
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            /*****************************************
             * Version endpoints — universal, work in both V1 and V2 mode
             * ***************************************/
            Get["/status"] = parameters =>
            {
                // Reports the state of the Windows service for the configured OpsVersion, and logs
                // to the UI only when running flips.
                try
                {
                    // The service name follows the OpsVersion setting, matching the choice made in
                    // /restartOpsService.
                    var serviceName = (ConfigurationManager.AppSettings["OpsVersion"] ?? "V1")
                        .Equals("V2", StringComparison.OrdinalIgnoreCase)
                        ? "Accesso.OnSitePaymentsV2"
                        : "Accesso.OnsitePaymentService";
                    // Reading Status for a service that is not installed throws. That failure is
                    // logged as a warning below and returned as isSuccessful false.
                    using (var sc = new ServiceController(serviceName))
                    {
                        var status = sc.Status.ToString();
                        // Only Running counts as running. Start and stop pending states are
                        // reported as not running.
                        var running = sc.Status == ServiceControllerStatus.Running;
                        // LastOpsServiceRunningStatus is also read by /pinPadAvailable to print
                        // the combined ready line. Updating it here keeps the two routes in step.
                        if (running != directorConfig.LastOpsServiceRunningStatus)
                        {
                            directorConfig.LastOpsServiceRunningStatus = running;
                            var v = ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";
                            if (running)
                            {
                                Bootstrapper.LogToUi($"[OPS {v}] Service is running ✔");
                                if (directorConfig.LastPinPadAvailableStatus == true)
                                    Bootstrapper.LogToUi($"[OPS {v}] ✅ Service running and payment terminal connected.");
                            }
                            else
                            {
                                Bootstrapper.LogToUi($"[OPS {v}] ⚠ Service stopped (status: {status}).");
                            }
                        }
                        // data.status is the ServiceControllerStatus name, for example "Stopped",
                        // and data.serviceRunning is the boolean derived from it.
                        return new DirectorResponse { isSuccessful = true, message = running ? $"OPS {ConfigurationManager.AppSettings["OpsVersion"] ?? "V1"} service is running" : $"OPS {ConfigurationManager.AppSettings["OpsVersion"] ?? "V1"} service status: {status}", data = new { serviceName = serviceName, status = status, serviceRunning = running } };
                    }
                }
                catch (Exception ex)
                {
                    // Logged at warning level because a missing service is an expected state, not
                    // a crash.
                    Logger.Warn("GET /ops/status ServiceController query failed: " + ex.Message);
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            // Reports the configured OpsVersion and whether Director runs elevated. productionMode
            // is simply the administrator check.
            Get["/version"] = parameters =>
            {
                // A missing setting is reported as V1, consistent with every other use of
                // OpsVersion.
                var opsVer = ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";
                var isProductionMode = Bootstrapper.IsRunningAsAdmin();
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message      = "Version retrieved",
                    data         = new { version = opsVer, productionMode = isProductionMode }
                };
            };

            // Persists the new OpsVersion and restarts the whole application so that every route
            // and module sees the new mode.
            Post["/version"] = parameters =>
            {
                try
                {
                    // Binding an empty or unexpected body yields values that fail the check below
                    // instead of throwing.
                    var body = this.Bind<OpsVersionRequest>();
                    // Matching is exact and case-sensitive, so "v2" is rejected even though other
                    // routes accept it in any case.
                    if (body == null || (body.version != "V1" && body.version != "V2"))
                    {
                        return new DirectorResponse
                        {
                            isSuccessful = false,
                            message      = "Invalid version. Must be V1 or V2."
                        };
                    }

                    // Update app.config with new version
                    var config   = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                    // The key must already exist in the executable's config file. If it does not,
                    // the indexer returns null, and the resulting exception ends in the catch with
                    // nothing saved.
                    config.AppSettings.Settings["OpsVersion"].Value = body.version;
                    // Only modified settings are written back to the config file.
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    // The refresh makes ConfigurationManager.AppSettings return the new value in
                    // this process straight away, even before the restart.
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");

                    Bootstrapper.LogToUi($"[OPS] OpsVersion changed to {body.version}. Restarting Director...");
                    Logger.Info($"OpsVersion changed to {body.version} via admin UI. Scheduling restart.");

                    // Schedule restart after a short delay so the HTTP response can be sent first
                    Bootstrapper.WriteRestartMessage($"[OPS] OpsVersion was changed to {body.version} and Director was restarted.");
                    // The restart runs on a background task after a short delay so that this
                    // response can reach the client before the application exits.
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        // 800 ms is the only grace period. If a slow client has not received the
                        // response by then, it sees a dropped connection.
                        await System.Threading.Tasks.Task.Delay(800);
                        Application.Restart();
                    });

                    // restarting true tells the front end to expect the server to go away and come
                    // back.
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message      = $"OpsVersion set to {body.version}. Director is restarting...",
                        data         = new { version = body.version, restarting = true }
                    };
                }
                catch (Exception ex)
                {
                    Logger.Error("POST /ops/version failed: " + ex.Message, ex);
                    return new DirectorResponse
                    {
                        isSuccessful = false,
                        message      = ex.Message
                    };
                }
            };

            /*****************************************
             * Version detection — auto-detect installed OPS (V1 or V2)
             * ***************************************/
            Get["/detect-installation"] = (parameters) =>
            {
                // Installation is judged by a file or a registered service for each version.
                // Either one is enough for that version to count as installed.
                var v1FileExists = File.Exists(@"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json");
                // The service list is queried twice, once per version, so each call enumerates all
                // services twice.
                var v1ServiceExists = ServiceController.GetServices().Any(s => s.ServiceName.Equals("Accesso.OnsitePaymentService", StringComparison.OrdinalIgnoreCase));
                // V2 presence is checked by its executable rather than a config file.
                var v2FileExists = File.Exists(@"C:\Program Files (x86)\ShoWare\OnsitePaymentsV2\Accesso.OnSitePaymentsV2.exe");
                var v2ServiceExists = ServiceController.GetServices().Any(s => s.ServiceName.Equals("Accesso.OnSitePaymentsV2", StringComparison.OrdinalIgnoreCase));

                var configuredVersion = ConfigurationManager.AppSettings["OpsVersion"] ?? "V1";
                string detectedVersion;
                string message;

                // V2 wins whenever any V2 trace exists, even with V1 still present. For example,
                // V2 service plus V1 file gives "V2" with the "both installed" message.
                if (v2FileExists || v2ServiceExists)
                {
                    detectedVersion = "V2";
                    message = v1FileExists || v1ServiceExists ? "Both V1 and V2 are installed; V2 preferred" : "V2 installation found";
                }
                else if (v1FileExists || v1ServiceExists)
                {
                    detectedVersion = "V1";
                    message = "V1 installation found; V2 not installed";
                }
                else
                {
                    // With nothing installed, the configured setting is echoed back, so
                    // detectedVersion alone cannot tell the caller that nothing was found;
                    // v1Installed and v2Installed are both false in that case.
                    detectedVersion = configuredVersion;
                    message = "No installation detected; using current configured version";
                }

                // Log to Director log only when the detected version changes
                if (detectedVersion != _lastDetectedVersion)
                {
                    // _lastDetectedVersion is static, so the change check spans all module
                    // instances. The first call after start always logs because the field starts
                    // as null.
                    _lastDetectedVersion = detectedVersion;
                    Logger.Info($"[detect-installation] Detected: {detectedVersion} — {message}");
                }

                // detectedVersion is only reported. It does not change OpsVersion; that happens
                // through POST /version.
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = "Installation detected",
                    data = new
                    {
                        detectedVersion = detectedVersion,
                        v1Installed = v1FileExists || v1ServiceExists,
                        v2Installed = v2FileExists || v2ServiceExists,
                        message = message
                    }
                };
            };
        }

        /// <summary>
        /// Reads the last <paramref name="maxBytes"/> bytes of <paramref name="filePath"/> as UTF-8.
        /// </summary>
        private static string ReadTailUtf8(string filePath, int maxBytes = 500_000)
        {
            // Opened with FileShare.ReadWrite so a file still held open by its writer can be read.
            using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // For example, with a 600,000-byte file and the default 500,000, reading starts at
            // byte 100,000. Files at or under the limit are read from byte 0 and returned whole,
            // without a marker.
            long start = Math.Max(0, fs.Length - maxBytes);
            fs.Seek(start, SeekOrigin.Begin);
            using var reader = new StreamReader(fs, Encoding.UTF8);
            string content = reader.ReadToEnd();
            // A start past byte 0 usually lands inside a line, or inside a multi-byte UTF-8
            // sequence, so the text up to the first newline is dropped.
            if (start > 0)
            {
                // Drop the first partial line so we start on a clean line boundary
                int firstNewline = content.IndexOf('\n');
                // If no newline is found, the whole partial text is kept as it is.
                if (firstNewline >= 0)
                    content = content.Substring(firstNewline + 1);
                // Integer division rounds down, so the default 500,000 bytes is shown as 488 KB in
                // the marker.
                content = $"[...truncated, showing last {maxBytes / 1024} KB...]\r\n" + content;
            }
            return content;
        }
    }
}
