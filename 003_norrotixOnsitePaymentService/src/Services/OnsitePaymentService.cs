/*
 * Wraps a card-terminal gateway reached over HTTP with XML bodies and maps its replies to
 * AuthorizationResponse, alongside plain field-only data classes for payment operations. A sale in
 * WindcaveBase runs in three steps. MakeSaleRequest posts a Purchase. It then polls
 * MakeStatusRequest with the same reference until the reply reports Complete == 1 or
 * MaxStatusThreadSeconds passes. CreateAuthorizationResponse then fills the caller's response
 * object in place. The button and receipt calls are single posts that return the deserialized
 * reply. Every request reads its credentials, station and URL from the one WindcavePayment
 * instance built in the constructor, and every logged body has the API key masked first.
 */
using norrotix.OnsitePaymentCommon;
using norrotix.OnsitePaymentCommon.Models;
using norrotix.OnsitePaymentCommon.Utilities;
using OPS;
using Grpc.Core;
using Newtonsoft.Json;
using Serilog;
using Valrirex.Library;
using System;
using System.Net.Http;
using System.Text;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Serialization;


namespace norrotix.OnsitePaymentService.Services
{
    #region Helper Class Definitions

    /// <summary>
    /// Data holder with public fields only; each amount is a double. Newtonsoft.Json, which this
    /// file imports, writes public fields under their exact names, so renaming a field here changes
    /// the key on the wire if these objects are serialized that way.
    /// </summary>
    public class StoreExternalTransaction
    {
        public double authAmount; 
        public string cardExpireDate; 
        public string cardType; 
        public string deviceTxnType; 
        public string gatewayTxnReference; 
        public string maskedPan;
        public int merchantId;
        public string paymentStatus;
        public string paymentTime;
        public string paymentMethod;
        public string receiptTxnReference; 
        public string terminalId; 
        public string token;
        public string devicePaymentResult;
        public string approvalCode;
        public double captureAmount;
        public string clientTxnReference;
        public string customerId;
        public bool dccUsed;
        public string instrumentId; 
        public string orderId;
        public string ewalletType;
        public bool recurring;
        public long paymentIndex;
        public string offlineAuthId;
    }

    /// <summary>
    /// Holds a payment reference string and an authId as a long, in contrast to the int auth_id in
    /// the Svc response classes below.
    /// </summary>
    public class StoreExternalResponseClass
    {
        public string paymentReference;
        public long authId;
    }

    /// <summary>
    /// Carries a refund amount together with a tax reference id; it has no card or payment
    /// reference of its own.
    /// </summary>
    public class RefundPaymentClass 
    {
        public double amount;
        public long taxReferenceId;
    }

    /// <summary>
    /// Mixes snake_case and camelCase field names, which must stay as they are if they are
    /// serialized by name. cartItems nests CartItemClass entries, and the array may be null when
    /// nothing sets it.
    /// </summary>
    public class SubsequentPaymentRequestClass
    {
        public double authTotal;
        public string customerId;
        public CartItemClass[] cartItems;
        public int payment_index;
        public string paymentReference;
        public string recurring_type;
        public int totalInstallmentCount;
        public double feeTotal;
        public int merchant_id;
        public string offline_auth_id;
    }

    /// <summary>
    /// One cart line: quantity and unitPrice sit alongside a separate taxAmount, and taxIncluded is
    /// a flag kept next to them.
    /// </summary>
    public class CartItemClass
    {
        public string productSKU;
        public string productName;
        public int quantity;
        public double unitPrice;
        public string productDescription;
        public double taxAmount;
        public bool taxIncluded;
        public string productCode;
    }

    /// <summary>
    /// Carries two error shapes side by side: error_code and error_msg, plus the separate
    /// errorMessage and hasFailed pair. A reader has to check which pair the producer fills.
    /// </summary>
    public class SubsequentPaymentResponseClass
    {
        public double amount;
        public string approval_code;
        public string approval_text;
        public int auth_id;
        public string auth_timestamp;
        public string avs_response;
        public string card_expire_date;
        public string card_last_four;
        public string card_type_code;
        public string customer_token;
        public string cvv2_response;
        public string error_code;
        public string error_msg;
        public int ignore_avs;
        public int ignore_cvv;
        public string instrument_id;
        public string masked_pan;
        public string recon_id;
        public string response_code;
        public string status;
        public long token_id;
        public string errorMessage;
        public bool hasFailed;
        public string paymentReference;
    }

