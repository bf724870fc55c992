/*
 * Connects card operations to a payment gateway that takes XML over HTTP POST, and pay-at-table
 * operations to a SOAP check-mirror service. Most card methods fill a POSRequest from the incoming
 * request and from settings read in the constructor. They post it through SendRequest, deserialize
 * the reply into POSResponse and copy its fields onto an OPS response with a Create*Response
 * helper. Each pay-at-table method returns HasFailed when that feature is off, and otherwise
 * blocks on its SOAP calls. The pinPadLane field carries the last positive lane id into later
 * requests. An HTTP timeout, or a cancelled status on a sale, authorization, refund or reversal,
 * posts a Cancel to the gateway.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using FreedomPayPAT;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// One instance holds the gateway and pay-at-table settings for its whole lifetime. Of the
    /// instance fields, only pinPadLane and the public terminalId can change after construction.
    /// The methods block on network calls, and calls running at the same time on one instance share
    /// that lane field.
    /// </summary>
    public class FreedomPayBase
    {
        /// <summary>
        /// Replaced in the constructor by the address and port joined with a colon. Every gateway
        /// POST in this class goes to this value, cancels included.
        /// </summary>
        private string url = "http://127.0.0.1:1011";
        private string port = "";
        /// <summary>
        /// patURL and patPort are joined as patURL + ':' + patPort + '/checkmirror/pos' in each
        /// pay-at-table method, so the URL setting should hold the scheme and host without a port.
        /// </summary>
        private string patURL = "http://localhost";
        private string patPort = "8083";
        /// <summary>
        /// Only a configured value equal to 'true', ignoring case, turns pay-at-table on. Any other
        /// value, or no value, leaves it false, and each PAT method then returns HasFailed without
        /// calling the service.
        /// </summary>
        private bool patEnable = false;
        private string configFile = "";
        private string contentType = "";
        private string appId = "";
        private string storeId = "";
        /// <summary>
        /// Public, unlike the other settings. Every POSRequest and the pay-at-table payment
        /// template read it at call time, so a change made through this field affects the next
        /// request.
        /// </summary>
        public string terminalId = "";
        private string workstationId = "";
        /// <summary>
        /// Sent as LaneId. It starts from the LaneId setting, or '-1' when that is absent. Each
        /// card method overwrites it with the request's lane or pin pad id when that is above zero,
        /// so a later request carrying zero reuses the last lane sent.
        /// </summary>
        private string pinPadLane = "";
        private int requestTimeout = 0;
        private const string EmptyConfig = "Values on config page cannot be empty";
        private const string VerifyPortNumber = "Verify that the port number matches the port number in triPOS.config";
        private const string ExpressHttpError = "Express HTTP Error";
        /// <summary>
        /// SendCancelRequest returns this in place of a gateway reply. Deserialized, it gives
        /// Decision 'E' and ErrorCode '250', so the mapping helpers set HasErrors and leave
        /// IsApproved and the offline flag false.
        /// </summary>
        private const string TimeoutXmlPosResponse = "<POSResponse><Decision>E</Decision><ErrorCode>250</ErrorCode><Message>Unable to obtain approval due to system timeout</Message></POSResponse>";
        /// <summary>
        /// Compared with the StatusCode that the mapping helpers copy from ErrorCode. On a match,
        /// the sale, authorization, refund and reversal methods post a Cancel built from the same
        /// request.
        /// </summary>
        private const string CancelledStatusCode = "3033";

        /// <summary>
        /// Reads each setting once, so later configuration changes are not seen by this instance.
        /// The exception is PartialAuth, which the sale and authorization methods read on every
        /// call. A missing key keeps the field's initial value, except for content type, which
        /// falls back to 'application/xml', and lane, which falls back to '-1'.
        /// </summary>
        public FreedomPayBase(String _address, String _port, String _configFile, String _appId)
        {
            url = _address + ":" + _port;
            port = _port;
            configFile = _configFile;
            appId = _appId;

            // GetSection does not return null for a missing key. It returns an empty section whose
            // Value is null, and that is what each check below tests.
            IConfigurationSection p = Program.Configuration.GetSection("FreedomPay:contentType");
            if(null != p.Value)
            {
                contentType = p.Value;
            }
            else
            {
                contentType = "application/xml";
            }
            p = Program.Configuration.GetSection("FreedomPay:storeId");
            if (null != p.Value)
            {
                storeId = p.Value;
            }
            p = Program.Configuration.GetSection("FreedomPay:terminalId");
            if (null != p.Value)
            {
                terminalId = p.Value;
            }
            p = Program.Configuration.GetSection("FreedomPay:workstationId");
            if (null != p.Value)
            {
                workstationId = p.Value;
            }
            p = Program.Configuration.GetSection("FreedomPay:LaneId");
            if (null != p.Value)
            {
                pinPadLane = p.Value;
            }
            else
            {
                pinPadLane = "-1";
            }
            p = Program.Configuration.GetSection("FreedomPay:requestTimeout");
            if (null != p.Value)
            {
                // int.Parse with the invariant culture throws FormatException for non-numeric text
                // and OverflowException for values outside Int32, so a bad timeout setting makes
                // construction fail.
                requestTimeout = int.Parse(p.Value,CultureInfo.InvariantCulture);
            }
            p = Program.Configuration.GetSection("FreedomPay:PayAtTableEnable");
            if (null != p.Value)
            {
                if (p.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    patEnable = true;
                }
            }
            p = Program.Configuration.GetSection("FreedomPay:PayAtTableURL");
            if (null != p.Value)
            {
                patURL = p.Value;
            }
            p = Program.Configuration.GetSection("FreedomPay:PayAtTablePort");
            if (null != p.Value)
            {
                patPort = p.Value;
            }
        }

        /// <summary>
        /// Sends a Heartbeat on lane '1' whatever pinPadLane holds. Returns the reply as the HTML
        /// summary from MakePrettyResponse, with a fixed Gateway label.
        /// </summary>
        public OPS.PingResponse MakePingRequest()
        {
            Program.logger.Information("FreedomPay MakePingRequest received");
            OPS.PingResponse pingResponse = new OPS.PingResponse();

            POSRequest request = new POSRequest();
            request.LaneId = "1";
            request.RequestType = "Heartbeat";
            request.StoreId = storeId;
            request.TerminalId = terminalId;
            // The assembly's display name (name, version, culture and public key token) is sent as
            // ClientEnvironment. Every request built in this class does the same.
            request.ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString();

            // Blocks until the gateway replies. On an HTTP timeout, SendRequest returns
            // TimeoutXmlPosResponse instead, and that text deserializes like any other reply.
            string response = SendRequest(url, request);

            {
                string version = System.Reflection.Assembly.GetExecutingAssembly()?.ToString();
                Program.logger.Information("Execute and Version " + version);

                // XmlSerializer expects a root element named POSResponse and matches child element
                // names to the struct's fields, case included. Unknown elements are ignored, and
                // missing ones leave null or 0.
                XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
                POSResponse actualResponse;
                try
                {
                    using (TextReader reader = new StringReader(response))
                    {
                        actualResponse = (POSResponse)deserializer.Deserialize(reader);
                    }
                }
                catch (System.InvalidOperationException e)
                {
                    Program.logger.Error(e.Message);
                    throw new Exception(e.Message);
                }

                Program.logger.Information("POSResponse " + actualResponse.Decision);

                pingResponse.Response = MakePrettyResponse("ping", actualResponse);
                pingResponse.Gateway = "Freedompay";
            }
            return pingResponse;
        }

        /// <PAT OPEN CHECK>
        ///  Pay At Table Methods
        /// </summary>
        public OPS.PATOpenCheckResponse MakePATOpenCheckRequest(OPS.PATOpenCheckRequest request)
        {
            // Mirrors a POS check onto the pay-at-table service. Lines become the service's item
            // type with signs removed, amounts are rounded to two places, and the blocking
            // OpenCheck call either sets RawResponse or throws. The service's reply is only
            // logged.
            Program.logger.Information("PAT Open Check");
            OPS.PATOpenCheckResponse patOpenCheckResponse = new OPS.PATOpenCheckResponse();

            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            // The generated endpoint configuration supplies the binding, and the address string
            // sets the endpoint, so patURL and patPort decide where the calls go.
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);

            // This check runs before any item mapping, so a disabled feature never reads
            // request.Items or any other request field.
            if (!patEnable)
            {
                // The same text goes into both RawResponse and ErrorMessage, so callers that read
                // either field see the reason.
                patOpenCheckResponse.RawResponse = "Pay At Table Not Enabled";

                patOpenCheckResponse.ErrorMessage = "Pay At Table Not Enabled";
                patOpenCheckResponse.HasFailed = true;
                return patOpenCheckResponse;
            }

            Program.logger.Information("PAT Open Check Grabbing Items");
            OpenCheckResponse openCheckResponse;
            // request.Items is counted with LINQ Count() and then indexed, so it must be non-null
            // and indexable. An empty list gives an empty cartItems array.
            FreedomPayPAT.Item[] itemx = new FreedomPayPAT.Item[request.Items.Count()];
            for (int i = 0; i < request.Items.Count(); i++)
            {
                Program.logger.Information("Product #" + i.ToString() + " is " + request.Items[i].ProductName);

                // Amounts are sent as strings. Math.Round uses banker's rounding by default and
                // Abs drops the sign, so UnitPrice -3.456 gives '3.46' and 0.125 gives '0.12'. A
                // quantity's sign survives only in saleCode: negative gives 'R', zero or positive
                // gives 'S'. ToString follows the current culture, so the decimal separator
                // depends on machine settings.
                FreedomPayPAT.Item item = new FreedomPayPAT.Item()
                {
                    id = request.Items[i].Id.ToString(),
                    productCode = request.Items[i].ProductCode,
                    productName = request.Items[i].ProductName,
                    productDescription = request.Items[i].ProductDescription,
                    unitPrice = Math.Abs(Math.Round(request.Items[i].UnitPrice, 2)).ToString(),
                    quantity = Math.Abs(request.Items[i].Quantity).ToString(),
                    taxIncludedFlag = request.Items[i].TaxIncludedFlag,
                    taxAmount = Math.Abs(Math.Round(request.Items[i].TaxAmount, 2)).ToString(),
                    totalAmount = Math.Abs(Math.Round(request.Items[i].TotalAmount, 2)).ToString(),
                    saleCode = (request.Items[i].Quantity < 0) ? "R" : "S"
                };
                itemx[i] = item;
            }

            Program.logger.Information("Going to open the check");
            // Only totalAmount loses its sign; amountDue, tipableAmount and taxTotal keep theirs.
            // For example, TotalAmount -20.456 becomes 20.46. invoiceNumber falls back to
            // CheckNumber when InvoiceNumber is '0' or empty, and InvoiceNumber must not be null
            // because its Length is read. The payment template still receives the original
            // InvoiceNumber, not the substituted one.
            OpenCheckRequest openCheckRequest = new OpenCheckRequest()
            {
                push = request.Push,
                checkData = new CheckData()
                {
                    posId = request.PosId,
                    filterKey = request.FilterKey,
                    lookupKey = request.LookupKey,
                    totalAmount = Math.Abs(Math.Round(new decimal(request.TotalAmount), 2)),
                    amountDue = Math.Round(new decimal(request.AmountDue), 2),
                    tipableAmount = Math.Round(new decimal(request.TipableAmount), 2),
                    checkNumber = request.CheckNumber,
                    invoiceNumber = (request.InvoiceNumber == "0" || request.InvoiceNumber.Length == 0) ? request.CheckNumber : request.InvoiceNumber,
                    employeeName = request.EmployeeName,
                    line1 = request.Line1,
                    line2 = request.Line2,
                    cartItems = itemx,
                    paymentTemplate = CreatePATPaymentTemplate(request.InvoiceNumber, request.InvoiceDate),
                    purchaserCode = request.CustomerId,
                    taxTotal = Math.Round(new decimal(request.TaxTotal), 2),
                    saleCode = "S",
                    sellingSystemVersion = request.SellingVersion,
                    sellingSystemName = request.SellingName,
                    sellingMiddlewareName = Program.applicationName,
                    sellingMiddlewareVersion = Program.applicationVersion,
                }
            };
            // Serialized only for the log line. The SOAP client serializes openCheckRequest on its
            // own, and the empty second argument adds no root attributes.
            string xml = SerializeToXMLString<OpenCheckRequest>(openCheckRequest, "");
            Program.logger.Information("Open Check Send: " + xml);
            try
            {
                // Wait blocks this thread and wraps any SOAP or transport failure in
                // AggregateException. The catch below turns that into a plain Exception with the
                // same message, and the other PAT methods follow the same pattern.
                var task = client.OpenCheckAsync(openCheckRequest);
                task.Wait();
                openCheckResponse = task.Result.OpenCheckResponse;
                // RawResponse reports only the check number. The service's own reply goes only to
                // the log after the try block.
                patOpenCheckResponse.RawResponse = "Check Opened for Table #" + request.CheckNumber;
            }
            catch (Exception e)
            {
                Program.logger.Error(e.Message);
                patOpenCheckResponse.ErrorMessage = e.Message;
                patOpenCheckResponse.HasErrors = true;
                throw new Exception(e.Message);
            }

            // Newtonsoft serializes the whole reply object, so the log holds every field the
            // service returned.
            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(openCheckResponse));
            return patOpenCheckResponse;
        }

        /// <PAT CLOSE CHECK>
        /// Pay At Table Methods
        /// </summary>
        public OPS.PATCloseCheckResponse MakePATCloseCheckRequest(OPS.PATCloseCheckRequest request)
        {
            // Closes a check by PosId alone. Only the service's errorCode is inspected: 2 gives
            // HasFailed with 'Check was not Closed', and any other value is reported as 'Check
            // Closed'.
            OPS.PATCloseCheckResponse patCloseCheckResponse = new OPS.PATCloseCheckResponse();
            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);
            // Unlike the open-check path, a disabled feature sets only Response and HasFailed
            // here; no ErrorMessage is set.
            if (!patEnable)
            {
                patCloseCheckResponse.Response = "Pay At Table Not Enabled";
                patCloseCheckResponse.HasFailed = true;
                return patCloseCheckResponse;
            }
            CloseCheckResponse closeCheckResponse;
            CloseCheckRequest closeCheckRequest = new CloseCheckRequest()
            {
                posId = request.PosId
            };
            try
            {
                var task = client.CloseCheckAsync(closeCheckRequest);
                task.Wait();
                closeCheckResponse = task.Result.CloseCheckResponse;
                if (closeCheckResponse.errorCode == 2)
                {
                    patCloseCheckResponse.Response = "Check was not Closed";
                    patCloseCheckResponse.HasFailed = true;
                }
                else
                {
                    patCloseCheckResponse.Response = "Check Closed";
                }
            }
            catch (Exception e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }
            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(closeCheckResponse));
            return patCloseCheckResponse;
        }

        /// <PAT ADD PAYMENT>
        /// Pay At Table Methods
        /// </summary>
        public OPS.PATAddPaymentResponse MakePATAddPaymentRequest(OPS.PATAddPaymentRequest request)
        {
            // Posts one payment against an open check. Amounts are converted with new decimal()
            // but not rounded, unlike in MakePATOpenCheckRequest. PaymentType maps to the
            // service's enum by exact, case-sensitive match, so anything else is sent as Cash,
            // including null or a lowercase 'sale'.
            Program.logger.Information("FreedomPay MakePATAddPaymentRequest received");
            OPS.PATAddPaymentResponse patAddPaymentResponse = new OPS.PATAddPaymentResponse();

            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);

            if (!patEnable)
            {
                patAddPaymentResponse.Response = "Pay At Table Not Enabled";
                patAddPaymentResponse.HasFailed = true;
                return patAddPaymentResponse;
            }

            AddPaymentResponse addPaymentResponse;
            AddPaymentRequest addPaymentRequest = new AddPaymentRequest()
            {
                posId = request.PosId,
                newTotalAmount = new decimal(request.NewTotalAmount),
                newAmountDue = new decimal(request.NewAmountDue),
                paymentIdKey = request.PaymentIdKey,
                paymentAmount = new decimal(request.PaymentAmount),
                requestId = request.RequestId
            };

            if (request.PaymentType == "CASH")
            {
                addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Cash;
            }

            switch (request.PaymentType)
            {
                case "SALE":
                    addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Sale;
                    break;
                case "AUTH":
                    addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Auth;
                    break;
                case "CAPTURE":
                    addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Capture;
                    break;
                case "CASH":
                    addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Cash;
                    break;
                default:
                    addPaymentRequest.paymentType = FreedomPayPAT.PaymentType.Cash;
                    break;
            }
            try
            {
                var task = client.AddPaymentAsync(addPaymentRequest);
                task.Wait();
                addPaymentResponse = task.Result.AddPaymentResponse;
                patAddPaymentResponse.Response = "Payment Added";
            }
            catch (Exception e)
            {
                patAddPaymentResponse.HasFailed = true;
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }
            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(addPaymentResponse));
            return patAddPaymentResponse;
        }

        /// <PAT GET ESCROWED PAYMENTS>
        /// Pay At Table Methods
        /// </summary>
        private bool CreateEscrowedPaymentsResponse(GetEscrowedPaymentsResponse actualResponse, ref OPS.PATGetEscrowedPaymentsResponse patGetEscrowedPaymentsResponse)
        {
            // Copies each escrowed payment into an OPS record and builds an HTML list of their
            // keys. A null reply leaves the OPS response untouched, and the method returns true on
            // every path. A non-null reply must have a payments array, and each payment must carry
            // paymentReply.ReplyMessage with ccAuthReply and networkData, because these are read
            // without null checks.
            if (null != actualResponse)
            {
                List<OPS.PATEscrowedPayments> patEscrowedList = new List<OPS.PATEscrowedPayments>();
                string decisions = "";

                foreach (EscrowedPayment ep in actualResponse.payments)
                {
                    OPS.PATEscrowedPayments tmp = new OPS.PATEscrowedPayments()
                    {
                        PaymentIdKey = ep.paymentIdKey,
                        PosId = ep.posId,
                        AmountPaid = decimal.ToDouble(ep.amountPaid),
                        TipAmount = decimal.ToDouble(ep.tipAmount),
                        CardType = ep.cardType,
                        CardMasked = ep.cardMasked,
                        PaymentReply = ep.paymentReply.ToString(),
                        AuthorizationCode = ep.paymentReply.ReplyMessage.ccAuthReply.authorizationCode,
                        ProcessorCode = ep.paymentReply.ReplyMessage.ccAuthReply.processorResponseCode,
                        ProcessorResponseMessage = ep.paymentReply.ReplyMessage.ccAuthReply.processorResponseMessage,
                        PartialAmount = (ep.paymentReply.ReplyMessage.ccAuthReply.partialAmount == "Y") ? true : false,
                        CaptureChipData = ep.captureChipData,
                        NetworkName = ep.paymentReply.ReplyMessage.networkData.network.ToString(),
                        PaymentType = ep.paymentType.ToString(),
                        RequestId = ep.requestId
                    };
                    // Each payment adds '<br/>PaymentIdKey: key<br/>'. For example, keys k1 and k2
                    // give '<br/>PaymentIdKey: k1<br/><br/>PaymentIdKey: k2<br/>'.
                    decisions += "<br/>";
                    decisions += "PaymentIdKey: " + tmp.PaymentIdKey + "<br/>";

                    patEscrowedList.Add(tmp);
                }
                // With an empty payments array, Response becomes 'All payments Acknowledged' and
                // Payments is not touched. Otherwise the new records are appended, so any entries
                // already in Payments stay.
                if (patEscrowedList.Count > 0)
                {
                    patGetEscrowedPaymentsResponse.Response = decisions;
                    patGetEscrowedPaymentsResponse.Payments.AddRange(patEscrowedList);
                }
                else
                {
                    patGetEscrowedPaymentsResponse.Response = "All payments Acknowledged";
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches the escrowed payments for one PosId and passes IncludeAcked through unchanged.
        /// The reply is mapped inside the try, so a NullReferenceException from
        /// CreateEscrowedPaymentsResponse is rethrown with its message, just like a transport
        /// failure.
        /// </summary>
        public OPS.PATGetEscrowedPaymentsResponse MakePATGetEscrowedPaymentsRequest(OPS.PATGetEscrowedPaymentsRequest request)
        {
            Program.logger.Information("FreedomPay MakePATGetEscrowedPaymentsRequest received");
            OPS.PATGetEscrowedPaymentsResponse getEscrowedPaymentsResponse = new OPS.PATGetEscrowedPaymentsResponse();

            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);

            if (!patEnable)
            {
                getEscrowedPaymentsResponse.Response = "Pay At Table Not Enabled";
                getEscrowedPaymentsResponse.HasFailed = true;
                return getEscrowedPaymentsResponse;
            }

            GetEscrowedPaymentsResponse getEscrowedPaymentsResp;
            GetEscrowedPaymentsRequest getEscrowedPaymentsRequest = new GetEscrowedPaymentsRequest()
            {
                posId = request.PosId,
                includeAcked = request.IncludeAcked
            };
            try
            {
                var task = client.GetEscrowedPaymentsAsync(getEscrowedPaymentsRequest);
                task.Wait();
                getEscrowedPaymentsResp = task.Result.GetEscrowedPaymentsResponse;
                CreateEscrowedPaymentsResponse(getEscrowedPaymentsResp, ref getEscrowedPaymentsResponse);
            }
            catch (Exception e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(getEscrowedPaymentsResp));
            return getEscrowedPaymentsResponse;
        }

        /// <PAT ACKNOWLEDGE ESCROWED PAYMENTS>
        /// Pay At Table Methods
        /// </summary>
        public OPS.PATAcknowledgeEscrowedPaymentsResponse MakePATAcknowledgeEscrowedPaymentsRequest(OPS.PATAcknowledgeEscrowedPaymentsRequest request)
        {
            // Tells the service which escrowed payments the POS has taken, along with the check's
            // new totals. PaymentIdKeys is one comma-separated string, split without trimming or
            // dropping empty parts: 'k1, k2' sends 'k1' and ' k2', and 'k1,,k2' sends an empty key
            // between them.
            Program.logger.Information("FreedomPay MakePATAcknowledgeEscrowedPaymentsRequest received");
            OPS.PATAcknowledgeEscrowedPaymentsResponse pATAcknowledgeEscrowedPaymentsResponse = new OPS.PATAcknowledgeEscrowedPaymentsResponse();

            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);

            if (!patEnable)
            {
                pATAcknowledgeEscrowedPaymentsResponse.Response = "Pay At Table Not Enabled";
                pATAcknowledgeEscrowedPaymentsResponse.HasFailed = true;
                return pATAcknowledgeEscrowedPaymentsResponse;
            }

            AcknowledgeEscrowedPaymentsResponse acknowledgeEscrowedPaymentsResponse;
            string[] keys;
            // A null or empty key string throws ArgumentException with no message. This check
            // comes after the enabled check, so with the feature off the method still returns
            // HasFailed instead of throwing.
            if (!String.IsNullOrEmpty(request.PaymentIdKeys))
            {
                keys = request.PaymentIdKeys.Split(',');
            }
            else
            {
                throw new ArgumentException();
            }
            // Both amounts are converted with new decimal() and are not rounded here. Callers such
            // as MakePATGetAndAcknowledgePaymentsRequest pass values they have already computed.
            AcknowledgeEscrowedPaymentsRequest acknowledgeEscrowedPaymentsRequest = new AcknowledgeEscrowedPaymentsRequest()
            {
                posId = request.PosId,
                newAmountDue = new decimal(request.NewAmountDue),
                newTotalAmount = new decimal(request.NewTotalAmount),
                paymentIdKeys = keys,
            };
            try
            {
                var task = client.AcknowledgeEscrowedPaymentsAsync(acknowledgeEscrowedPaymentsRequest);
                task.Wait();
                acknowledgeEscrowedPaymentsResponse = task.Result.AcknowledgeEscrowedPaymentsResponse;
                pATAcknowledgeEscrowedPaymentsResponse.Response = "Payment Acknowledged";
            }
            catch (Exception e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(acknowledgeEscrowedPaymentsResponse));
            return pATAcknowledgeEscrowedPaymentsResponse;
        }

        /// <PAT GET AND ACKNOWLEDGE ESCROWED PAYMENTS>
        /// Pay At Table Methods
        /// </summary>
        public OPS.PATGetPaymentsResponse MakePATGetAndAcknowledgePaymentsRequest(OPS.PATGetPaymentsRequest request)
        {
            // Fetches the escrowed payments for PosId and acknowledges them all in one call
            // through MakePATAcknowledgeEscrowedPaymentsRequest. It then returns each payment as
            // an AuthorizationResponse in SaleResponses. The new amount due is TotalAmount minus
            // every amountPaid.
            Program.logger.Information("FreedomPay MakePATGetAndAcknowledgePaymentsRequest received");
            OPS.PATGetPaymentsResponse paymentsResponse = new OPS.PATGetPaymentsResponse();

            /* PATGateway Webservice SoapClient */
            String endpointAddress = patURL + ":" + patPort + "/checkmirror/pos";
            EndpointAddress remoteAddress = new EndpointAddress(endpointAddress);
            CheckMirrorServiceClient.EndpointConfiguration connectionConfiguration = CheckMirrorServiceClient.EndpointConfiguration.SoapHttp_CheckMirrorService;
            CheckMirrorServiceClient client = new CheckMirrorServiceClient(connectionConfiguration, endpointAddress);

            if (!patEnable)
            {
                paymentsResponse.Response = "Pay At Table Not Enabled";
                paymentsResponse.HasFailed = true;
                return paymentsResponse;
            }

            GetEscrowedPaymentsResponse getEscrowedPaymentsResp;
            GetEscrowedPaymentsRequest getEscrowedPaymentsRequest = new GetEscrowedPaymentsRequest()
            {
                posId = request.PosId,
                includeAcked = request.IncludeAcked
            };
            try
            {
                var task = client.GetEscrowedPaymentsAsync(getEscrowedPaymentsRequest);
                task.Wait();
                // payments must be non-null. A reply without that array throws inside the try and
                // reaches the caller as a plain Exception.
                getEscrowedPaymentsResp = task.Result.GetEscrowedPaymentsResponse;
                OPS.PATAcknowledgeEscrowedPaymentsRequest acknowledgeEscrowedPaymentsRequest = new OPS.PATAcknowledgeEscrowedPaymentsRequest();
                acknowledgeEscrowedPaymentsRequest.NewTotalAmount = request.TotalAmount;
                // Worked case: TotalAmount 50.00 with payment k1 of 20.00 and payment k2 of 12.50
                // gives PaymentIdKeys 'k1,k2', NewTotalAmount 50.00 and NewAmountDue 17.50. Only
                // amountPaid is subtracted, never tipAmount.
                decimal newAmount = Convert.ToDecimal(request.TotalAmount, CultureInfo.InvariantCulture);

                acknowledgeEscrowedPaymentsRequest.PosId = request.PosId;
                for (int i = 0; i < getEscrowedPaymentsResp.payments.Length; i++)
                {
                    // Keys are joined with commas and no trailing comma. Zero payments produce a
                    // null key list, so the acknowledge call is skipped.
                    acknowledgeEscrowedPaymentsRequest.PaymentIdKeys += getEscrowedPaymentsResp.payments[i].paymentIdKey;
                    if (i < getEscrowedPaymentsResp.payments.Length - 1)
                    {
                        acknowledgeEscrowedPaymentsRequest.PaymentIdKeys += ",";
                    }
                    newAmount = newAmount - getEscrowedPaymentsResp.payments[i].amountPaid;
                }
                acknowledgeEscrowedPaymentsRequest.NewAmountDue = Convert.ToDouble(newAmount, CultureInfo.InvariantCulture);

                // The nested call repeats the enabled check and builds its own client, and only
                // its exceptions affect this method. If it throws, no SaleResponses are added and
                // the caller gets the rethrown message.
                if (getEscrowedPaymentsResp.payments.Length > 0)
                {
                    var acknowledgeResp = MakePATAcknowledgeEscrowedPaymentsRequest(acknowledgeEscrowedPaymentsRequest);
                }
                //passing on the payment information to the payments response
                paymentsResponse.NumPayments = 0;
                // Each payment becomes one AuthorizationResponse. Amounts use an explicit
                // decimal-to-double cast, cardType becomes CardLogo, cardMasked becomes
                // AccountNumber and the payment's requestId becomes PaymentAccountId. NumPayments
                // ends equal to payments.Length.
                for (int i = 0; i < getEscrowedPaymentsResp.payments.Length; i++)
                {
                    OPS.AuthorizationResponse saleResponse = new OPS.AuthorizationResponse();
                    saleResponse.ApprovedAmount = (double)getEscrowedPaymentsResp.payments[i].amountPaid;
                    saleResponse.IsOffline = false;
                    saleResponse.TipAmount = (double)getEscrowedPaymentsResp.payments[i].tipAmount;
                    saleResponse.CardLogo = getEscrowedPaymentsResp.payments[i].cardType;
                    saleResponse.AccountNumber = getEscrowedPaymentsResp.payments[i].cardMasked;
                    saleResponse.PaymentAccountId = getEscrowedPaymentsResp.payments[i].requestId;
                    paymentsResponse.SaleResponses.Add(saleResponse);
                    paymentsResponse.NumPayments++;
                }
            }
            catch (Exception e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("PATResponse " + Newtonsoft.Json.JsonConvert.SerializeObject(getEscrowedPaymentsResp));
            return paymentsResponse;
        }

        /// <PAT CREATE PAYMENT TEMPLATE>
        /// Pay At Table Methods
        /// </summary>
        private PaymentTemplate CreatePATPaymentTemplate(string invoiceNumber, string invoiceDate)
        {
            // Requests both the auth and capture services by setting run to 'true' on each, under
            // this instance's store and terminal. Only the invoice number and date change between
            // calls; TemplateType and the run flags are fixed.
            Program.logger.Information("FreedomPay CreatePATPaymentTemplate");
            PaymentTemplate template = new PaymentTemplate()
                                           {
                                               TemplateType = 1,
                                               RequestMessage =
                                                   new RequestMessage()
                                                       {
                                                           storeId = storeId,
                                                           terminalId = terminalId,
                                                           ccAuthService = new CCAuthService() { run = "true" }, ccCaptureService = new CCCaptureService() { run = "true" }, invoiceHeader = new InvoiceHeader() { invoiceNumber = invoiceNumber, invoiceDate = invoiceDate }
                                                       }
                                           };
            Program.logger.Information("FreedomPay CreatePATPaymentTemplate " + template.ToString());
            return template;
        }

        /// <summary>
        /// Body of every gateway POST; SerializeToXMLString writes it with root element POSRequest.
        /// Null string fields are left out by XmlSerializer, and an empty string is written as an
        /// empty element that SerializeToXMLString then removes, so null and '' both end up absent.
        /// Double fields are always written, so an unset ChargeAmount goes out as 0. Being a
        /// struct, it is copied when passed to another method.
        /// </summary>
        public struct POSRequest
        {
            public string RequestType;
            public string CardNumber;
            public string ExpiryDate;
            public string CvNumber;
            public string RequestGUID;
            public string CardType;
            public string IssuerCode;
            public double ChargeAmount;
            public string VerbalAuthCode;
            public double TaxAmount;
            public double TipAmount;
            public string AllowPartial;
            public string ClientEnvironment;
            public string ClientId;
            public string StoreId;
            public string TerminalId;
            public string WorkstationId;
            public double FloorLimit;
            public string Pos_originalChipData;
            public string Pos_chipData;
            public string Pos_trackKsn;
            public string Pos_track2e;
            public string Pos_msrType;
            public string Pos_encMode;
            public string Pos_entryMode;
            public string BusinessDate;
            public string MaskedCardNumber;
            public string MerchantReferenceCode;
            public string RequestId;
            public string ClerkId;
            public string InvoiceNumber;
            public string IndustryType;
            public string FolioNumber;
            public string CheckInDate;
            public string CheckOutDate;
            public string RoomRate;
            public string BillTo_FirstName;
            public string BillTo_LastName;
            public string BillTo_Street1;
            public string BillTo_Street2;
            public string BillTo_City;
            public string BillTo_State;
            public string BillTo_PostalCode;
            public string UseDCC;
            public string Offline;
            public string SigData;
            public string EnableAVS;
            public string RegisterNumber;
            public string TokenDynExp;
            public string DisableSAF;
            public string PaymentMethod;
            public string CardPassword;
            public string ForcedEntryMode;
            public string SignatureFormatType;
            public string CommerceIndicator;
            public string LaneId;
            public string ClientApplication;
            public string ClientApplicationVersion;
            public string TokenCreate;
            public string CardTrackData;
            public string TokenType;
            public string CustomerPONumber;
            public string CustomerPODate;
            public string CustomerId;
            public string CustomerCode;
            public string CardNameOnCard;

            /// <summary>
            /// Written as an Items element with one Item child per entry. When left null, the whole
            /// element is omitted.
            /// </summary>
            public Item[] Items;
            /// <summary>
            /// XmlSerializer calls ShouldSerializeFloorLimit because of its name. FloorLimit is
            /// left out only when it equals -1.00 exactly, so the default 0 is still sent.
            /// </summary>
            public bool ShouldSerializeFloorLimit()
            {
                if (-1.00 == FloorLimit)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Line item for sale and authorization requests. id is written as an attribute on each
        /// Item element. The other fields are written as child elements in the namespace named on
        /// each field, so the XML carries a declaration for that namespace.
        /// </summary>
        public struct Item
        {
            [XmlAttribute]
            public int id;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public String productCode;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public String productName;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public String productDescription;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public double unitPrice;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public int quantity;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public String taxIncludedFlag;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public double taxAmount;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public double totalAmount;
            [XmlElement(Namespace = "http://freeway.freedompay.com/")]
            public String saleCode;
        }

        /// <summary>
        /// Target of every gateway reply. Field names must match element names exactly, case
        /// included. Missing elements leave strings null and numbers 0, which the mapping helpers
        /// rely on in their null checks. ApprovedAmount and TipAmount must be XML doubles with '.'
        /// as the separator, and PinVerified must be 'true', 'false', '1' or '0'; anything else
        /// makes Deserialize throw InvalidOperationException.
        /// </summary>
        public struct POSResponse
        {
            public String Decision;
            public String ErrorCode;
            public String Message;
            public String TransactionId;
            public String RequestId;
            public String RequestGuid;
            public String ExpiryDate;
            public String AccountBalance;
            public double ApprovedAmount;
            public double TipAmount;
            public String ApprovalCode;
            public String Token;
            public String MaskedCardNumber;
            public String CardType;
            public String NameOnCard;
            public String IssuerName;
            public String MerchantReferenceCode;
            public String EmvTagData;
            public String ExchangeRate;
            public String ForeignCurrencyAlpha;
            public String ForeignCurrency;
            public String ForeignAmount;
            public String Margin;
            public String RateSource;
            public String RateLifeTime;
            public String Signature;
            public String TokenExpiration;
            public String AvsCode;
            public String CVVCode;
            public String DCCAccepted;
            public String ReceiptText;
            public String EntryMode;
            public Boolean PinVerified;
            public String Network;
            public String NetworkProgramId;
            public String ReconciliationId;
            public String emvAID;
            public String emvTVR;
            public String emvIAD;
            public String emvTSI;
            public String emvARC;
            public String ChipData;
            public String Tag50;
            public String Tag5F2A;
            public String Tag5F34;
            public String Tag82;
            public String Tag95;
            public String Tag9A;
            public String Tag9C;
            public String Tag9F02;
            public String Tag9F03;
            public String Tag9F07;
            public String Tag9F0D;
            public String Tag9F0E;
            public String Tag9F0F;
            public String Tag9F10;
            public String Tag9F12;
            public String Tag9F1A;
            public String Tag9F26;
            public String Tag9F27;
            public String Tag9F34;
            public String Tag9F36;
            public String Tag9F37;
            public String CVMMethod;
            public String prevRequestId;
            public String CheckTransactionStatus;
            public String CheckTraceId;
            public String CheckApprovalCode;
            public String CheckNumber;
            public String CheckReturnFee;
            public String CheckReturnNote;
            public String CheckTerminalId;
            public String CheckMerchantId;
            public String CheckDenialRecordNumber;
            public String Brand;
            public String Track1;
            public String Track1e;
            public String Track1m;
            public String Track2e;
            public String Track2m;
            public String TrackKsn;
            public String Track2;
        }

        /// <summary>
        /// Builds an HTML fragment in which each line ends in '&lt;br /&gt;'. The Decision and
        /// Message lines are always present, even when those fields are null. Other strings appear
        /// only when non-null, and the two amounts only when non-zero. For Decision 'A' and Message
        /// 'Approved' with nothing else set, the result is '&lt;br /&gt;Decision: A:The Request was
        /// accepted.&lt;br /&gt;Message: Approved&lt;br /&gt;'.
        /// </summary>
        public string MakePrettyResponse(String reqType, POSResponse response)
        {
            String responsestring = "<br />";

            responsestring += "Decision: " + response.Decision + ":" + MakePrettyDecisionString(response.Decision) + "<br />";
            responsestring += "Message: " + response.Message + "<br />";

            if (response.ErrorCode != null)
            {
                responsestring += "Error Code: " + response.ErrorCode + "<br />";
            }
            if (response.TransactionId != null)
            {
                responsestring += "Transaction Id: " + response.TransactionId + "<br />";
            }
            if (response.RequestId != null)
            {
                responsestring += "Request Id: " + response.RequestId + "<br />";
            }
            if (response.CardType != null)
            {
                responsestring += "Card Type: " + response.CardType + "<br />";
            }
            if (response.MaskedCardNumber != null)
            {
                responsestring += "Masked Card Number: " + response.MaskedCardNumber + "<br />";
            }
            if (response.NameOnCard != null)
            {
                responsestring += "Name on Card: " + response.NameOnCard + "<br />";
            }
            if (response.IssuerName != null)
            {
                responsestring += "Issuer Name: " + response.IssuerName + "<br />";
            }
            if (response.MerchantReferenceCode != null)
            {
                responsestring += "Merchant Reference Code: " + response.MerchantReferenceCode + "<br />";
            }
            if (response.EntryMode != null)
            {
                responsestring += "Entry Mode: " + response.EntryMode + "<br />";
            }
            if (response.Token != null)
            {
                responsestring += "Token: " + response.Token + "<br />";
            }
            if (response.TokenExpiration != null)
            {
                responsestring += "Token Expiration: " + response.TokenExpiration + "<br />";
            }
            if (response.AvsCode != null)
            {
                responsestring += "AVS Code: " + response.AvsCode + "<br />";
            }
            if (response.CVVCode != null)
            {
                responsestring += "CVV Code: " + response.CVVCode + "<br />";
            }
            if (response.DCCAccepted != null)
            {
                responsestring += "DCCAccepted: " + response.DCCAccepted + "<br />";
            }
            if (response.ReceiptText != null)
            {
                responsestring += "Receipt Text: " + response.ReceiptText + "<br />";
            }
            if (response.ExpiryDate != null)
            {
                responsestring += "Expiry Date: " + response.ExpiryDate.ToString() + "<br />";
            }
            // Amounts use the current culture's ToString, so 12.5 can appear as '12,5' on a
            // machine whose decimal separator is a comma.
            if (response.ApprovedAmount != 0)
            {
                responsestring += "Approved Amount: " + response.ApprovedAmount.ToString() + "<br />";
            }
            if (response.ApprovalCode != null)
            {
                responsestring += "Approval Code: " + response.ApprovalCode + "<br />";
            }
            if (response.TipAmount != 0)
            {
                responsestring += "Tip Amount: " + response.TipAmount.ToString() + "<br />";
            }
            if (response.ExchangeRate != null)
            {
                responsestring += "Exchange Rate: " + response.ExchangeRate + "<br />";
            }
            if (response.ForeignCurrencyAlpha != null)
            {
                responsestring += "Foreign Currency Alpha: " + response.ForeignCurrencyAlpha + "<br />";
            }
            if (response.ForeignCurrency != null)
            {
                responsestring += "Foreign Currency: " + response.ForeignCurrency + "<br />";
            }
            if (response.Margin != null)
            {
                responsestring += "Margin: " + response.Margin + "<br />";
            }
            if (response.AccountBalance != null)
            {
                responsestring += "Account Balance: " + response.AccountBalance + "<br />";
            }
            if (response.EmvTagData != null)
            {
                responsestring += "EMV Tag Data: " + response.EmvTagData + "<br />";
            }
            if (response.RateSource != null)
            {
                responsestring += "Rate Source: " + response.RateSource + "<br />";
            }
            if (response.RateLifeTime != null)
            {
                responsestring += "Rate Life Time: " + response.RateLifeTime + "<br />";
            }

            if (response.Signature != null)
            {
                responsestring += "Signature: " + response.Signature + "<br />";
            }

            return responsestring;
        }

        /// <summary>
        /// Matches only the exact one-letter code. Any other value, including null or a longer
        /// string starting with 'A', gives 'Unknown decision string.' The mapping helpers test with
        /// StartsWith instead, so they would count 'AP' as approved while this method calls it
        /// unknown.
        /// </summary>
        public string MakePrettyDecisionString(String decision)
        {
            switch (decision)
            {
                case "A":
                    return "The Request was accepted.";
                case "R":
                    return "The Request was rejected.";
                case "F":
                    return "The request failed due to some internal edition.";
                case "E":
                    return "There was something wrong with the actual request.";
            }
            return "Unknown decision string.";
        }

        /// <summary>
        /// Each member's value is the character code of its letter, for example 65 for
        /// FRWY_DECISION_APPROVE. Casting a member to char gives the letter used in Decision
        /// strings.
        /// </summary>
        public enum FreewayDecisionCodes
        {
            FRWY_DECISION_APPROVE = 'A',
            FRWY_DECISION_REJECT = 'R',
            FRWY_DECISION_FAILURE = 'F',
            FRWY_DECISION_ERROR = 'E'
        }
        /// <summary>
        /// An integer code can be turned into a member with a cast or Enum.ToObject. A value
        /// outside this list still converts but matches no named member.
        /// </summary>
        public enum FreewayErrorCodes
        {
            FRWY_MISSINGFIELDS = 101,
            FRWY_INVALIDDATA = 102,
            FRWY_INVLDSERVICES = 103,
            FRWY_DUPLICATE = 104,

            FRWY_EFV_INVLDDATA = 111,
            FRWY_EMV_REQFIELD = 112,

            FRWY_PROCREQ_UNKNOWNERR = 149,
            FRWY_PROCREQ_APPERROR = 150,
            FRWY_INTERNAL_TIMEOUT = 151,
            FRWY_INTERNAL_CARDPROC = 152,
            FRWY_UNABLETOCOMMPROC = 153,
            FRWY_INVALIDCARDPROCCFG = 154,
            FRWY_INTCOMMFAILURE = 155,
            FRWY_BUSSINESSDATEREQ = 161,
            FRWY_BUSSINESSDATEEARLY = 162,

            FRWY_CALLBANKAUTHORIZATION = 201,
            FRWY_EXPIREDCARD = 202,
            FRWY_DECLINEDISSBANK = 203,
            FRWY_INSUFFICIENTFUNDS = 204,
            FRWY_LOSTORSTOLENCARD = 205,
            FRWY_STOLENCARD = 206,
            FRWY_ISSUINGBANKUNAUTHREQD = 207,
            FRWY_CARDNOTELIGIBLE = 208,
            FRWY_INCORRECTPIN = 209,
            FRWY_CARDOVERLIMIT = 210,
            FRWY_INCORRECTCVV = 211,
            FRWY_INVALIDPINDATA = 212,
            FRWY_CARDNOTVALID = 213,
            FRWY_INVALIDTRACKDATA = 214,
            FRWY_INVALIDAMT_GFTCRD = 215,
            FRWY_REVERTCONTACT = 216,

            FRWY_BANKREJGENAMT = 220,
            FRWY_SUSPECTEDFRAUD = 221,
            FRWY_ACCTFROZEN = 222,

            FRWY_MERCHANTCFGERR = 229,
            FRWY_INVLDACTNUM = 231,
            FRWY_CARDTYPENOTENABLED = 232,
            FRWY_PROCESSORREJ = 233,
            FRWY_INVLDMERCHCREDS = 234,
            FRWY_RTRNAMTEXCEEDORIGAUTH = 235,
            FRWY_PROCERRTRYAGAIN = 236,
            FRWY_PROCERR = 237,
            FRWY_ALREADYCAPTURED = 238,
            FRWY_CAPAMTMORETHENAUTH = 239,
            FRWY_INVALIDREQID = 241,
            FRWY_NOUNCAPAUTHREC = 242,
            FRWY_TRANSALREADYSETTLED = 243,
            FRWY_ORIGTRANSCARDMISMATCH = 245,
            FRWY_TRANSNOTVOIDABLE = 246,
            FRWY_TRANSALREADYVOIDED = 247,
            FRWY_AUTHNOLONGERVALID = 248,
            FRWY_UNABLEREVAUTH = 249,
            FRWY_TIMEOUTWAITFROMPROC = 250,
            FRWY_PROCNOTSUPPORTTRANS = 251,
            FRWY_PROCNOTAVAILABLE = 252,
            FRWY_MERCHNOTALLOWTRANS = 253,
            FRWY_PROCESSREJINVLDDATA = 254,

            FRWY_EMSR_TRKDATADECRYPTERROR = 261,
            FRWY_EMSR_DEVICENOTSUPP = 262,
            FRWY_EMSR_ENCRYPTMODENOTSUPP = 263,
            FRWY_EMSR_KEYSETNOTREG = 264,
            FRWY_EMSR_INTERRDECRYPT = 265,
            FRWY_EMSR_P2PEENCRYPTREQ = 266,

            FRWY_MFRAME_INVLDMONIKER = 271,

            FRWY_PRIVLAB_ACCTBANKRUPT = 281,
            FRWY_PRIVLAB_ACCTCLOSED = 282,
            FRWY_PRIVLAB_CARDREVOKE = 284,
            FRWY_PRIVLAB_CARDCHRGEOFF = 285,
            FRWY_PRIVLAB_UNBALTAX = 286,

            FRWY_AVSCODENOTWHITE = 287,
            FRWY_REJFRAUDCHECK = 288,
            FRWY_DETREQFROMPROCESSOR = 289,

            FRWY_ERRPROMOTIONENGINE = 300,
            FRWY_SUBTRANSMOREONEPROMO = 301,
            FRWY_ZEROVALINVOICE = 302,
            FRWY_REQPROMOSFAILVAL = 310,
            FRWY_AVAILWINDOWPROMOEXPIRED = 311,
            FRWY_CARDNOTELIGIBLEPROMOTION = 312,
            FRWY_MERCHNOTELIGPROMOTION = 313,
            FRWY_PROMONOTVALID = 314,
            FRWY_SCENARIOCODENOTVALID = 315,
            FRWY_MERCHNOTOPTINPROMO = 316,
            FRWY_PROMODIFFERENTFROMRECS = 317,
            FRWY_MERCHNOCFGPROGRAM = 320,
            FRWY_CARDNOTELIGIBLEPROMO = 322,
            FRWY_MERCHNOTREGPROGRAM = 323,
            FRWY_PROMONOTFOUND = 324,
            FRWY_INVOICENOTSATISFYPROMO = 330,
            FRWY_SUBTOTALNOTINPURAMTBOUNDS = 335,
            FRWY_QUALWTYNOTINBOUNDSPROMO = 336,
            FRWY_ELIGSUBNOTINPURCHASE = 337,
            FRWY_QUALSUBPERCENTPROMO = 338,
            FRWY_INVOICEAMTPURCHPROMO = 339,

            FRWY_NOPRODSONINVOICE = 340,
            FRWY_PRODNOTQUALIFYPROMOREQ = 341,
            FRWY_PRODNOTQUALIFYPROMOREQ2 = 342,
            FRWY_PRODNOTQUALIFYPROMOREQ3 = 343,
            FRWY_SALECODEPROMOREQ = 344,
            FRWY_UNITPRICETOOHILOFORPROMO = 345,
            FRWY_QTYTOOHILOFORPROMO = 346,
            FRWY_SUBTTLTOHILOFORPROMO = 347,
            FRWY_NONQULFYEXCEEDTHRESHOLD = 348,

            FRWY_TOKEN_ERRRETRIEVEPAYMENT = 401,
            FRWY_TOKEN_EXPIREDTOKEN = 402,
            FRWY_TOKEN_DISABLEDTOKEN = 408,
            FRWY_TOKEN_OVERLIMIT = 410,
            FRWY_TOKEN_INVLD = 431,
            FRWY_TOKEN_UNSUPPORTEDREQ = 451,
            FRWY_TOKEN_CARDTYPEMISMATCH = 491,

            FRWY_DCC_SUCCESSRET = 701,
            FRWY_DCC_CARDNOTELIG = 702,
            FRWY_DCC_INVLDDCCCREDS = 703
        }
        /// <summary>
        /// The mapping helpers turn ErrorCode into this type with int.Parse and Enum.ToObject. A
        /// numeric code that is not listed still converts and simply matches none of the offline
        /// members. A non-numeric ErrorCode makes int.Parse throw FormatException.
        /// </summary>
        public enum FreewayCommerceConnectErrorCodes
        {
            FCC_ERR_TIMEOUTREVERSAL = 3000,
            FCC_ERR_CONNERROR = 3001,
            FCC_ERR_NOWORKIDSPECD = 3002,
            FCC_ERR_WORKSTATIONIDUNKNOWN = 3003,
            FCC_ERR_UNSUPPOPERAMESSAGE = 3004,
            FCC_ERR_IDNOTFOUND = 3005,
            FCC_ERR_DATABASEACCFAILED = 3006,
            FCC_ERR_INCAUTHNOTSUPP = 3007,
            FCC_ERR_INTERNALERROR = 3008,
            FCC_ERR_CLIENTCOMMERR = 3009,
            FCC_ERR_INVALIDPOSREQ = 3010,
            FCC_ERR_POSCONNLOST = 3011,
            FCC_ERR_GENERIC = 3012,
            FCC_ERR_MULTICLIENTREQS = 3015,
            FCC_ERR_CANCELFAILURE = 3018,
            FCC_ERR_CANTFINDREQID = 3019,
            FCC_ERR_BADFORMATREQ = 3020,
            FCC_ERR_OFFLINEACCEPT = 3021,
            FCC_ERR_OFFLINEDECLINE = 3022,
            FCC_ERR_FORCEDOFFLINE = 3024,
            FCC_ERR_OFFLINEPROC = 3026,
            FCC_ERR_REQNOTALLOFFLIEN = 3027,
            FCC_ERR_SIGNATUREREQ = 3028,
            FCC_ERR_CLOSEDCLIENTCONN = 3029,
            FCC_ERR_LANETIMEOUT = 3030,
            FCC_ERR_NO_SUCCESSFUL_COM = 3031,
            FCC_ERR_OFFLINEVOID = 3040,
            FCC_ERR_OFFLINEARCH = 3041,
            FCC_ERR_EXCEEDMAXDAYSOFFLINE = 3042,
            FCC_ERR_MAXAMTOFFLINE = 3052,
            FCC_ERR_MSRLIBNORESP = 3102,
            FCC_ERR_NODEVICE = 3120,
            FCC_ERR_DEVICERR = 3121,
            FCC_ERR_NETWORK = 3122,
            FCC_ERR_TOKEN = 3123,
            FCC_ERR_EMVAPPBLOCKED = 3124,
            FCC_ERR_CARDBLOCKED = 3125,
            FCC_ERR_CHIPDECLINE = 3126,
            FCC_ERR_BADCARD = 3127,
            FCC_ERR_DEVICETIMEOUT = 3128,
            FCC_ERR_BADREQUEST = 3129,
            FCC_ERR_DRIVERERROR = 3130,
            FCC_ERR_OFFLINE = 3131,
            FCC_ERR_INVALIDPIN = 3132,
            FCC_ERR_USERCANCEL = 3133,
            FCC_ERR_CARDREMOVEDPREMATURE = 3134,
            FCC_ERR_UNKNOWNERROR = 3135,
            FCC_ERR_INTERROR = 3136,
            FCC_ERR_ABORTED = 3137,
            FCC_ERR_DECLINED = 3138,
            FCC_ERR_VOICEAUTHREQD = 3139,
            FCC_ERR_NOTSUPPORTED = 3140,
            FCC_ERR_DEVICEBUSY = 3141,
            FCC_ERR_CHECKAPPROVEDFORACH = 5000,
            FCC_ERR_CHECKAPPROVEDFORDEPOSIT = 5100,
            FCC_ERR_CHECKACHSELREQ = 5102
        }

        /// <summary>
        /// Sends a Refund with the account id in CardNumber and ChargeAmount rounded to two places.
        /// Unlike the void and reversal methods, RawResponse keeps the gateway's raw XML rather
        /// than the HTML summary. A StatusCode equal to CancelledStatusCode posts a Cancel, and the
        /// refund response is returned unchanged whatever the cancel's outcome.
        /// </summary>
        public OPS.RefundResponse MakeRefundRequest(OPS.RefundRequest refundRequest)
        {
            // Only a positive PinPadId replaces the lane, and the new lane stays in the field for
            // later requests on this instance.
            if (refundRequest.PinPadId > 0) { pinPadLane = refundRequest.PinPadId.ToString(); }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = refundRequest.OperatorName,
                RequestType = "Refund",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = refundRequest.ReferenceNumber,
                InvoiceNumber = refundRequest.TicketNumber,
                WorkstationId = workstationId,
                CardNumber = refundRequest.PaymentAccountId,
                ChargeAmount = Math.Round(refundRequest.TransactionAmount, 2)
            };
            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.RefundResponse refund = new OPS.RefundResponse();
            refund.RawResponse = response;
            // CreateRefundResponse calls StartsWith on Decision, so a reply with no Decision
            // element throws NullReferenceException here, after the raw XML has already been
            // stored.
            CreateRefundResponse(actualResponse, ref refund);
            if (null != refund && CancelledStatusCode == refund.StatusCode)
            {
                Program.logger.Error("Request Cancelled");
                SendCancelRequest(url, request);
            }
            return refund;
        }

        /// <summary>
        /// Does not contact the gateway. Every call returns IsOffline true and a fixed RawResponse,
        /// with every other field at its default.
        /// </summary>
        public OPS.AuthorizationResponse MakeTransactionInquiry(OPS.TransactionRequest request)
        {
            Program.logger.Information("MakeTransactionInqiry");
            OPS.AuthorizationResponse response = new OPS.AuthorizationResponse();
            response.IsOffline = true;
            response.RawResponse = "MakeTransactionInquiry not yet implemented";
            return response;
        }

        /// <summary>
        /// Voids the gateway transaction named by TransactionId, which is sent as RequestId, with
        /// ChargeAmount left at 0. RawResponse holds the HTML summary, and this path has no cancel
        /// handling.
        /// </summary>
        public OPS.VoidResponse MakeVoidRequest(OPS.VoidRequest voidRequest)
        {
            if (voidRequest.LaneId > 0) { pinPadLane = voidRequest.LaneId.ToString(); }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = voidRequest.OperatorName,
                RequestType = "Void",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = voidRequest.ReferenceNumber,
                InvoiceNumber = voidRequest.TicketNumber,
                WorkstationId = workstationId,
                RequestId = voidRequest.TransactionId,
            };
            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.VoidResponse void_1 = new OPS.VoidResponse();

            void_1.RawResponse = MakePrettyResponse("Void", actualResponse);
            CreateVoidResponse(actualResponse, ref void_1);
            return void_1;
        }

        /// <summary>
        /// Sends RequestType 'Void' as MakeVoidRequest does, but also sends ChargeAmount rounded to
        /// two places. The reply is mapped with Type 'Reversal' and RawResponse set to the HTML
        /// summary. A cancelled StatusCode posts a Cancel.
        /// </summary>
        public OPS.ReversalResponse MakeReversalRequest(OPS.ReversalRequest reversalRequest)
        {
            if (reversalRequest.LaneId > 0) { pinPadLane = reversalRequest.LaneId.ToString(); }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = reversalRequest.OperatorName,
                RequestType = "Void",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = reversalRequest.ReferenceNumber,
                InvoiceNumber = reversalRequest.TicketNumber,
                WorkstationId = workstationId,
                RequestId = reversalRequest.TransactionId,
                ChargeAmount = Math.Round(reversalRequest.TransactionAmount, 2)
            };
            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.ReversalResponse reversal = new OPS.ReversalResponse();

            reversal.RawResponse = MakePrettyResponse("refund", actualResponse);
            CreateReversalResponse(actualResponse, ref reversal);
            if (null != reversal && CancelledStatusCode == reversal.StatusCode)
            {
                Program.logger.Error("Request Cancelled");
                SendCancelRequest(url, request);
            }
            return reversal;
        }

        /// <summary>
        /// Asks the gateway on the current lane to create a token: TokenCreate 'Y', TokenType '6',
        /// and ForcedEntryMode 'keyed' when manual entry is requested. Otherwise ForcedEntryMode is
        /// '' and is stripped from the XML. No clerk or reference is sent, and ChargeAmount,
        /// TaxAmount and TipAmount go out as 0.
        /// </summary>
        public OPS.TokenResponse MakeTokenRequest(OPS.TokenRequest _request)
        {
            if (_request.LaneId > 0) { pinPadLane = _request.LaneId.ToString(); }

            string tokenEntryMode = "";
            if (_request.InvokeManualEntry)
            {
                tokenEntryMode = "keyed";
            }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                TokenCreate = "Y",
                RequestType = "CreateToken",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                TokenType = "6",
                WorkstationId = workstationId,
                ForcedEntryMode = tokenEntryMode
            };

            string response = SendRequest(url, request);

            {
                string version = System.Reflection.Assembly.GetExecutingAssembly()?.ToString();
                Program.logger.Information("Execute and Version " + version);

                XmlSerializer deserializer;
                POSResponse actualResponse;
                deserializer = new XmlSerializer(typeof(POSResponse));
                // Unlike the sale and authorization methods, this deserialization is not wrapped,
                // so malformed XML reaches the caller as the InvalidOperationException itself.
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }

                Program.logger.Information("POSResponse " + actualResponse.Decision);

                OPS.TokenResponse tokenResponse = new OPS.TokenResponse();
                // CreateTokenResponse treats ErrorCode '100' as no error. RawResponse is set
                // afterwards to the raw reply XML.
                CreateTokenResponse(actualResponse, ref tokenResponse);

                tokenResponse.RawResponse = response;
                return tokenResponse;
            }
        }

        /// <summary>
        /// Posts an Abort for the current lane and maps the reply with CreateAbortResponse. As in
        /// MakeTokenRequest, a deserialization failure reaches the caller as
        /// InvalidOperationException.
        /// </summary>
        public OPS.AbortResponse MakeAbortRequest(OPS.AbortRequest _request)
        {
            if (_request.LaneId > 0) { pinPadLane = _request.LaneId.ToString(); }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                RequestType = "Abort",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                WorkstationId = workstationId
            };

            string response = SendRequest(url, request);

            {
                string version = System.Reflection.Assembly.GetExecutingAssembly()?.ToString();
                Program.logger.Information("Execute and Version " + version);

                XmlSerializer deserializer;
                POSResponse actualResponse;
                deserializer = new XmlSerializer(typeof(POSResponse));
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }

                Program.logger.Information("POSResponse " + actualResponse.Decision);

                OPS.AbortResponse abortResponse = new OPS.AbortResponse();
                CreateAbortResponse(actualResponse, ref abortResponse);

                abortResponse.RawResponse = response;
                return abortResponse;
            }
        }
        /// <summary>
        /// Makes no gateway call. It builds an approved reply locally with ErrorCode '100' and
        /// passes it through the token mapper. The account id goes into TransactionId, which
        /// CreateTokenResponse does not read, so it appears only in the HTML RawResponse.
        /// StatusCode becomes '100', IsApproved becomes true and HasErrors keeps its default.
        /// </summary>
        public OPS.TokenResponse MakeTokenDeleteRequest(OPS.TokenDeleteRequest _request)
        {
            POSResponse actualResponse = new POSResponse();
            actualResponse.Decision = "A";
            actualResponse.EntryMode = "swiped";
            actualResponse.ErrorCode = "100";
            actualResponse.TransactionId = _request.PaymentAccountId;
            actualResponse.Message = "Token Flagged For Deletion";
            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.TokenResponse tokenResponse = new OPS.TokenResponse();
            CreateTokenResponse(actualResponse, ref tokenResponse);

            tokenResponse.RawResponse = MakePrettyResponse("Token Delete", actualResponse);
            return tokenResponse;
        }

        /// <summary>
        /// Runs a card sale. When Action is 'forward', in any case, it instead returns the offline
        /// replay status without charging. The request combines lane, configured ids, the
        /// partial-approval policy, line items and billing fields. A cancelled status code posts a
        /// Cancel after the reply is mapped.
        /// </summary>
        public OPS.AuthorizationResponse MakeSaleRequest(OPS.SaleRequest _request)
        {
            if (_request.Action != null && _request.Action.Equals("forward", StringComparison.OrdinalIgnoreCase))
            {
                // The forward path uses TicketNumber, or ReferenceNumber when the ticket is empty.
                // TicketNumber must be non-null because its Length is read.
                string referenceNumber = _request.TicketNumber;
                if (0 == referenceNumber.Length)
                {
                    referenceNumber = _request.ReferenceNumber;
                }
                return GetReplayStatus(_request.OperatorName, referenceNumber, _request.InitializeOffline);
            }
            string tokenType = "";
            string cardNumber = "";
            string allowPartial = "N";
            string forcedEntryMode = "";
            if (_request.InvokeManualEntry)
            {
                forcedEntryMode = "keyed";
            }
            // The lane is updated only after the forward check, so a forward request leaves
            // pinPadLane as it was, and GetReplayStatus sends no lane.
            if (_request.PinPadId > 0) { pinPadLane = _request.PinPadId.ToString(); }
            // Only an empty string selects TokenType '6' with no card number. Any other value,
            // null included, goes into CardNumber, and a null CardNumber is simply left out of the
            // XML.
            if ("" == _request.PaymentAccountId)
            {
                tokenType = "6";
            }
            else
            {
                cardNumber = _request.PaymentAccountId;
            }
            // The PartialAuth setting, read on every call, overrides the request's own flag.
            // bool.Parse accepts 'true' or 'false' in any case and throws FormatException for
            // anything else, such as 'yes' or '1'.
            IConfigurationSection section = Program.Configuration.GetSection("FreedomPay:PartialAuth");
            if (null != section.Value)
            {
                if (bool.Parse(section.Value))
                    allowPartial = "Y";
                else
                    allowPartial = "N";
            }
            else
            {
                allowPartial = _request.AllowPartialApprovals ? "Y" : "N";
            }

            // Same rules as the pay-at-table items, but the values stay numeric: signs are
            // removed, amounts are rounded to two places, and a negative quantity turns saleCode
            // into 'R'. ArrayOfItem must be non-null and indexable.
            Item[] item = new Item[_request.ArrayOfItem.Count()];
            for (int i = 0; i < _request.ArrayOfItem.Count(); i++)
            {
                Item x = new Item
                {
                    id = _request.ArrayOfItem[i].Id,
                    productCode = _request.ArrayOfItem[i].ProductCode,
                    productName = _request.ArrayOfItem[i].ProductName,
                    productDescription = _request.ArrayOfItem[i].ProductDescription,
                    unitPrice = Math.Abs(Math.Round(_request.ArrayOfItem[i].UnitPrice, 2)),
                    quantity = Math.Abs(_request.ArrayOfItem[i].Quantity),
                    taxIncludedFlag = _request.ArrayOfItem[i].TaxIncludedFlag,
                    taxAmount = Math.Abs(Math.Round(_request.ArrayOfItem[i].TaxAmount, 2)),
                    totalAmount = Math.Abs(Math.Round(_request.ArrayOfItem[i].TotalAmount, 2)),
                    saleCode = (_request.ArrayOfItem[i].Quantity < 0) ? "R" : "S"
                };
                item[i] = x;
            }

            // ChargeAmount is the tip plus the transaction amount, and TipAmount is also sent on
            // its own. TransactionAmount 20.00 with TipAmount 3.50 gives ChargeAmount 23.5 and
            // TipAmount 3.5. A tip of -1.00 gives ChargeAmount 19 and TipAmount 0, because a tip
            // at or below zero is sent as 0 yet still enters the sum. SalesTaxAmount at or below
            // zero is sent as 0.
            double resultAmount = _request.TipAmount + _request.TransactionAmount;

            // FloorLimit is passed through unchanged, so a caller sends -1 to keep it out of the
            // XML through ShouldSerializeFloorLimit.
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = _request.OperatorName,
                WorkstationId = workstationId,
                RequestType = "Sale",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = _request.ReferenceNumber,
                InvoiceNumber = _request.TicketNumber,
                AllowPartial = allowPartial,
                TaxAmount = (_request.SalesTaxAmount > 0) ? Math.Round(_request.SalesTaxAmount, 2) : 0,
                CustomerCode = _request.CustomerId,
                TipAmount = (_request.TipAmount > 0) ? Math.Round(_request.TipAmount, 2) : 0,
                ChargeAmount = Math.Round(resultAmount, 2),
                TokenType = tokenType,
                CardNumber = cardNumber,
                ForcedEntryMode = forcedEntryMode,
                FloorLimit = _request.FloorLimit,
                EnableAVS = _request.UseAVS ? "Y" : "N",
                BillTo_PostalCode = _request.ZipCode,
                BillTo_City = _request.BillingCity,
                BillTo_FirstName = _request.BillingFirstName,
                BillTo_LastName = _request.BillingLastName,
                BillTo_State = _request.BillingState,
                BillTo_Street1 = _request.BillingStreetOne,
                BillTo_Street2 = _request.BillingStreetTwo,
                Items = item
            };

            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }


            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            // Sets approval, error, offline and status fields from the reply. Type is not set on
            // the sale path.
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);

            // postBody is serialized only for the logging side effect of CreatePostBody. The
            // value is not used.
            string postBody = CreatePostBody<OPS.AuthorizationResponse>(authorizationResponse, "", "0", "0");

            authorizationResponse.RawResponse = response;
            // RawResponse already holds the raw XML when the cancel check runs, and the cancel's
            // own reply never replaces it.
            if (null != authorizationResponse && CancelledStatusCode == authorizationResponse.StatusCode)
            {
                Program.logger.Error("Request Cancelled");
                SendCancelRequest(url, request);
            }
            return authorizationResponse;
        }

        /// <summary>
        /// Handles three paths. A 'forward' action returns the replay status. Capture true sends a
        /// 'Capture' with RequestId. Otherwise an 'Auth' is sent. The replay lookup, amounts, items
        /// and partial-approval policy follow the same rules as MakeSaleRequest.
        /// </summary>
        public OPS.AuthorizationResponse MakeAuthorizationRequest(OPS.AuthorizationRequest _request)
        {
            string requestId = _request.TransactionId;
            // requestId starts as TransactionId and becomes TicketNumber only for a 'capture'
            // action. It reaches the gateway only when Capture is true. A null Action skips both
            // special cases.
            if (_request.Action != null)
            {
                if (_request.Action.Equals("forward", StringComparison.OrdinalIgnoreCase))
                {
                    string referenceNumber = _request.TicketNumber;
                    if (0 == referenceNumber.Length)
                    {
                        referenceNumber = _request.ReferenceNumber;
                    }
                    return GetReplayStatus(_request.OperatorName, referenceNumber, _request.InitializeOffline);
                }
                else if (_request.Action.Equals("capture", StringComparison.OrdinalIgnoreCase))
                {
                    requestId = _request.TicketNumber;
                }
            }
            string tokenType = "";
            string cardNumber = "";
            string allowPartial = "N";
            string forcedEntryMode = "";

            // Three cases. An empty PaymentAccountId sends TokenType '6' and no card number. A
            // non-empty id on an auth sends it as CardNumber. A non-empty id on a capture sends
            // neither, only the RequestId set below.
            if ("" == _request.PaymentAccountId)
            {
                tokenType = "6";
            }
            else if (!_request.Capture)
            {
                cardNumber = _request.PaymentAccountId;
            }
            if (_request.PinPadId > 0) { pinPadLane = _request.PinPadId.ToString(); }
            IConfigurationSection section = Program.Configuration.GetSection("FreedomPay:PartialAuth");
            if (null != section.Value)
            {
                if (bool.Parse(section.Value))
                    allowPartial = "Y";
                else
                    allowPartial = "N";
            }
            else
            {
                allowPartial = _request.AllowPartialApprovals ? "Y" : "N";
            }

            Item[] item = new Item[_request.ArrayOfItem.Count()];
            for (int i = 0; i < _request.ArrayOfItem.Count(); i++)
            {
                Item x = new Item
                {
                    id = _request.ArrayOfItem[i].Id,
                    productCode = _request.ArrayOfItem[i].ProductCode,
                    productName = _request.ArrayOfItem[i].ProductName,
                    productDescription = _request.ArrayOfItem[i].ProductDescription,
                    unitPrice = Math.Abs(Math.Round(_request.ArrayOfItem[i].UnitPrice, 2)),
                    quantity = Math.Abs(_request.ArrayOfItem[i].Quantity),
                    taxIncludedFlag = _request.ArrayOfItem[i].TaxIncludedFlag,
                    taxAmount = Math.Abs(Math.Round(_request.ArrayOfItem[i].TaxAmount, 2)),
                    totalAmount = Math.Abs(Math.Round(_request.ArrayOfItem[i].TotalAmount, 2)),
                    saleCode = (_request.ArrayOfItem[i].Quantity < 0) ? "R" : "S"
                };
                item[i] = x;
            }

            // Same amount rule as MakeSaleRequest: ChargeAmount includes the tip, and a tip at or
            // below zero is still added but sent as TipAmount 0.
            double resultAmount = _request.TipAmount + _request.TransactionAmount;

            // MerchantReferenceCode comes from SequenceNumber here, while the sale path uses
            // ReferenceNumber.
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = _request.OperatorName,
                WorkstationId = workstationId,
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = _request.SequenceNumber,
                InvoiceNumber = _request.TicketNumber,
                AllowPartial = allowPartial,
                TaxAmount = (_request.SalesTaxAmount > 0) ? Math.Round(_request.SalesTaxAmount, 2) : 0,
                TipAmount = (_request.TipAmount > 0) ? Math.Round(_request.TipAmount, 2) : 0,
                CustomerCode = _request.CustomerId,
                ChargeAmount = Math.Round(resultAmount, 2),
                FloorLimit = _request.FloorLimit,
                TokenType = tokenType,
                CardNumber = cardNumber,
                ForcedEntryMode = forcedEntryMode,
                EnableAVS = _request.UseAVS ? "Y" : "N",
                BillTo_City = _request.BillingCity,
                BillTo_FirstName = _request.BillingFirstName,
                BillTo_LastName = _request.BillingLastName,
                BillTo_PostalCode = _request.ZipCode,
                BillTo_State = _request.BillingState,
                BillTo_Street1 = _request.BillingStreetOne,
                BillTo_Street2 = _request.BillingStreetTwo,
                Items = item
            };
            // RequestType is set after the initializer because it depends on Capture. request is a
            // local struct, so these changes are in place before SendRequest receives its copy.
            if (_request.Capture)
            {
                request.RequestType = "Capture";
                request.RequestId = requestId;
            }
            else
            {
                request.RequestType = "Auth";
            }

            string response = SendRequest(url, request);

            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);
            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);
            // Type is set after mapping, so it reflects what was sent rather than anything in the
            // reply.
            if (_request.Capture)
            {
                authorizationResponse.Type = "Capture";
            }
            else
            {
                authorizationResponse.Type = "Auth";
            }
            string postBody = CreatePostBody<OPS.AuthorizationResponse>(authorizationResponse, "", "0", "0");

            // Here the cancel check runs before RawResponse is set. The order does not change the
            // result, because SendCancelRequest never touches the response object.
            if (null != authorizationResponse && CancelledStatusCode == authorizationResponse.StatusCode)
            {
                Program.logger.Error("Request Cancelled");
                SendCancelRequest(url, request);
            }
            authorizationResponse.RawResponse = response;
            return authorizationResponse;
        }

        /// <summary>
        /// Asks the device on the current lane to read a card. Track data from the reply is
        /// returned through CreateCardReadResponse, with the raw XML in RawResponse. This path has
        /// no cancel handling.
        /// </summary>
        public OPS.CardReadResponse MakeCardReadRequest(OPS.CardReadRequest _request)
        {
            if (_request.PinPadId > 0) { pinPadLane = _request.PinPadId.ToString(); }
            POSRequest request = new POSRequest()
            {
                LaneId = pinPadLane,
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = _request.OperatorName,
                WorkstationId = workstationId,
                RequestType = "CardRead",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                MerchantReferenceCode = _request.ReferenceNumber,
                InvoiceNumber = _request.TicketNumber
            };

            string response = SendRequest(url, request);

            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);

            OPS.CardReadResponse cardReadResponse = new OPS.CardReadResponse();
            CreateCardReadResponse(actualResponse, ref cardReadResponse);
            cardReadResponse.RawResponse = response;
            return cardReadResponse;
        }

        /// <summary>
        /// Returns null without contacting the gateway, so callers must handle a null result.
        /// </summary>
        public OPS.StoredTransactionsResponse MakeDeleteStoredTransactionRequest(OPS.DeleteStoredTransaction _request)
        {
            OPS.DeleteStoredTransaction deleteStoredTransaction = _request;
            return null;
        }

        /// <summary>
        /// Copies a gateway reply onto an OPS authorization response; used by the sale,
        /// authorization and replay-status paths. Optional strings are copied only when present, so
        /// defaults already on the target survive. Decision must be present, because StartsWith is
        /// called on it and a missing Decision throws NullReferenceException.
        /// </summary>
        private bool CreateAuthorizationResponse(POSResponse actualResponse, ref OPS.AuthorizationResponse authorizationResponse, bool isForward = false)
        {
            // Emv is replaced on every call, and ReceiptText is the only Emv field filled here.
            authorizationResponse.Emv = new OPS.Emv();

            authorizationResponse.ApprovedAmount = actualResponse.ApprovedAmount;
            if (null != actualResponse.MaskedCardNumber)
            {
                authorizationResponse.AccountNumber = actualResponse.MaskedCardNumber;
                // BinValue is the first six characters when there are at least six, so
                // '123456******7890' gives '123456'. A shorter number sets AccountNumber only.
                if (actualResponse.MaskedCardNumber.Length > 5)
                {
                    authorizationResponse.BinValue = actualResponse.MaskedCardNumber.Substring(0, 6);
                }
            }
            if (null != actualResponse.ApprovalCode)
            {
                authorizationResponse.ApprovalNumber = actualResponse.ApprovalCode;
            }
            if (null != actualResponse.ForeignCurrency)
            {
                authorizationResponse.BalanceCurrencyCode = actualResponse.ForeignCurrency;
            }
            if (null != actualResponse.NameOnCard)
            {
                authorizationResponse.CardHolderName = actualResponse.NameOnCard;
            }
            // CardLogo prefers Brand over CardType; CreateTokenResponse uses the opposite order.
            if (null != actualResponse.Brand)
            {
                authorizationResponse.CardLogo = actualResponse.Brand;
            }
            else if (null != actualResponse.CardType)
            {
                authorizationResponse.CardLogo = actualResponse.CardType;
            }
            authorizationResponse.ConvenienceFeeAmount = 0;
            if (null != actualResponse.ForeignCurrency)
            {
                authorizationResponse.CurrencyCode = actualResponse.ForeignCurrency;
            }
            authorizationResponse.EbtType = " ";
            if (null != actualResponse.ReceiptText)
            {
                authorizationResponse.Emv.ReceiptText = actualResponse.ReceiptText;
            }
            if (null != actualResponse.EntryMode)
            {
                authorizationResponse.EntryMode = actualResponse.EntryMode;
            }
            authorizationResponse.IsOffline = false;
            if (null != actualResponse.ErrorCode)
            {
                authorizationResponse.Errors = actualResponse.ErrorCode;
            }
            // ExpiryDate is read only when it is exactly four characters: characters 0–1 become
            // the month and 2–3 the year. Any other length leaves both fields unset.
            if (null != actualResponse.ExpiryDate && 4 == actualResponse.ExpiryDate.Length)
            {
                authorizationResponse.ExpirationYear = actualResponse.ExpiryDate.Substring(2, 2);
                authorizationResponse.ExpirationMonth = actualResponse.ExpiryDate.Substring(0, 2);
            }
            Program.logger.Information("Decision on Permission: " + actualResponse.Decision);
            // Only the first letter decides. 'A…' sets IsApproved, 'E…' sets HasErrors, and 'R' or
            // 'F' set neither.
            authorizationResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            Program.logger.Information("authorizationResponse IsApproved " + authorizationResponse.IsApproved.ToString());
            if (actualResponse.Decision.StartsWith('E'))
            {
                authorizationResponse.HasErrors = true;
            }
            else
            {
                authorizationResponse.HasErrors = false;
            }

            authorizationResponse.Processor = new OPS.Processor();
            string responseCode = "";
            if (actualResponse.Decision != null)
            {
                responseCode = actualResponse.Decision;
            }

            authorizationResponse.Processor.ProcessorResponseCode = responseCode;
            // The message falls back from Message to ErrorCode to the Decision letter.
            // ProcessorResponseCode carries the Decision letter, not the gateway's numeric
            // ErrorCode.
            if (null != actualResponse.Message)
            {
                authorizationResponse.Processor.ProcessorResponseMessage = actualResponse.Message;
            }
            else if (null != actualResponse.ErrorCode)
            {
                authorizationResponse.Processor.ProcessorResponseMessage = actualResponse.ErrorCode;
            }
            else
            {
                authorizationResponse.Processor.ProcessorResponseMessage = responseCode;
            }
            if (null != actualResponse.RequestId)
            {
                authorizationResponse.Processor.ProcessorReferenceNumber = actualResponse.RequestId;
            }
            if (null != actualResponse.EntryMode)
            {
                // IsCardInserted is true only when EntryMode is exactly 'icc'. When EntryMode is
                // absent, it is not set at all.
                authorizationResponse.IsCardInserted = actualResponse.EntryMode == "icc" ? true : false;
            }
            // PaymentAccountId defaults to a single space, not an empty string. A missing or empty
            // Token leaves that space in place.
            authorizationResponse.PaymentAccountId = " ";
            if (null != actualResponse.Token && actualResponse.Token.Length > 0)
            {
                authorizationResponse.PaymentAccountId = actualResponse.Token;
            }
            if (null != actualResponse.CardType)
            {
                authorizationResponse.PaymentType = actualResponse.CardType;
            }
            if (null != actualResponse.ErrorCode)
            {
                Program.logger.Information("Error Code: " + actualResponse.ErrorCode);
                authorizationResponse.StatusCode = actualResponse.ErrorCode;
                FreewayCommerceConnectErrorCodes freewayCommerceConnectErrorCodes = (FreewayCommerceConnectErrorCodes)Enum.ToObject(typeof(FreewayCommerceConnectErrorCodes), int.Parse(actualResponse.ErrorCode, CultureInfo.InvariantCulture));
                // Seven codes mark the reply offline here. The refund and reversal helpers use
                // only the first five, leaving out FCC_ERR_NO_SUCCESSFUL_COM and FCC_ERR_GENERIC.
                // Any other numeric code, such as the 250 from TimeoutXmlPosResponse, leaves
                // IsOffline false.
                if (FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEACCEPT == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEDECLINE == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_FORCEDOFFLINE == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEPROC == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_REQNOTALLOFFLIEN == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_NO_SUCCESSFUL_COM == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_GENERIC == freewayCommerceConnectErrorCodes
                    )
                {
                    authorizationResponse.IsOffline = true;
                }
            }
            if (null != actualResponse.AvsCode)
            {
                authorizationResponse.AvsCode = actualResponse.AvsCode;
            }
            if (null != actualResponse.CVVCode)
            {
                authorizationResponse.CvvCode = actualResponse.CVVCode;
            }
            authorizationResponse.TipAmount = actualResponse.TipAmount;
            // TotalAmount mirrors ApprovedAmount, and TipAmount is copied separately, not added.
            // TransactionDateTime is this machine's local clock in a sortable pattern with no time
            // zone, not a time sent by the gateway.
            authorizationResponse.TotalAmount = actualResponse.ApprovedAmount;
            authorizationResponse.TransactionDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            if (null != actualResponse.RequestId)
            {
                authorizationResponse.TransactionId = actualResponse.RequestId;
            }

            return true;
        }

        /// <summary>
        /// Maps a token-creation reply, or the locally built token-delete reply. Unlike the
        /// authorization mapper, it accepts a missing Decision and then leaves IsApproved unset. An
        /// ErrorCode of '100' is the only value that does not set HasErrors.
        /// </summary>
        private bool CreateTokenResponse(POSResponse actualResponse, ref OPS.TokenResponse tokenResponse)
        {

            // AccountNumber is copied only when the masked number has at least six characters,
            // together with the six-character BinValue.
            if (null != actualResponse.MaskedCardNumber && actualResponse.MaskedCardNumber.Length > 5)
            {
                tokenResponse.BinValue = actualResponse.MaskedCardNumber.Substring(0, 6);
                tokenResponse.AccountNumber = actualResponse.MaskedCardNumber;
            }
            if (null != actualResponse.NameOnCard)
            {
                tokenResponse.CardHolderName = actualResponse.NameOnCard;
            }
            if (null != actualResponse.CardType)
            {
                tokenResponse.CardLogo = actualResponse.CardType;
            }
            else if (null != actualResponse.Brand)
            {
                tokenResponse.CardLogo = actualResponse.Brand;
            }
            if (null != actualResponse.EntryMode)
            {
                tokenResponse.EntryMode = actualResponse.EntryMode;
            }
            // ExpiryDate wins when it is four characters long. Otherwise a TokenExpiration longer
            // than six characters is read with the year at positions 0–3 and the month at 5–6,
            // skipping the separator at position 4.
            if (null != actualResponse.ExpiryDate && 4 == actualResponse.ExpiryDate.Length)
            {
                tokenResponse.ExpirationYear = actualResponse.ExpiryDate.Substring(2, 2);
                tokenResponse.ExpirationMonth = actualResponse.ExpiryDate.Substring(0, 2);
            }
            else if(null != actualResponse.TokenExpiration && actualResponse.TokenExpiration.Length > 6)
            {
                tokenResponse.ExpirationYear = actualResponse.TokenExpiration.Substring(0, 4);
                tokenResponse.ExpirationMonth = actualResponse.TokenExpiration.Substring(5, 2);
            }
            // String != compares contents in C#, so any code other than '100' sets HasErrors.
            // HasErrors is never set to false here.
            if (null != actualResponse.ErrorCode && ("100" != actualResponse.ErrorCode))
            {
                tokenResponse.HasErrors = true;
            }
            if (null != actualResponse.Decision)
            {
                tokenResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            }
            if (null != actualResponse.Token)
            {
                tokenResponse.PaymentAccountId = actualResponse.Token;
            }
            if (null != actualResponse.ErrorCode)
            {
                tokenResponse.StatusCode = actualResponse.ErrorCode;
            }
            tokenResponse.TransactionDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            if (null != actualResponse.RequestId)
            {
                tokenResponse.ID = actualResponse.RequestId;
            }
            return true;
        }
        /// <summary>
        /// IsOffline and StatusCode come from ErrorCode, which must be numeric when present.
        /// IsApproved and HasErrors come from the first letter of Decision, which must be present.
        /// Type is always 'Refund'.
        /// </summary>
        private bool CreateRefundResponse(POSResponse actualResponse, ref OPS.RefundResponse refundResponse)
        {
            refundResponse.IsOffline = false;
            if (null != actualResponse.ErrorCode)
            {
                refundResponse.Errors = actualResponse.ErrorCode;
                refundResponse.StatusCode = actualResponse.ErrorCode;
                FreewayCommerceConnectErrorCodes freewayCommerceConnectErrorCodes = (FreewayCommerceConnectErrorCodes)Enum.ToObject(typeof(FreewayCommerceConnectErrorCodes), int.Parse(actualResponse.ErrorCode, CultureInfo.InvariantCulture));
                if (FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEACCEPT == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEDECLINE == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_FORCEDOFFLINE == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEPROC == freewayCommerceConnectErrorCodes ||
                    FreewayCommerceConnectErrorCodes.FCC_ERR_REQNOTALLOFFLIEN == freewayCommerceConnectErrorCodes
                    )
                {
                    refundResponse.IsOffline = true;
                }
            }
            if (actualResponse.Decision.StartsWith('E'))
            {
                refundResponse.HasErrors = true;
            }
            else
            {
                refundResponse.HasErrors = false;
            }
            refundResponse.Type = "Refund";
            if (null != actualResponse.MaskedCardNumber)
            {
                refundResponse.AccountNumber = actualResponse.MaskedCardNumber;
            }
            if (null != actualResponse.ApprovalCode)
            {
                refundResponse.ApprovalNumber = actualResponse.ApprovalCode;
            }
            if (null != actualResponse.NameOnCard)
            {
                refundResponse.CardHolderName = actualResponse.NameOnCard;
            }
            if (null != actualResponse.IssuerName)
            {
                refundResponse.CardLogo = actualResponse.IssuerName;
            }
            // CardLogo is read here, so it must already be non-null on the target when IssuerName
            // is absent. Brand fills it only when it is still empty.
            if (refundResponse.CardLogo.Length == 0 && null != actualResponse.Brand)
            {
                refundResponse.CardLogo = actualResponse.Brand;
            }
            if (null != actualResponse.ExpiryDate && 4 == actualResponse.ExpiryDate.Length)
            {
                refundResponse.ExpirationYear = actualResponse.ExpiryDate.Substring(2, 2);
                refundResponse.ExpirationMonth = actualResponse.ExpiryDate.Substring(0, 2);
            }
            if (null != actualResponse.CardType)
            {
                refundResponse.PaymentType = actualResponse.CardType;
            }
            refundResponse.ConvenienceFeeAmount = 0;
            if (null != actualResponse.ForeignCurrency)
            {
                refundResponse.CurrencyCode = actualResponse.ForeignCurrency;
            }
            Program.logger.Information("Decision on Permission: " + actualResponse.Decision);
            refundResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            Program.logger.Information("authorizationResponse IsApproved " + refundResponse.IsApproved.ToString());
            return true;
        }

        /// <summary>
        /// Sets Errors from ErrorCode but sets no StatusCode and no offline flag. Approval and
        /// HasErrors follow the first letter of Decision, which must be present.
        /// </summary>
        private bool CreateVoidResponse(POSResponse actualResponse, ref OPS.VoidResponse voidResponse)
        {
            if (null != actualResponse.ErrorCode)
            {
                voidResponse.Errors = actualResponse.ErrorCode;
            }
            if (actualResponse.Decision.StartsWith('E'))
            {
                voidResponse.HasErrors = true;
            }
            else
            {
                voidResponse.HasErrors = false;
            }
            voidResponse.Type = "Void";
            if (null != actualResponse.MaskedCardNumber)
            {
                voidResponse.AccountNumber = actualResponse.MaskedCardNumber;
            }
            if (null != actualResponse.ApprovalCode)
            {
                voidResponse.ApprovalNumber = actualResponse.ApprovalCode;
            }
            if (null != actualResponse.IssuerName)
            {
                voidResponse.CardLogo = actualResponse.IssuerName;
            }

            Program.logger.Information("Decision on Permission: " + actualResponse.Decision);
            voidResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            Program.logger.Information("voidResponse IsApproved " + voidResponse.IsApproved.ToString());
            return true;
        }

        /// <summary>
        /// Fills only errors, approval and Type 'Abort', using ErrorCode and the first letter of
        /// Decision, which must be present.
        /// </summary>
        private bool CreateAbortResponse(POSResponse actualResponse, ref OPS.AbortResponse abortResponse)
        {
            if (null != actualResponse.ErrorCode)
            {
                abortResponse.Errors = actualResponse.ErrorCode;
            }
            if (actualResponse.Decision.StartsWith('E'))
            {
                abortResponse.HasErrors = true;
            }
            else
            {
                abortResponse.HasErrors = false;
            }
            abortResponse.Type = "Abort";
            Program.logger.Information("Decision on Permission: " + actualResponse.Decision);
            abortResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            Program.logger.Information("abortResponse IsApproved " + abortResponse.IsApproved.ToString());
            return true;
        }
        /// <summary>
        /// Follows the refund mapper's offline and error rules, and also fills the balance, the
        /// total from ApprovedAmount and the transaction id from RequestId.
        /// </summary>
        private bool CreateReversalResponse(POSResponse actualResponse, ref OPS.ReversalResponse reversalResponse)
        {
            if (null != actualResponse.AccountBalance)
            {
                // AccountBalance is parsed with '.' as the separator, so '12.50' becomes 12.5.
                // Non-numeric text throws FormatException.
                reversalResponse.BalanceAmount = Convert.ToDouble(actualResponse.AccountBalance, CultureInfo.InvariantCulture);
            }
            if (null != actualResponse.ErrorCode)
            {
                reversalResponse.Errors = actualResponse.ErrorCode;
                reversalResponse.StatusCode = actualResponse.ErrorCode;
                FreewayCommerceConnectErrorCodes freewayCommerceConnectErrorCodes = (FreewayCommerceConnectErrorCodes)Enum.ToObject(typeof(FreewayCommerceConnectErrorCodes), int.Parse(actualResponse.ErrorCode, CultureInfo.InvariantCulture));
                if (FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEACCEPT == freewayCommerceConnectErrorCodes ||
    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEDECLINE == freewayCommerceConnectErrorCodes ||
    FreewayCommerceConnectErrorCodes.FCC_ERR_FORCEDOFFLINE == freewayCommerceConnectErrorCodes ||
    FreewayCommerceConnectErrorCodes.FCC_ERR_OFFLINEPROC == freewayCommerceConnectErrorCodes ||
    FreewayCommerceConnectErrorCodes.FCC_ERR_REQNOTALLOFFLIEN == freewayCommerceConnectErrorCodes
    )
                {
                    reversalResponse.IsOffline = true;
                }
            }
            if (actualResponse.Decision.StartsWith('E'))
            {
                reversalResponse.HasErrors = true;
            }
            else
            {
                reversalResponse.HasErrors = false;
            }
            reversalResponse.Type = "Reversal";
            if (null != actualResponse.MaskedCardNumber)
            {
                reversalResponse.AccountNumber = actualResponse.MaskedCardNumber;
            }
            if (null != actualResponse.ApprovalCode)
            {
                reversalResponse.ApprovalNumber = actualResponse.ApprovalCode;
            }
            if (null != actualResponse.IssuerName)
            {
                reversalResponse.CardLogo = actualResponse.IssuerName;
            }
            if (null != actualResponse.CardType)
            {
                reversalResponse.PaymentType = actualResponse.CardType;
                Program.logger.Information("PaymentType: " + reversalResponse.PaymentType);
            }
            reversalResponse.ConvenienceFeeAmount = 0;
            reversalResponse.TotalAmount = actualResponse.ApprovedAmount;
            if (null != actualResponse.RequestId)
            {
                reversalResponse.TransactionId = actualResponse.RequestId;
            }
            Program.logger.Information("Decision on Permission: " + actualResponse.Decision);
            reversalResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            Program.logger.Information("reversalResponse IsApproved " + reversalResponse.IsApproved.ToString());
            return true;
        }

        /// <summary>
        /// Always returns false and leaves its argument unchanged.
        /// </summary>
        private bool CreateStoredTransactionsResponse(string actualResponse, ref OPS.StoredTransactionsResponse storedTransactionResponse)
        {
            return false;
        }

        /// <summary>
        /// Reports the offline-replay status for one reference, optionally bringing the gateway
        /// online and forcing a replay first. With initializeOffline, GoOnLine must succeed, or an
        /// error response is returned and nothing more is sent. ForceOfflineReplay's result is not
        /// checked, because it returns true or throws.
        /// </summary>
        private OPS.AuthorizationResponse GetReplayStatus(string operatorName, string referenceNumber, bool initializeOffline)
        {
            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            if (initializeOffline)
            {
                if (!GoOnLine())
                {
                    // Returned early with HasErrors set and IsApproved false. No GetReplayStatus
                    // request goes out on this path.
                    authorizationResponse.TransactionDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    authorizationResponse.HasErrors = true;
                    authorizationResponse.IsApproved = false;
                    authorizationResponse.RawResponse = "<error>GoOnLine failed.  Unable to forward offline transactions</error>";
                    return authorizationResponse;
                }
                ForceOfflineReplay();
            }
            // RequestId carries the ticket or reference number passed in by the sale or
            // authorization method. No lane is sent.
            string tokenType = "6";
            POSRequest request = new POSRequest()
            {
                StoreId = storeId,
                TerminalId = terminalId,
                ClerkId = operatorName,
                WorkstationId = workstationId,
                RequestType = "GetReplayStatus",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString(),
                RequestId = referenceNumber,
                TokenType = tokenType
            };

            string response = SendRequest(url, request);

            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }

            Program.logger.Information("POSResponse " + actualResponse.Decision);
            // The status reply is mapped like an authorization, so a Decision starting with 'A'
            // shows as IsApproved.
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);
            authorizationResponse.RawResponse = response;
            return authorizationResponse;
        }

        /// <summary>
        /// Track2 wins over Track2m, which is used only when Track2 is absent or empty, and
        /// CardNumber receives the same track 2 text. Missing tracks become '', never null.
        /// IsApproved is set only when Decision is present.
        /// </summary>
        private bool CreateCardReadResponse(POSResponse actualResponse, ref OPS.CardReadResponse cardReadResponse)
        {
            string track2 = "";
            string track1 = "";
            if (null != actualResponse.Track2)
            {
                track2 = actualResponse.Track2;
            }
            if (null != actualResponse.Track2m && 0 == track2.Length)
            {
                track2 = actualResponse.Track2m;
            }
            if (null != actualResponse.Track1)
            {
                track1 = actualResponse.Track1;
            }
            cardReadResponse.CardTrack2Data = track2;
            cardReadResponse.CardNumber = track2;
            cardReadResponse.CardTrack1Data = track1;
            if (null != actualResponse.EntryMode)
            {
                cardReadResponse.CardInputMethod = actualResponse.EntryMode;
            }
            if (null != actualResponse.Decision)
            {
                cardReadResponse.IsApproved = (actualResponse.Decision.StartsWith('A')) ? true : false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the reply's ErrorCode is exactly '100'. A missing ErrorCode or
        /// any other code returns false, and a malformed reply throws.
        /// </summary>
        private bool GoOnLine()
        {
            POSRequest request = new POSRequest()
            {
                StoreId = storeId,
                TerminalId = terminalId,
                RequestType = "GoOnline",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString()
            };

            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }
            string errorCode = actualResponse.ErrorCode;
            if (null != errorCode)
            {
                if ("100" == errorCode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the reply parses, whatever its Decision or ErrorCode. Only
        /// malformed XML or a failed POST makes it throw.
        /// </summary>
        private bool ForceOfflineReplay()
        {
            POSRequest request = new POSRequest()
            {
                StoreId = storeId,
                TerminalId = terminalId,
                RequestType = "ForceOfflineReplay",
                ClientEnvironment = System.Reflection.Assembly.GetExecutingAssembly().ToString()
            };

            string response = SendRequest(url, request);
            XmlSerializer deserializer = new XmlSerializer(typeof(POSResponse));
            POSResponse actualResponse;
            try
            {
                using (TextReader reader = new StringReader(response))
                {
                    actualResponse = (POSResponse)deserializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                Program.logger.Error(e.Message);
                throw new Exception(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Posts the serialized request as UTF-8 'text/xml' to the given URL and returns the body
        /// text. The HTTP status code is not checked, so an error page comes back as the body and
        /// then fails in the caller's deserialization. Each call uses a new HttpClient that is
        /// disposed at the end of the using block.
        /// </summary>
        private string SendRequest(string url, POSRequest request)
        {
            string xml = CreatePostBody<POSRequest>(request, "", "0", "0");
            Program.logger.Information("SendRequest");
            Program.logger.Information("url: " + url);
            var apiRequest = new Uri(url);
            HttpResponseMessage apiResponse = null;
            using (var apiClient = new HttpClient())
            {
                HttpRequestMessage apiMessage = new HttpRequestMessage(HttpMethod.Post, apiRequest);
                apiMessage.Content = new StringContent(xml, System.Text.Encoding.UTF8, "text/xml");
                try
                {
                    // requestTimeout is in milliseconds and comes from FreedomPay:requestTimeout.
                    // The field keeps 0 when that setting is absent, and the client default applies.
                    if (requestTimeout > 0)
                    {
                        apiClient.Timeout = TimeSpan.FromMilliseconds(requestTimeout);
                    }
                    // SendAsync and ReadAsStringAsync are waited on synchronously, blocking the
                    // calling thread for up to the timeout. Failures surface wrapped in
                    // AggregateException and are handled below.
                    var apiResponseTask = apiClient.SendAsync(apiMessage);
                    Program.logger.Information("Waiting for response");
                    apiResponseTask.Wait();
                    apiResponse = apiResponseTask.Result;
                    var apiResponseContentTask = apiResponse.Content.ReadAsStringAsync();
                    apiResponseContentTask.Wait();
                    var stringResponse = apiResponseContentTask.Result;
                    Program.logger.Information("Response received, length: " + (stringResponse?.Length ?? 0));
                    return stringResponse;
                }
                catch (System.AggregateException e)
                {                    
                    // Only a cancelled task, meaning no reply before the timeout, leads to a
                    // cancel being posted to the gateway and the timeout reply being returned.
                    // Any other failure is logged and rethrown, and nothing more is sent.
                    if (e.Message.Contains("A task was canceled"))
                    {
                        Program.logger.Error("Task cancelled:  " + e.ToString());
                        Program.logger.Error("No response received before timeout");
                        return SendCancelRequest(url, request);
                    }
                    // For failures other than a timeout, such as a refused connection, only the
                    // aggregate's message text survives in the rethrown Exception; the inner
                    // exception type is lost.
                    Program.logger.Error("exception: " + e.Message);
                    throw new Exception(e.Message);
                }
                catch (Exception e)
                {
                    Program.logger.Error("exception: " + e.Message);
                    throw new Exception(e.Message);
                }
            }
            // Every path above returns or throws, so null is not reached here.
            return null;
        }

        /// <summary>
        /// Reuses the request with RequestType 'Cancel', so lane, ids and references match the
        /// original. No timeout is set, so HttpClient's default of 100 seconds applies. Any failure
        /// is logged and swallowed, and TimeoutXmlPosResponse is returned whatever the gateway
        /// answered.
        /// </summary>
        private string SendCancelRequest(string url, POSRequest request)
        {
            // request is a copy of the caller's struct, so the caller never sees this change.
            request.RequestType = "Cancel";

            string xml = CreatePostBody<POSRequest>(request, "", "0", "0");
            var apiRequest = new Uri(url);
            HttpResponseMessage apiResponse = null;
            using (var apiClient = new HttpClient())
            {
                HttpRequestMessage apiMessage = new HttpRequestMessage(HttpMethod.Post, apiRequest);
                apiMessage.Content = new StringContent(xml, System.Text.Encoding.UTF8, "text/xml");
                try
                {
                    var apiResponseTask = apiClient.SendAsync(apiMessage);
                    apiResponseTask.Wait();
                    Program.logger.Information("Waiting for response");
                    apiResponse = apiResponseTask.Result;
                    var apiResponseContentTask = apiResponse.Content.ReadAsStringAsync();
                    apiResponseContentTask.Wait();
                    var stringResponse = apiResponseContentTask.Result;
                    Program.logger.Information("Cancel response received, length: " + (stringResponse?.Length ?? 0));
                }
                catch (Exception e)
                {
                    Program.logger.Error(e.Message);
                }
            }
            return TimeoutXmlPosResponse;
        }

        /// <summary>
        /// Serializes any object with no extra root attributes and logs only the length of the
        /// body, not its content.
        /// </summary>
        public string CreatePostBody<T>(T requestString, String type, String ticketNumber, String referenceNumber)
        {
            string str = $"LaneId|{"1"}";
            string xmlString = SerializeToXMLString<T>(requestString, "");
            Program.logger.Information("Post Body built, length: " + xmlString.Length);
            return xmlString;
        }
        /// SerializeToXMLString
        public static String SerializeToXMLString<T>(T toSerialize, String rootAttributes)
        {

            // Uses the runtime type, so a derived object is written with its own members. A null
            // argument throws NullReferenceException.
            XmlSerializer serializer = new XmlSerializer(toSerialize.GetType());

            string xml = "";
            // Indented output without an XML declaration. The same settings are used again for the
            // second write below.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Encoding = System.Text.Encoding.UTF8,
                Indent = true,
                OmitXmlDeclaration = true
            };
            using (StringWriter oTextWriter = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(oTextWriter, settings))
                {
                    serializer.Serialize(writer, toSerialize);
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(oTextWriter.ToString());
                {
                    XmlElement docRoot = doc.DocumentElement;
                    // Removes the xsi and xsd namespace declarations that XmlSerializer adds to
                    // the root. Any other namespace declarations, such as the one for the item
                    // fields, stay.
                    docRoot.RemoveAttribute("xmlns:xsi");
                    docRoot.RemoveAttribute("xmlns:xsd");

                    // rootAttributes holds 'name|value' pairs separated by ';', so 'a|1;b|2' sets
                    // a='1' and b='2', and 'a|1|x' sets a='1|x'. Entries with no '|' or starting
                    // with it are skipped, so an empty string adds nothing.
                    string[] attrList = rootAttributes.Split(';');
                    foreach (string attrEntry in attrList)
                    {
                        int separatorIdx = attrEntry.IndexOf('|');
                        if (separatorIdx > 0)
                        {
                            string attrKey = attrEntry.Substring(0, separatorIdx);
                            string attrValue = attrEntry.Substring(separatorIdx + 1);
                            docRoot.SetAttribute(attrKey, attrValue);
                        }
                    }//end of loop

                    using (StringWriter stringWriter = new StringWriter())
                    {
                        using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                        {
                            doc.WriteTo(xmlWriter);
                            xmlWriter.Flush();
                            XDocument xd = XDocument.Parse(stringWriter.GetStringBuilder().ToString());
                            // Only direct children of the root are checked. XElement.Value joins
                            // all descendant text, so an element holding only attributes, or an
                            // empty string field, counts as empty and is removed, while a
                            // container such as Items with text below it stays. The loop runs from
                            // the end because ElementAt re-runs the query after each removal, and
                            // going backwards keeps the earlier indices valid.
                            var elements = xd.Root.Elements().Select(el => el);
                            for (int i = elements.Count() - 1; i >= 0; i--)
                            {
                                var current = elements.ElementAt(i);
                                if (current.IsEmpty || string.IsNullOrWhiteSpace(current.Value))
                                    current.Remove();
                            }
                            xml = xd.ToString();
                        }
                    }//end using
                }
            }//end using
            // Plain text replacements over the whole document, element names and values alike, so
            // any value containing either word is rewritten as well.
            xml = xml.Replace("TokenRequestClass", "Request");
            xml = xml.Replace("CancelRequest", "Request");
            return xml;
        }
    }
}