    /// <summary>
    /// Reply shape for a refund; status and the error pair are strings, so no value is checked or
    /// limited here.
    /// </summary>
    public class RefundPaymentResponseClass
    {
        public string refundReference;
        public string cardLastFour;
        public string expireDate;
        public string cardTypeCode;
        public string status;
        public string error_code;
        public string error_msg;
    }

    /// <summary>
    /// Void reply: a status string and the error pair, plus one extra error-name field.
    /// </summary>
    public class VoidPaymentResponseClass
    {
        public string status;
        public string error_code;
        public string error_msg;
        public string cepay_error_name;
    }

    /// <summary>
    /// The Svc classes below come in request and response pairs for stored-value card operations.
    /// Requests carry merchant_id as a string. Responses repeat a common set of fields (status,
    /// provider, balance, currency, references, error pair), with only a few extras in each.
    /// </summary>
    public class SvcPrecheckRequestClass
    {
        public string merchant_id;
        public string check_type;
        public double amount;
        public string card_number;
        public string pin;
        public int provider_id;
    }

    public class SvcPrecheckResponseClass
    {
        public string status;
        public int provider_id;
        public string transaction_time;
        public double balance;
        public string currency;
        public string paymentReference;
        public int auth_id;
        public string error_msg;
        public string error_code;
        public string masked_card_number;
        public string provider_name;
    }

    public class SvcRegisterRequestClass
    {
        public string merchant_id;
        public double amount;
        public string paymentReference;
    }

    /// <summary>
    /// Unlike most responses, this one returns the full card_number and pin instead of only a
    /// masked number.
    /// </summary>
    public class SvcRegisterResponseClass
    {
        public string status;
        public int provider_id;
        public string transaction_time;
        public double balance;
        public string currency;
        public string card_number;
        public string pin;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string provider_name;
        public string error_msg;
        public string error_code;
    }

    /// <summary>
    /// request_type is a free string; nothing in this class limits its values.
    /// </summary>
    public class SvcPreAuthRequestClass
    {
        public string request_type;
        public string merchant_id;
        public double amount;
        public string card_number;
        public string pin;
    }

    public class SvcPreAuthResponseClass
    {
        public string status;
        public int provider_id;
        public string transaction_time;
        public double balance;
        public string currency;
        public string masked_card_number;
        public string reference;
        public string paymentReference;
        public int auth_id;
        /// <summary>
        /// pre_auth_balance is reported separately from balance.
        /// </summary>
        public double pre_auth_balance;
        public string error_msg;
        public string error_code;
        public string provider_name;
    } 

    public class SvcCaptureRequestClass
    {
        public string paymentReference;
        public string orderId;
        public double amount;
    }

    public class SvcCaptureResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public double pre_auth_balance;
        public string masked_card_number;
        public string card_expire_date;
        public string error_msg;
        public string error_code;
        public string reference;
        public string paymentReference;
        public int auth_id;
    }

    public class SvcBalanceInquiryRequestClass
    {
        public string merchant_id;
        public string card_number;
        public string pin;
    }

    public class SvcBalanceInquiryResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public string card_expire_date;
        public string masked_card_number;
        public string reference;
        public string paymentReference;
        public string guest_no;
        public string error_msg;
        public string error_code;
    }

    /// <summary>
    /// Same field layout as the other Svc responses, with auth_id but no card_expire_date.
    /// </summary>
    public class SvcReloadResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public string masked_card_number;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string error_msg;
        public string error_code;
    }

    public class SvcActivateResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public string masked_card_number;
        public string pin;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string error_msg;
        public string error_code;
    }

    /// <summary>
    /// Identifies the card by card_reference_code and not by number and pin.
    /// </summary>
    public class SvcActivateRequestClass
    {
        public string merchant_id;
        public double amount;
        public string paymentReference;
        public string card_reference_code;
        public string request_type;
    }

    public class SvcCancelRequestClass
    {
        public string merchant_id;
        public string paymentReference;
        public double amount;
    }

    public class SvcCancelResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public string masked_card_number;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string card_expire_date;
        public string guest_no;
        public string error_msg;
        public string error_code;
    }

    /// <summary>
    /// card_status is sent as a free string with the card number and pin.
    /// </summary>
    public class SvcVoidRequestClass
    {
        public string merchant_id;
        public string card_number;
        public string pin;
        public string card_status;
    }

    public class SvcVoidResponseClass
    {
        public string status;
        public int provider_id;
        public string transaction_time;
        public double balance;
        public string currency;
        public string masked_card_number;
        public string provider_name;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string error_msg;
        public string error_code;
    }

    /// <summary>
    /// A reversal is keyed only by paymentReference; no amount or merchant is sent.
    /// </summary>
    public class SvcReversalRequestClass
    {
        public string paymentReference;
    }

    public class SvcReversalResponseClass
    {
        public string status;
        public int provider_id;
        public string provider_name;
        public string transaction_time;
        public double balance;
        public string currency;
        public string card_expire_date;
        public string masked_card_number;
        public string reference;
        public string paymentReference;
        public int auth_id;
        public string guest_no;
        public string error_msg;
        public string error_code;
    }

    #endregion

    /// <summary>
    /// Each public method builds an ScrRequest, serializes it to XML, posts it to
    /// WindcavePayment.APIURL and deserializes the ScrResponse. A non-success HTTP status throws
    /// through EnsureSuccessStatusCode.
    /// </summary>
    public class WindcaveBase : IWindcaveBase
    {
        /// <summary>
        /// Created once per instance from Program.Configuration. The credentials, station, device,
        /// currency and polling limit used by every request all come from here.
        /// </summary>
        private norrotix.OnsitePaymentCommon.WindcavePayment WindcavePayment { get; }
        /// <summary>
        /// Per-request HttpClient timeout in seconds. Only MakeStatusRequest applies it, so the
        /// other posts keep HttpClient's default timeout.
        /// </summary>
        private static readonly int _statusTimeout = 30;
        /// <summary>
        /// Label passed to the monitor display for the initial sale reply and for every status
        /// reply, so both show up under the same name.
        /// </summary>
        private static readonly string _funcName = "DisplayWindcaveButtonRequest";

        public WindcaveBase() 
        { 
            WindcavePayment = new norrotix.OnsitePaymentCommon.WindcavePayment(Program.Configuration);
        }

        /// <summary>
        /// Windcave send sale request 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<AuthorizationResponse> MakeSaleRequest(SaleRequest request)
        {
            Program.logger.Information("Windcave Sale request received");

            var authorizationResponse = new AuthorizationResponse();

            try
            {
                //Windcave Sale request objects
                var scrRequest = new ScrRequest
                {
                    User = WindcavePayment.APIUser,
                    Key = WindcavePayment.APIKey,
                    DeviceId = request.PinPadId == 0 ? WindcavePayment.DeviceId : $"{request.PinPadId}",
                    TxnType = "Purchase",
                    Station = WindcavePayment.Station,
                    TxnRef = request.ReferenceNumber,
                    PosName = WindcavePayment.POSName,
                    VendorId = WindcavePayment.VendorId,
                    Amount = request.TransactionAmount.ToString("0.00"),
                    Cur = WindcavePayment.Currency,
                };

                var xmlRequest = XMLHelper.SerializeToXml(scrRequest);

                // The body contains the API key in plain text, so it is masked before logging.
                Program.logger.Information("Post Body: {xmlRequest}", MaskApiKey(xmlRequest));
                var content = new StringContent(xmlRequest, Encoding.UTF8, "application/xml");

                using (var client = new HttpClient())
                {
                    var response = await client.PostAsync(WindcavePayment.APIURL, content);

                    // The polling window starts after the initial post has returned, so time spent
                    // waiting on that post is not counted against MaxStatusThreadSeconds.
                    DateTime startTime = DateTime.Now;

                    response.EnsureSuccessStatusCode();
                    
                    string responseBody = await response.Content.ReadAsStringAsync();

                    Program.logger.Information("Initial Windcave Sale Request Response: {responseBody}", responseBody);

                    MonitorSynchronousClient.DisplayMessageOnMonitor(responseBody, _funcName, false);

                    ScrResponse? scrResponse = XMLHelper.DeserializeFromXml<ScrResponse>(responseBody);

                    //Keep checking with Windcave until transaction has completed or the max seconds for checking the status has passed.
                    while ((scrResponse?.Complete != 1) && ((DateTime.Now - startTime).TotalSeconds < WindcavePayment.MaxStatusThreadSeconds))
                    {
                        scrResponse = await MakeStatusRequest(request.ReferenceNumber);
                    }

                    // The response object is filled in place, and the returned bool is not used.
                    CreateAuthorizationResponse(scrResponse, authorizationResponse);
                }
            }
            catch (Exception ex)
            {
                Program.logger.Error("Windcave MakeSaleRequest failed - " + ex.Message);
                Program.logger.Error(ex.StackTrace);

                PopulateErrorMessage(authorizationResponse, ex.Message);
            }

            Program.logger.Information("Windcave Sale request completed");

            return authorizationResponse;
        }

        /// <summary>
        /// Replaces every occurrence of the key with asterisks. An empty key returns the text
        /// unchanged, since string.Replace throws on an empty search string.
        /// </summary>
        private string MaskApiKey(string xmlRequest)
        {
            string apiKey = WindcavePayment.APIKey;
            if (string.IsNullOrEmpty(xmlRequest) || string.IsNullOrEmpty(apiKey))
            {
                return xmlRequest;
            }

            return xmlRequest.Replace(apiKey, "****");
        }

        /// <summary>
        /// Writes the same message to both Errors and RawResponse, so any raw reply stored earlier
        /// is overwritten.
        /// </summary>
        private static void PopulateErrorMessage(AuthorizationResponse authorizationResponse, string errorMessage)
        {
            authorizationResponse.IsApproved = false;
            authorizationResponse.HasErrors = true;
            authorizationResponse.Errors = errorMessage;
            authorizationResponse.RawResponse = errorMessage;
        }

        private bool CreateAuthorizationResponse(ScrResponse? scrResponse, AuthorizationResponse authorizationResponse)
        {
            Program.logger.Information("CreateAuthorizationResponse started");

            // Set first so the serialized reply is kept on the success path. The error branches
            // below replace it with their message.
            authorizationResponse.RawResponse = XMLHelper.SerializeToXml<ScrResponse>(scrResponse);

            // Success needs both Complete == 1 and a Result. IsApproved is set on its own from AP
            // == 1, so StatusCode can be "Success" while IsApproved is false.
            if (scrResponse?.Complete == 1 && scrResponse.Result != null)
            {
                authorizationResponse.StatusCode = "Success";
                authorizationResponse.AccountNumber = scrResponse.Result.CN;
                authorizationResponse.ApprovalNumber = scrResponse.Result.AC;
                // The reply amounts are integer minor units divided by 100, e.g. "1250" becomes
                // 12.5. Text that is missing or does not parse gives 0.
                authorizationResponse.TipAmount = double.TryParse(scrResponse.Result?.AmtT, out double tipAmount) ? tipAmount / 100 : 0d;
                var amountApproved = (double.TryParse(scrResponse.Result?.AmtA, out double amount) ? amount / 100 : 0d);
                // The one approved figure is copied to subtotal, total and approved amount; the
                // tip is not subtracted from any of them.
                authorizationResponse.SubTotalAmount = authorizationResponse.TotalAmount = authorizationResponse.ApprovedAmount = amountApproved;
                authorizationResponse.CardHolderName = scrResponse.Result.CH;

                // CardLogo takes the first three characters of CT; if CT is shorter or empty, it
                // becomes an empty string.
                if (!string.IsNullOrEmpty(scrResponse.Result.CT) && scrResponse.Result.CT.Length >= 3)
                {
                    authorizationResponse.CardLogo = scrResponse.Result.CT.Substring(0, 3);
                }
                else
                {
                    authorizationResponse.CardLogo = string.Empty;
                }
                
                // Reformats the compact yyyyMMddHHmmss text into an ISO-style string. A DT value
                // that does not match throws FormatException to the caller.
                authorizationResponse.TransactionDateTime = (DateTime.ParseExact(scrResponse.Result.DT, "yyyyMMddHHmmss", null)).ToString("yyyy-MM-ddTHH:mm:ss");
                authorizationResponse.CurrencyCode = WindcavePayment.Currency;
                authorizationResponse.PaymentAccountId = scrResponse.Result.DBID ?? string.Empty;
                authorizationResponse.IsApproved = (scrResponse.Result.AP == 1);
                
                // The first two characters of CED become the month and the rest the year, e.g.
                // "1226" gives month "12" and year "26". Values shorter than four characters leave
                // both empty.
                if (!string.IsNullOrEmpty(scrResponse.Result.CED) && scrResponse.Result.CED.Length >= 4)
                {
                    authorizationResponse.ExpirationMonth = scrResponse.Result.CED.Substring(0, 2);
                    authorizationResponse.ExpirationYear = scrResponse.Result.CED.Substring(2, scrResponse.Result.CED.Length - 2);
                }
                else
                {
                    authorizationResponse.ExpirationMonth = string.Empty;
                    authorizationResponse.ExpirationYear = string.Empty;
                }
                                 
                authorizationResponse.EntryMode = "N/A";

                authorizationResponse.Emv = new OPS.Emv
                {
                    ReceiptText = scrResponse.Rcpt ?? string.Empty
                };

                // The processor block reuses the approval number and the "Success" status text;
                // the reference comes from TR, or an empty string if TR is null.
                authorizationResponse.Processor = new OPS.Processor
                {
                    ProcessorResponseCode = authorizationResponse.ApprovalNumber,
                    ProcessorResponseMessage = authorizationResponse.StatusCode,
                    ProcessorReferenceNumber = scrResponse.Result.TR ?? string.Empty
                };
            }
            else
            {
                authorizationResponse.StatusCode = "Failure";

                // Complete == 0 here means polling ended before the transaction finished.
                if (scrResponse?.Complete == 0)
                {
                    PopulateErrorMessage(authorizationResponse, "Windcave MakeSaleRequest timeout");
                }

                // A finished reply with no Result takes its message from the ReCo code. If
                // scrResponse is null or Complete has any other value, only StatusCode is set in
                // this branch.
                if (scrResponse?.Complete == 1 && scrResponse.Result == null)
                {
                    PopulateErrorMessage(authorizationResponse, GetErrorMessageFromErrorCode(scrResponse.ReCo)!);
                }
            }
            Program.logger.Information("CreateAuthorizationResponse completed");

            return true;
        }

        /// <summary>
        /// Maps a reply code to fixed text. The combined labels "PB/PC" and "PD/PE/PF" are matched
        /// as literal strings as well as their single codes. Any other value, null included, falls
        /// to the default and is interpolated into the message; null interpolates as empty text.
        /// </summary>
        internal static string GetErrorMessageFromErrorCode(string errorCode)
        {
            switch (errorCode)
            {
                case "P4":
                    return "PosDeviceId is greater than 32 characters";
                case "P5":
                    return "PosDeviceId not matched";
                case "P7":
                    return "Invalid transaction type";
                case "P8":
                    return "Authentication error";
                case "P9":
                    return "Authentication error—Station Id mismatch";
                case "PA":
                    return "Status request erro";
                case "PB":
                case "PB/PC":
                    return "PosDeviceId not matched";
                case "PC":
                    return "Existing Txn In progress";
                case "PD":
                case "PE":
                case "PF":
                case "PD/PE/PF":
                    return "SCRHIT Transmit Error";
                case "PG":
                    return "Init Wait Timeout";
                case "PJ":
                    return "TxnRef not matched";
                case "PK":
                    return "SCRHIT not enabled";
                case "PL":
                    return "Invalid input parameter";
                case "PM":
                    return "Txn type not allowed";
                case "PO":
                    return "Invalid Station Id";
                case "TQ":
                    return "HIT Start Failed";
                default:
                    return $"Unrecognized error code {errorCode}";
            }
        }

        /// <summary>
        /// Windcave Status request 
        /// </summary>
        /// <param name="txnRef"></param>
        /// <returns></returns>
        public async Task<ScrResponse> MakeStatusRequest(string txnRef)
        {
            // Unlike MakeSaleRequest, this has no catch, so HTTP, timeout and XML errors reach the
            // caller. During a sale, that is MakeSaleRequest's catch. The request carries only the
            // credentials, station and TxnRef, with no device or amount.
            Program.logger.Information("Windcave Status request received");

            using var client = new HttpClient();
            try
            {
                // Each status poll gives up after _statusTimeout seconds, e.g. 30, and throws.
                // That exception ends the whole sale polling loop through the caller's catch.
                client.Timeout = TimeSpan.FromSeconds(_statusTimeout);

                //Windcave Status request objects
                var scrRequest = new ScrRequest
                {
                    User = WindcavePayment.APIUser,
                    Key = WindcavePayment.APIKey,
                    TxnType = "Status",
                    Station = WindcavePayment.Station,
                    TxnRef = txnRef
                };


                var xmlRequest = XMLHelper.SerializeToXml(scrRequest);

                Program.logger.Information("Post Body: {xmlRequest}", MaskApiKey(xmlRequest));
                var content = new StringContent(xmlRequest, Encoding.UTF8, "application/xml");

                var response = await client.PostAsync(WindcavePayment.APIURL, content);

                response.EnsureSuccessStatusCode();

                string responseBody = await response.Content.ReadAsStringAsync();

                Program.logger.Information("Windcave Status Request Response: {responseBody}", responseBody);

                // Status replies go to the monitor under the same _funcName as the initial sale
                // reply.
                MonitorSynchronousClient.DisplayMessageOnMonitor(responseBody, _funcName, false);

                ScrResponse? scrResponse = XMLHelper.DeserializeFromXml<ScrResponse>(responseBody);

                Program.logger.Information("Windcave Status request completed");

                // The deserialized reply may be null even though the return type is not marked
                // nullable.
                return scrResponse;
            }
            finally
            {
                client?.Dispose();
            }
        }
         
        /// <summary>
        /// Windcave send a UI Bn request 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ScrResponse?> MakeButtonRequest(PinPadButtonRequest request)
        {
            // Sends a UI request with UiType "Bn", passing the button name and value for the given
            // reference. Errors are not caught, and the reply is not sent to the monitor display.
            Program.logger.Information("Windcave Make Button request received");

            using var client = new HttpClient();
            try
            {
                //Windcave Button request objects
                var scrRequest = new ScrRequest
                {
                    User = WindcavePayment.APIUser,
                    Key = WindcavePayment.APIKey,
                    TxnType = "UI",
                    UiType = "Bn",
                    Station = WindcavePayment.Station,
                    Name = request.ButtonName,
                    Val = request.ButtonValue,
                    TxnRef = request.ReferenceNumber,
                };

                var xmlRequest = XMLHelper.SerializeToXml(scrRequest);

                Program.logger.Information("Post Body: {xmlRequest}", MaskApiKey(xmlRequest));
                var content = new StringContent(xmlRequest, Encoding.UTF8, "application/xml");

                var response = await client.PostAsync(WindcavePayment.APIURL, content);

                response.EnsureSuccessStatusCode();

                string responseBody = await response.Content.ReadAsStringAsync();

                Program.logger.Information("Windcave Make Button Request Response: {responseBody}", responseBody);

                ScrResponse? scrResponse = XMLHelper.DeserializeFromXml<ScrResponse>(responseBody);

                Program.logger.Information("Windcave Make Button request completed");

                // Returned as deserialized, possibly null. The caller must check the reply itself,
                // since no success mapping is done here.
                return scrResponse;
            }
            finally
            {
                client?.Dispose();
            }
        }

        /// <summary>
        /// Windcave Receipt Request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ScrResponse?> MakeReceiptRequest(WindcaveReceiptRequest request)
        {
            // Requests a receipt for a reference. Errors propagate to the caller, and the raw
            // ScrResponse is returned without mapping.
            Program.logger.Information("Windcave Make Receipt request received");

            using var client = new HttpClient(); 
            try
            {
                //Windcave Receipt request objects
                var scrRequest = new ScrRequest
                {
                    User = WindcavePayment.APIUser,
                    Key = WindcavePayment.APIKey,
                    TxnType = "Receipt",
                    Station = WindcavePayment.Station,
                    TxnRef = request.ReferenceNumber,
                    DuplicateFlag = request.DuplicateFlag == true ? 1 : 0,
                    ReceiptType = request.ReceiptType!
                };

                var xmlRequest = XMLHelper.SerializeToXml(scrRequest);

                Program.logger.Information("Post Body: {xmlRequest}", MaskApiKey(xmlRequest));
                var content = new StringContent(xmlRequest, Encoding.UTF8, "application/xml");

                var response = await client.PostAsync(WindcavePayment.APIURL, content);

                response.EnsureSuccessStatusCode();

                string responseBody = await response.Content.ReadAsStringAsync();

                Program.logger.Information("Windcave Make Receipt Request Response: {responseBody}", responseBody);

                ScrResponse? scrResponse = XMLHelper.DeserializeFromXml<ScrResponse>(responseBody);

                Program.logger.Information("Windcave Make Receipt request completed");

                return scrResponse;
            }
            finally
            {
                client?.Dispose();
            }
        }
    }
}
