/*
 * Acts as a socket client for a card payment gateway. Each public Make method fills a Request or
 * CancelRequest. CreatePostBody and SerializeToXMLString turn it into XML whose root carries Type,
 * SequenceNumber, RequesterLocationId and RequesterTransRefNum, and Communicate sends it and picks
 * the matching message out of the reply. Most replies are then repaired by
 * FixUnescapedXmlCharacters, deserialized into Response and copied into an OPS result by the
 * Create*Response helpers, with TrimmedReceipt adding a text receipt. Settings are read once in
 * the constructor and shared by all calls, while terminalId is also changed by requests and keeps
 * the last value.
 */
using System;
using System.Diagnostics.Metrics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Valrirex.Library;
using norrotix.OnsitePaymentService.Services;
using Microsoft.Extensions.Configuration;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// An instance is not reset between calls. The terminal chosen by one request stays in effect
    /// for the next request that does not name its own pin pad or lane.
    /// </summary>
    public class ThreeCXBase
    : IThreeCXBase
    {
        /// <summary>
        /// Transport selector from the Channel key. Communicate handles only the value
        /// ClientSocket, in any letter case, and fails every other value.
        /// </summary>
        private string channel = "";
        /// <summary>
        /// Starts from the TID key. It is replaced with PinPadId or LaneId whenever a sale, refund,
        /// authorization, token, abort or card read request passes a value other than -1.
        /// </summary>
        private string terminalId = "";
        /// <summary>
        /// Written into every post body as the RequesterLocationId root attribute. The reply's
        /// attribute of the same name is the first item TrimmedReceipt prints.
        /// </summary>
        private string requesterLocationID = "";
        /// <summary>
        /// Expected as host:port for the socket channel. MakePingRequest treats an empty value as
        /// not configured and returns without contacting the gateway.
        /// </summary>
        private string url = "";
        /// <summary>
        /// Two-letter scenario id derived from the EMVTerminal key in the constructor. It stays
        /// empty when that key matches none of the three recognised names.
        /// </summary>
        private string emvSID = "";
        /// <summary>
        /// Local time as yyyyMMddHHmmss, fixed when the instance is built. Every request reuses it
        /// except MakeAbortRequest, which computes its own.
        /// </summary>
        private string timeStamp = "";
        /// <summary>
        /// Set from PingPinPad. When false, MakePingRequest reports the loaded configuration
        /// instead of querying the terminal.
        /// </summary>
        private bool getTerminalStatus = false;

        /// <summary>
        /// Reads each setting from Program.Configuration. TID, RequesterLocationID and URL keep
        /// their empty defaults when the key has no value.
        /// </summary>
        public ThreeCXBase()
        {
            string emvTerminal = "";

            IConfigurationSection tid = Program.Configuration.GetSection("3CxPayment:TID");
            if (null != tid.Value)
            {
                terminalId = tid.Value;
            }

            IConfigurationSection locationId = Program.Configuration.GetSection("3CxPayment:RequesterLocationID");
            if (null != locationId.Value)
            {
                requesterLocationID = locationId.Value;
            }

            IConfigurationSection gatewayUrl = Program.Configuration.GetSection("3CxPayment:URL");
            if (null != gatewayUrl.Value)
            {
                url = gatewayUrl.Value;
            }

            IConfigurationSection channelType = Program.Configuration.GetSection("3CxPayment:Channel");
            // Channel and EMVTerminal test the section rather than its Value, so a missing key
            // assigns null here instead of keeping the empty default.
            if (null != channelType)
            {
                channel = channelType.Value;
            }

            IConfigurationSection emv = Program.Configuration.GetSection("3CxPayment:EMVTerminal");
            if (null != emv)
            {
                emvTerminal = emv.Value;
            }

            IConfigurationSection pingPinPad = Program.Configuration.GetSection("3CxPayment:PingPinPad");
            if (null != pingPinPad)
            {
                // Only the text true, in any letter case, turns on terminal status polling. Any
                // other value or a missing key leaves it off.
                if ((null != pingPinPad.Value) && pingPinPad.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    getTerminalStatus = true;
                }
            }

            // Maps the configured terminal mode to the scenario id sent as EmvScenarioId:
            // DirectTerminal gives DT, DirectUnique gives DU and DirectList gives DL, compared
            // without regard to case.
            if (String.Equals(emvTerminal, "DirectTerminal", StringComparison.OrdinalIgnoreCase))
            {
                emvSID = "DT";
            }
            else if (String.Equals(emvTerminal, "DirectUnique", StringComparison.OrdinalIgnoreCase))
            {
                emvSID = "DU";
            }
            else if (String.Equals(emvTerminal, "DirectList", StringComparison.OrdinalIgnoreCase))
            {
                emvSID = "DL";
            }

            // Builds yyyyMMddHHmmss by zero-padding month, day, hour, minute and second to two
            // digits; the year is written as is.
            DateTime dt = DateTime.Now;
            timeStamp = string.Format("{0}{1}{2}{3}{4}{5}", dt.Year, dt.Month.ToString().PadLeft(2, '0'), dt.Day.ToString().PadLeft(2, '0'), dt.Hour.ToString().PadLeft(2, '0'), dt.Minute.ToString().PadLeft(2, '0'), dt.Second.ToString().PadLeft(2, '0'));
        }
        /// <summary>
        /// Body of outgoing requests. XmlSerializer writes the public fields as child elements of a
        /// root named Request, in declaration order. Null string fields are left out, but the two
        /// Double fields are always written, as 0 when unset, which is why MakeCardReadRequest
        /// strips an Amount of 0.
        /// </summary>
        public class Request
        {
            public Double Amount;
            public Double AmountExtra;
            public string EftSettlementType;
            public string EftAuthorizationType;
            public string Type;
            public string EmvScenarioId;
            public string EmvTerminalId;
            public string TimeStamp;
            public string AttendantId;
            public string BankAuthCode;
            public string Token;
            public string StatusType;
            public string CardInputMethod; // For DirectCard
            public string Currency; // For DirectCard
            public string CurrencyUsed; // For DirectCard
        }
        /// <summary>
        /// Body for MakeAbortRequest, with no amount fields. Its root is serialized as
        /// CancelRequest and renamed to Request by SerializeToXMLString.
        /// </summary>
        public class CancelRequest
        {
            public string EmvScenarioId;
            public string EmvTerminalId;
            public string TimeStamp;
            public string AttendantId;
        }
        /// <summary>
        /// Target of every reply deserialization, so the reply's root element must be named
        /// Response. The two XmlAttribute fields are read from root attributes and all others from
        /// child elements of matching name. Amounts that the mappers parse themselves are strings,
        /// so a missing element stays null instead of failing; the Double fields are parsed by the
        /// serializer.
        /// </summary>
        public struct Response
        {
            [XmlAttribute]
            public string RequesterTransRefNum;
            [XmlAttribute]
            public string RequesterLocationId;
            public string AgreementRef;
            public string Amount;
            public Double AmountAuthorized;
            public string AmountExtra;
            public string AmountTotal;
            public string AmountUsed;
            public string AttendantId;
            public string AVSResult;
            public string BankAuthCode;
            public string BankResultCode;
            public string CardExpiryDate;
            public string CardFunctionId;
            public string CardFunctionName;
            public string CardholderCity;
            public string CardholderCompany;
            public string CardholderCountry;
            public string CardholderEmail;
            public string CardholderLanguage;
            public string CardholderNameFirst;
            public string CardholderNameLast;
            public string CardholderState;
            public string CardholderStreetAddress1;
            public string CardholderStreetAddress2;
            public string CardholderZipCode;
            public string CardInputMethod;
            public string CardInvoiceCompanyId;
            public string CardInvoiceCompanyName;
            public string CardIssueNumber;
            public string CardNumber;
            public string CardNumberEncrypted;
            public string CardSchemeId;
            public string CardSchemeName;
            public string CardStartDate;
            public string CardTrack1Data;
            public string CardTrack2Data;
            public string CardTrack3Data;
            public string COFIndicator;
            public string Currency;
            public string CurrencyUsed;
            public string CVV;
            public string CVV2Result;
            public string DCCFlag;
            public Double DCCMarkup;
            public string EftAuthorizationType;
            public string EftSettlementType;
            public string SignatureRequired;
            public string EmvApplicationId;
            public string EmvAuthorized;
            public string EmvCryptogram;
            public string EmvCryptogramType;
            public string EmvPinVerified;
            public string EmvScenarioId;
            public string EmvTerminalId;
            public string EmvTerminalIdManufacturer;
            public string EmvTerminalMessage;
            public string EmvTerminalVerifResult;
            public string EmvTrack2Equivalent;
            public string EmvTransactionStatusInformation;
            public string EmvUnpredictableNumber;
            public string InvoiceId;
            public string KsnCardData;
            public string MarketData;
            public string MerchantId;
            public string Message;
            public string MITTYpe;
            public string OriginalRTRN;
            public string PosEnvironment;
            public string PrintData1;
            public string PrintData2;
            public string Result;
            public string ResultReason;
            public string SCATransRef;
            public string UserData1;
            public string UserData2;
            public string UserData3;
            public string UserData4;
            public string TdsAuthentResultCode;
            public string TdsAuthentIndicator;
            public string TdsAuthentCryptogram;
            public string TdsTransIdentifier;
            public string TdsVersion;
            public string TimeStamp;
            public string Token;
            public string TransInitiator;
            public string TransRefNum;
            public string Type;
            public string ZoneId;
            public string CardHolderName;
            public string CardSchemeLabel;
            public string EmvIssuerAuthentificationData;
            public string AcquirerReplyCode;
            public Double BinAmount;
            public string BinCurrency;
            public string BinCurrencyDescription;
            public Double BinRate;
            public Double LocalAmount;
            public string LocalCurrency;
        }

        /// <Summary>
        /// Build the XML post body with the root attributes set
        /// </Summary>
        private string CreatePostBody<T>(T requestString, string type, string ticketNumber, string referenceNumber)
        {
            // Packs the root attributes as name|value pairs joined by semicolons, for example
            // Type|EftData;SequenceNumber|12;RequesterLocationId|L1;RequesterTransRefNum|R9. An
            // empty value still produces an attribute with empty text. A value containing a
            // semicolon is cut at that point by the split in SerializeToXMLString.
            string rootAttribs = String.Format("Type|{0};SequenceNumber|{1};RequesterLocationId|{2};RequesterTransRefNum|{3}", type, ticketNumber, requesterLocationID, referenceNumber);
            string xmlRequest = SerializeToXMLString<T>(requestString, rootAttribs);

            // Logs the full body. Callers that edit the body afterwards, such as
            // MakeCardReadRequest, log it again.
            Program.logger.Information("Post Body: " + xmlRequest);
            return xmlRequest;
        }
    
        /// <Summary>
        /// Serialize to xml object
        /// </Summary>
        private static string SerializeToXMLString<T>(T toSerialize, string rootAttributes)
        {
            // Uses the runtime type rather than T, so the root element takes the concrete class
            // name.
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
            String xmlString = "";
            // Produces indented output without an XML declaration. Both writes below use these
            // settings, so the final text keeps that shape.
            XmlWriterSettings writerSettings = new XmlWriterSettings()
            {
                Encoding = UTF8Encoding.UTF8,
                Indent = true,
                OmitXmlDeclaration = true
            };

            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, writerSettings))
                {
                    // The inner writer is disposed before the text is read, so all of its content
                    // is in the StringWriter. The text is then reparsed as a DOM so that the root
                    // can be edited.
                    xmlSerializer.Serialize(xmlWriter, toSerialize);
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(textWriter.ToString());

                XmlElement root = doc.DocumentElement;
                // XmlSerializer adds xsi and xsd namespace declarations to the root. Removing them
                // leaves only the attributes set below.
                root.RemoveAttribute("xmlns:xsi");
                root.RemoveAttribute("xmlns:xsd");

                // Each name|value entry becomes a root attribute, and only the first bar separates
                // name from value. Entries with no bar, or with a bar as the first character, are
                // skipped.
                string[] attribs = rootAttributes.Split(';');
                foreach (string att in attribs)
                {
                    int i = att.IndexOf('|');
                    if (i > 0)
                    {
                        string name = att.Substring(0, i);
                        string value = att.Substring(i + 1);
                        root.SetAttribute(name, value);
                    }
                }
                using (StringWriter output = new StringWriter())
                {
                    using (XmlWriter xmlWriter2 = XmlWriter.Create(output, writerSettings))
                    {
                        // Writes the edited DOM with the same settings. The flush before reading
                        // the builder makes sure all buffered output is present.
                        doc.WriteTo(xmlWriter2);
                        xmlWriter2.Flush();
                        xmlString = output.GetStringBuilder().ToString();
                    }
                }
            }
            // These replacements act on the whole text, not only the root. Any element name or
            // value containing TokenRequestClass or CancelRequest is rewritten too. They make the
            // root of a CancelRequest body read Request.
            xmlString = xmlString.Replace("TokenRequestClass", "Request");
            xmlString = xmlString.Replace("CancelRequest", "Request");
            return xmlString;
        }

        /// <Summary>
        /// Build error response for communication errors
        /// </Summary>
        private string BuildErrorMessage(string msg)
        {
            // JavaScriptStringEncode turns quotes, backslashes and characters such as < and & into
            // backslash escapes, so an exception message adds no markup to the wrapper. The result
            // has a Response root with Type error, which the mappers can deserialize like a
            // gateway reply.
            msg = HttpUtility.JavaScriptStringEncode(msg);
            return String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><Response Type=\"error\"><Message>{0}</Message></Response>", msg);
        }

        /// <Summary>
        /// Send request and receive reponse
        /// </Summary>
        private String Communicate(String postBody, String eftMessage, String completionString, bool isPollingTask = false)
        {
            // Sends postBody and picks one XML message from the reply. The first choice is a
            // message whose Type attribute equals eftMessage, ignoring case; failing that, an
            // error message; then a cancel message; then the last chunk received. completionString
            // and isPollingTask are passed on to AsynchronousClient.StartClient. Exceptions are
            // caught here, so callers get text back instead of an exception.
            Program.logger.Information("Started Communicate..");
            String actualResponse = "";
            try
            {
                // Only ClientSocket, in any letter case, is handled. Every other value goes to the
                // throw below.
                if (String.Equals(channel, "ClientSocket", StringComparison.OrdinalIgnoreCase))
                {
                    AsynchronousClient client = new AsynchronousClient();

                    // Check for host address and port
                    if (url.Contains(":"))
                    {
                        // Only a value with exactly one colon sets the host and port: host:9000
                        // gives ipString host and port 9000. A value with several colons leaves
                        // both untouched here. A non-numeric port makes int.Parse throw, and the
                        // general catch turns that into an error document.
                        String[] s2 = url.Split(':');

                        if (s2.Length == 2)
                        {
                            client.ipString = s2[0];
                            client.port = int.Parse(s2[1], CultureInfo.InvariantCulture);
                        }
                    }
                    
                    // Get Response
                    client.StartClient(postBody, completionString, false, isPollingTask);
                    String response = client.ReturnResponse();

                    // The reply can hold several XML messages back to back, each starting with its
                    // own declaration. Splitting on that exact declaration text gives one chunk
                    // per message, and the first chunk is empty when the reply begins with a
                    // declaration.
                    String[] responses = response.Split("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
                    String cancelResponse = "";
                    String errorResponse = "";
                    foreach (String rString in responses)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // Empty chunks are skipped. A chunk that is not well-formed XML makes
                        // LoadXml throw, which leaves the loop through the catch blocks below with
                        // whatever was chosen so far.
                        if (rString.Length > 0)
                        {
                            xmlDoc.LoadXml(rString);
                            XmlElement root = xmlDoc.DocumentElement;
                            String typeValue = root.GetAttribute("Type");

                            // A later chunk with a matching Type replaces an earlier one, so the
                            // last matching message wins; the same holds for cancel and error.
                            if (String.Equals(typeValue, eftMessage, StringComparison.OrdinalIgnoreCase))
                            {
                                actualResponse = rString;
                            }
                            if (String.Equals(typeValue, "cancel", StringComparison.OrdinalIgnoreCase))
                            {
                                Program.logger.Information(rString);
                                cancelResponse = rString;
                            }
                            if (String.Equals(typeValue, "error", StringComparison.OrdinalIgnoreCase))
                            {
                                Program.logger.Error(rString);
                                errorResponse = rString;
                            }
                        }
                    }
                    // Fallback order is error before cancel, then the raw last chunk. That chunk
                    // need not be a Response document, in which case deserialization in the caller
                    // fails.
                    if (0 == actualResponse.Length)
                    {
                        actualResponse = errorResponse;
                    }
                    if (0 == actualResponse.Length)
                    {
                        actualResponse = cancelResponse;
                    }
                    if (0 == actualResponse.Length)
                    {
                        int count = responses.Length;
                        if (0 == count)
                        {
                            actualResponse = "<Message>No Data Received</Message>";
                        }
                        else
                        {
                            actualResponse = responses[count - 1];
                        }
                    }
                }
                else // no supported channel
                {
                    // The unsupported-channel text is set before the throw, so the catch keeps it
                    // as plain text rather than wrapping it with BuildErrorMessage. Callers that
                    // deserialize it then get an InvalidOperationException.
                    actualResponse = "Channel type: '" + channel + "' is not supported";
                    throw (new Exception(actualResponse));
                }
            }
            catch (ObjectDisposedException ex)
            {
                if (0 == actualResponse.Length)
                {
                    // The exception message is wrapped only when no reply was chosen yet; a reply
                    // already chosen is returned as is.
                    actualResponse = BuildErrorMessage(ex.Message);
                }
                Program.logger.Error(ex.Message);
            }
            catch (Exception ex)
            {
                if (0 == actualResponse.Length)
                {
                    actualResponse = BuildErrorMessage(ex.Message);
                }
                Program.logger.Error(ex.Message);
            }

            Program.logger.Information("Completed Communicate..");
            return actualResponse;
        }

        public OPS.PingResponse MakePingRequest()
        {
            // Has three outcomes. With no URL it reports that the gateway is unavailable, with
            // PingPinPad off it reports the configuration, and only otherwise does it query the
            // terminal. Every outcome sets Gateway to the same fixed label.
            string actualResponse = ""; 
            string stxType = "CheckStatus";
            string stxNumber = "1";
            string stxReference = "";

            Program.logger.Information("Cybersource MakePingRequest received");
            OPS.PingResponse pingResponse = new OPS.PingResponse();

            if (url.Length == 0)
            {
                actualResponse = "Cybersource URL has not been configured.  Direct Cybersource transactions will not be available";
                Program.logger.Information(actualResponse);
                pingResponse.Response = "<StatusMessage>" + actualResponse + "</StatusMessage>";
                pingResponse.Gateway = "Cybersource";
                return pingResponse;
            }

            if (!getTerminalStatus)
            {
                // Lists channel, scenario id, requester location, terminal and URL so the caller
                // can see what was loaded.
                actualResponse = String.Format("Cybersource configuration - channel:{0} emvSID:{1} requesterLocationId:{2} terminalId:{3} url:{4}", channel, emvSID, requesterLocationID, terminalId, url);
                Program.logger.Information(actualResponse);
                pingResponse.Response = "<StatusMessage>" + actualResponse + "</StatusMessage>";
                pingResponse.Gateway = "Cybersource";
                return pingResponse;
            }

            // EmvScenario "DT" - DirectTerminal requires a different request body
            // If you try 
            // <Request Type="EftTerminalStatus">
            //   <EmvScenarioId>DT</EmvScenarioId>
            //   <StatusType>P</StatusType>
            // In the huron test application - it will indicate that it is expecting 'EmvTerminalId'
            //
            // The following gets the same response in both Huron and our Cybersource solution
            //   <Request Type="CheckStatus">
            //     <EmvScenarioId>DT</EmvScenarioId>

            Request req = new Request{TimeStamp = timeStamp};
            // Scenario DT keeps the CheckStatus type, sequence 1 and an empty reference, and sends
            // no StatusType or terminal id. Any other scenario, including an empty one, asks
            // EftTerminalStatus with StatusType P for the current terminalId and uses 0 for both
            // sequence and reference.
            if (!emvSID.Equals("DT"))
            { 
                req.StatusType = "P";
                req.EmvTerminalId = terminalId;
                stxType = "EftTerminalStatus";
                stxNumber = "0";
                stxReference = "0";
            }
            String XmlRequest = CreatePostBody(req, stxType, stxNumber, stxReference);

            // The same string serves as the expected reply Type and as the completion marker for
            // the socket client. The reply text is returned without being deserialized.
            actualResponse = Communicate(XmlRequest, stxType, stxType);
            
            pingResponse.Response = actualResponse;
            pingResponse.Gateway = "Cybersource";
            
            return pingResponse;
        }

        public OPS.AuthorizationResponse MakeSaleRequest(OPS.SaleRequest request)
        {
            Program.logger.Information("Cybersource Sale request received");
            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            string actualResponse = "";

            // Forward Logic
            // If the ReferenceNumber is found in a previous transaction
            // Then return the prior transaction
            if ((request.Action != null) && (request.Action.Equals("forward", StringComparison.OrdinalIgnoreCase)))
            {
                // A forward sends an EftData inquiry that uses ReferenceNumber as both ticket and
                // reference and keeps the caller's polling flag. isForward lets the mapper mark
                // replies as offline when the gateway was not reached.
                OPS.TransactionRequest tRequest = new OPS.TransactionRequest();
                tRequest.ReferenceNumber = request.ReferenceNumber;
                tRequest.TicketNumber = request.ReferenceNumber;
                tRequest.IsPollingTask = request.IsPollingTask;
                return MakeTransactionInquiry(tRequest, true);
            }

            // -1 means no pin pad was given. Any other id replaces the shared terminalId for this
            // call and for later ones.
            if (-1 != request.PinPadId)
            {
                terminalId = request.PinPadId.ToString();
            }

            // Amount is the total including the tip, rounded to two places, and AmountExtra
            // carries the tip alone. For example, 12.50 plus 2.25 sends Amount 14.75 and
            // AmountExtra 2.25. The mapper later subtracts the tip to get ApprovedAmount.
            Request rRequest = new Request {Amount = Math.Round(request.TransactionAmount + request.TipAmount, 2), AmountExtra = request.TipAmount, EftSettlementType = "Sale-Terminal", EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp, AttendantId = request.OperatorName};

            // A stored payment account is sent as Token. An empty id leaves Token null, so that
            // element is omitted.
            if (request.PaymentAccountId.Length > 0)
            {
                rRequest.Token = request.PaymentAccountId;
            }

            // TicketNumber becomes the SequenceNumber attribute and ReferenceNumber becomes the
            // RequesterTransRefNum attribute.
            String XmlRequest = CreatePostBody(rRequest, "EftSettlementEmv", request.TicketNumber, request.ReferenceNumber);

            actualResponse = Communicate(XmlRequest, "EftSettlementEmv", "EftSettlementEmv");
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);

            return authorizationResponse;
        }
 
        public OPS.RefundResponse MakeRefundRequest(OPS.RefundRequest refundRequest)
        {
            Program.logger.Information("Cybersource Refund request received");
            OPS.RefundRequest request = refundRequest;
            String actualResponse = "";

            if (-1 != request.PinPadId)
            {
                terminalId = request.PinPadId.ToString();
            }

            // Unlike a sale, the amount is sent as given, without rounding, and no tip is
            // included. The Refund-Terminal settlement type marks the refund while the message
            // type stays EftSettlementEmv.
            Request rRequest = new Request { Amount = request.TransactionAmount, EftSettlementType = "Refund-Terminal", EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp, AttendantId = request.OperatorName };
            if (request.PaymentAccountId.Length > 0)
            {
                rRequest.Token = request.PaymentAccountId;
            }

            String XmlRequest = CreatePostBody(rRequest, "EftSettlementEmv", request.TicketNumber, request.ReferenceNumber);
            
            actualResponse = Communicate(XmlRequest, "EftSettlementEmv", "EftSettlementEmv");

            OPS.RefundResponse refundResponse = new OPS.RefundResponse();
            CreateRefundResponse(actualResponse, ref refundResponse);

            return refundResponse;
        }

        public OPS.AuthorizationResponse MakeAuthorizationRequest(OPS.AuthorizationRequest request)
        {
            Program.logger.Information("Cybersource Authorization request received");
            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            string actualResponse = "";
            string xmlRequest = "";

            // Forward Logic
            // If the ReferenceNumber is found in a previous transaction
            // Then return the prior transaction
            if ((request.Action != null) && (request.Action.Equals("forward", StringComparison.OrdinalIgnoreCase)))
            {
                OPS.TransactionRequest tRequest = new OPS.TransactionRequest();
                tRequest.ReferenceNumber = request.ReferenceNumber;
                tRequest.TicketNumber = request.ReferenceNumber;
                // Unlike the sale forward, this inquiry always runs as a polling task, whatever
                // the request says.
                tRequest.IsPollingTask = true;
                return MakeTransactionInquiry(tRequest, true);
            }

            if (-1 != request.PinPadId)
            {
                terminalId = request.PinPadId.ToString();
            }
            // Capture is tested before ReAuth, so a request with both set is sent as a completion.
            // The Capture and ReAuth bodies take their SequenceNumber attribute from
            // request.SequenceNumber, while the plain pre-authorization uses TicketNumber.
            if (request.Capture)
            {
                // A completion is a settlement message that carries the earlier BankAuthCode, so
                // its reply Type is EftSettlementEmv.
                Request rRequest = new Request { Amount = Math.Round(request.TransactionAmount + request.TipAmount, 2), AmountExtra = request.TipAmount, EftSettlementType = "Completion-Terminal", BankAuthCode = request.BankAuthCode, EmvScenarioId = emvSID, EmvTerminalId = terminalId, AttendantId = request.OperatorName, TimeStamp = timeStamp };
                if (request.Token.Length > 0)
                {
                    rRequest.Token = request.Token;
                }
                xmlRequest = CreatePostBody(rRequest, "EftSettlementEmv", request.SequenceNumber, request.ReferenceNumber);
                actualResponse = Communicate(xmlRequest, "EftSettlementEmv", "EftSettlementEmv");
            }
            else if (request.ReAuth)
            {
                // A re-authorization is an authorization message with type TopUp, and no
                // BankAuthCode is sent.
                Request rRequest = new Request {Amount = Math.Round(request.TransactionAmount + request.TipAmount, 2), AmountExtra = request.TipAmount, EftAuthorizationType = "TopUp", EmvScenarioId = emvSID, EmvTerminalId = terminalId, AttendantId = request.OperatorName, TimeStamp = timeStamp};
                if (request.Token.Length > 0)
                {
                    rRequest.Token = request.Token;
                }
                xmlRequest = CreatePostBody(rRequest, "EftAuthorizationEmv", request.SequenceNumber, request.ReferenceNumber);
                actualResponse = Communicate(xmlRequest, "EftAuthorizationEmv", "EftAuthorizationEmv");
            }
            else
            {
                // The default path is a pre-authorization, with the same amount and tip split as
                // the other branches.
                Request rRequest = new Request { Amount = Math.Round(request.TransactionAmount + request.TipAmount, 2), AmountExtra = request.TipAmount, EftAuthorizationType = "PreAuth-Terminal", EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp, AttendantId = request.OperatorName};
                if (request.Token.Length > 0)
                {
                    rRequest.Token = request.Token;
                }
                xmlRequest = CreatePostBody(rRequest, "EftAuthorizationEmv", request.TicketNumber, request.ReferenceNumber);
                actualResponse = Communicate(xmlRequest, "EftAuthorizationEmv", "EftAuthorizationEmv");
            }

            // All three branches share this mapper, which also applies its Type check to the
            // reply.
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);

            return authorizationResponse;
        }

        public OPS.ReversalResponse MakeReversalRequest(OPS.ReversalRequest _request)
        {
            Program.logger.Information("Cybersource Refund request received");
            OPS.ReversalResponse reversalResponse = new OPS.ReversalResponse();
            String actualResponse = "";

            // Assume Sale - check for the other cases
            String responseType = "EftSettlementEmv";
            // Maps the caller's Type to the reversal kind, ignoring case: refund gives
            // Refund-Reversal, preauth gives PreAuth-Reversal, TopUp gives TopUp-Reversal,
            // FinalAuth gives Completion-Reversal, and anything else gives Sale-Reversal. Only
            // preauth and TopUp switch the message to EftAuthorizationEmv.
            String xmlRequestType = "Sale-Reversal";
            if (_request.Type.Equals("refund", StringComparison.OrdinalIgnoreCase))
            {
                xmlRequestType = "Refund-Reversal";
            }
            if (_request.Type.Equals("preauth", StringComparison.OrdinalIgnoreCase))
            {
                xmlRequestType = "PreAuth-Reversal";
                responseType = "EftAuthorizationEmv";
            }
            if (_request.Type.Equals("TopUp", StringComparison.OrdinalIgnoreCase))
            {
                xmlRequestType = "TopUp-Reversal";
                responseType = "EftAuthorizationEmv";
            }
            if (_request.Type.Equals("FinalAuth", StringComparison.OrdinalIgnoreCase))
            {
                xmlRequestType = "Completion-Reversal";
            }

            // The amount is made positive and rounded, so -20.50 is sent as 20.5. No PinPadId is
            // read here, so the body uses whatever terminalId the last request left.
            Request rRequest = new Request { Amount = Math.Round(Math.Abs(_request.TransactionAmount), 2), EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp, AttendantId = _request.OperatorName};
            // Authorization reversals go in EftAuthorizationType and all others in
            // EftSettlementType, so exactly one of the two elements is present.
            if (_request.Type.Equals("preauth", StringComparison.OrdinalIgnoreCase) ||
                _request.Type.Equals("topup", StringComparison.OrdinalIgnoreCase))
            {
                rRequest.EftAuthorizationType = xmlRequestType;
            }
            else
            {
                rRequest.EftSettlementType = xmlRequestType;
            }
            String XmlRequest = CreatePostBody(rRequest, responseType, _request.TicketNumber, _request.ReferenceNumber);

            actualResponse = Communicate(XmlRequest, responseType, responseType);
            // responseType is passed on so the mapper can reject a reply of a different Type.
            CreateReversalResponse(actualResponse, ref reversalResponse, responseType);

            return reversalResponse;
        }

        public OPS.AuthorizationResponse MakeTransactionInquiry(OPS.TransactionRequest _request, bool isForward = false)
        {
            Program.logger.Information("Cybersource MakeTransactionInqiry received");
            OPS.TransactionRequest request = _request;
            String actualResponse = "";

            // An empty Request is enough because the transaction is identified by the root
            // attributes. The body holds only the two zero amount elements.
            Request rRequest = new Request();
            String XmlRequest = CreatePostBody(rRequest, "EftData", request.TicketNumber, request.ReferenceNumber);

            // isPollingTask is the only flag from the caller that reaches the socket client.
            actualResponse = Communicate(XmlRequest, "EftData", "EftData", _request.IsPollingTask );

            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            // RawResponse is set here and then overwritten by the mapper with the trimmed and
            // repaired text.
            authorizationResponse.RawResponse = actualResponse;
            // isEftData lets the mapper fill currency conversion data from BinCurrency even when
            // DCCFlag is not Y.
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse, isForward, true);

            return authorizationResponse;
        }

        public OPS.TokenResponse MakeTokenRequest(OPS.TokenRequest _request)
        {
            Program.logger.Information("Cybersource MakeTokenRequest received");
            OPS.TokenResponse tokenResponse = new OPS.TokenResponse();

            // LaneId plays the role that PinPadId plays elsewhere, and -1 again means keep the
            // current terminal.
            if (-1 != _request.LaneId)
            {
                terminalId = _request.LaneId.ToString();
            }

            String actualResponse;

            // Uses the same card-check body as MakeCardReadRequest, but the Amount element of 0 is
            // not removed here.
            Request rRequest = new Request{Type = "Card-Terminal-Remove", EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp};

            // CustomerId is sent as SequenceNumber and PaymentAccountReferenceNumber as
            // RequesterTransRefNum.
            String XmlRequest = CreatePostBody(rRequest, "CardCheckEmv", _request.CustomerId, _request.PaymentAccountReferenceNumber);

            actualResponse = Communicate(XmlRequest, "CardCheckEmv", "CardCheckEmv");

            actualResponse = FixUnescapedXmlCharacters(actualResponse);

            // This method deserializes the reply itself because CreateTokenResponse takes an
            // already parsed Response.
            XmlSerializer ser = new XmlSerializer(typeof(Response));
            Response p;
            try
            {
                using (TextReader tr = new StringReader(actualResponse))
                {
                    p = (Response)ser.Deserialize(tr);
                }
                // Response is a struct, so this changes only the local copy. It makes the token
                // response ID the caller's reference rather than the gateway's TransRefNum.
                p.TransRefNum = _request.PaymentAccountReferenceNumber;

                CreateTokenResponse(p, ref tokenResponse);
                tokenResponse.RawResponse = actualResponse;
                tokenResponse.Type = "Token Create";
            }
            catch (InvalidOperationException exp)
            {
                // A reply that does not fit the Response shape, such as plain text returned by
                // Communicate, surfaces as a general Exception that carries only the serializer's
                // message.
                Program.logger.Error(exp.Message);
                throw new Exception(exp.Message);
            }
            return tokenResponse;
        }

        public OPS.AbortResponse MakeAbortRequest(OPS.AbortRequest _request)
        {
            Program.logger.Information("Cybersource MakeAbortRequest");
            OPS.AbortRequest request = _request;
            OPS.AbortResponse resp = new OPS.AbortResponse();
            String actualResponse = "";

            try
            {
                Program.logger.Information("Request URL: " + url);

                DateTime dt = DateTime.Now;
                // Builds a fresh yyyyMMddHHmmss stamp in a local that hides the field, so only
                // cancel bodies carry the current time.
                String timeStamp = string.Format("{0}{1}{2}{3}{4}{5}", dt.Year, dt.Month.ToString().PadLeft(2, '0'), dt.Day.ToString().PadLeft(2, '0'), dt.Hour.ToString().PadLeft(2, '0'), dt.Minute.ToString().PadLeft(2, '0'), dt.Second.ToString().PadLeft(2, '0'));

                if (-1 != _request.LaneId)
                {
                    terminalId = _request.LaneId.ToString();
                }

                // CancelRequest has no amounts or Type element. After the root rename, the gateway
                // receives a Request element whose root Type is Cancel.
                CancelRequest rRequest = new CancelRequest{EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp, AttendantId = request.OperatorName};
                String XmlRequest = CreatePostBody(rRequest, "Cancel", request.TicketNumber, request.ReferenceNumber);

                actualResponse = Communicate(XmlRequest, "Cancel", "Cancel");
            }
            catch (ObjectDisposedException e1)
            {
                // Communicate handles its own errors, so these catches cover failures around it,
                // such as serialization. Both rethrow a general Exception with the same message.
                actualResponse = e1.Message;
                Program.logger.Error(e1.Message);
                throw new Exception(e1.Message);
            }
            catch (Exception e2)
            {
                actualResponse = e2.Message;
                Program.logger.Error(e2.Message);
                throw new Exception(e2.Message);
            }
           
            // Only the raw reply is passed back. No deserialization or approval check is done for
            // a cancel.
            resp.RawResponse = actualResponse;

            return resp;
        }

        public OPS.CardReadResponse MakeCardReadRequest(OPS.CardReadRequest request)
        {
            Program.logger.Information("Cybersource Card request received");
            OPS.CardReadResponse cardReadResponse = new OPS.CardReadResponse();
            String actualResponse = "";

            if (-1 != request.PinPadId)
            {
                terminalId = request.PinPadId.ToString();
            }

            Request rRequest = new Request { Type = "Card-Terminal-Remove", EmvScenarioId = emvSID, EmvTerminalId = terminalId, TimeStamp = timeStamp };

            String XmlRequest = CreatePostBody(rRequest, "CardCheckEmv", request.TicketNumber, request.ReferenceNumber);
            // Removes the Amount element of 0 that the serializer always writes, matching the CRLF
            // the indented writer places after it by default. The AmountExtra element of 0 stays
            // in the body.
            XmlRequest = XmlRequest.Replace("<Amount>0</Amount>\r\n", "");

            // The edited body is logged again because CreatePostBody logged the version from
            // before the removal.
            Program.logger.Information("Post Body: " + XmlRequest);
            actualResponse = Communicate(XmlRequest, "CardCheckEmv", "CardCheckEmv");

            CreateCardReadResponse(actualResponse, ref cardReadResponse);

            return cardReadResponse;
        }

        private bool CreateAuthorizationResponse(String actualResponse, ref OPS.AuthorizationResponse authorizationResponse, bool isForward = false, bool isEftData = false)
        {
            // Turns a reply string into an AuthorizationResponse, and in places the order of steps
            // matters. Approval is decided from ResultReason and Result, then forced false by a
            // non-settlement Type. IsOffline is set from ResultReason and may be forced true for
            // forwards. TipAmount must be set before ApprovedAmount, which subtracts it. Returns
            // true on every path that ends normally; failures leave by exception.
            Program.logger.Information("CreateAuthorizationResponse started");

            actualResponse = actualResponse.Trim();
            // The text is trimmed and repaired before parsing, and this repaired text is what
            // later goes into RawResponse.
            actualResponse = FixUnescapedXmlCharacters(actualResponse);

            XmlSerializer ser = new XmlSerializer(typeof(Response));
            Response p;
            try
            {
                using (TextReader tr = new StringReader(actualResponse))
                {
                    // The root must be Response. An error document from BuildErrorMessage fits,
                    // but a fallback such as the No Data Received message or the
                    // unsupported-channel text makes Deserialize throw. That
                    // InvalidOperationException is rethrown as a general Exception with the same
                    // message.
                    p = (Response)ser.Deserialize(tr);
                }
            }
            catch (InvalidOperationException exp)
            {
                actualResponse = exp.Message;
                Program.logger.Error(exp.Message);
                throw new Exception(exp.Message);
            }

            authorizationResponse.RawResponse = actualResponse;

            if (null != p.BankAuthCode)
            {
                authorizationResponse.ApprovalNumber = p.BankAuthCode;
            }

            // An absent or empty AmountExtra counts as a tip of 0. Amount strings are parsed with
            // the invariant culture, so a dot is the decimal separator.
            if ((null != p.AmountExtra) && (0 != p.AmountExtra.Length))
            {
                authorizationResponse.TipAmount = Convert.ToDouble(p.AmountExtra, CultureInfo.InvariantCulture);
            }
            else
            {
                authorizationResponse.TipAmount = 0;
            }
            if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
            {
                // ApprovedAmount leaves out the tip: AmountUsed 14.75 with AmountExtra 2.25 gives
                // 12.50. TotalAmount below keeps the full 14.75.
                authorizationResponse.ApprovedAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture) - authorizationResponse.TipAmount;
            }
            else
            {
                authorizationResponse.ApprovedAmount = 0;
            }
            // A single CardHolderName element wins. Otherwise the first and last names are joined
            // with a space, but only when both are present.
            if (null != p.CardHolderName)
            {
                authorizationResponse.CardHolderName = p.CardHolderName;
            }
            else if ((null != p.CardholderNameFirst) && (null != p.CardholderNameLast))
            {
                authorizationResponse.CardHolderName = p.CardholderNameFirst + " " + p.CardholderNameLast;
            }
            if (null != p.CardInputMethod)
            {
                authorizationResponse.EntryMode = p.CardInputMethod;
            }
            // CardLogo is the first three characters of the scheme name, so VISA gives VIS. Names
            // shorter than three characters leave it unset.
            if ((null != p.CardSchemeName) && (p.CardSchemeName.Length > 2))
            {
                authorizationResponse.CardLogo = p.CardSchemeName.Substring(0, 3);
            }
            if (!string.IsNullOrEmpty(p.CardSchemeId))
            {
                authorizationResponse.CardBrand = p.CardSchemeId;
            }
            if (null != p.CurrencyUsed)
            {
                authorizationResponse.CurrencyCode = p.CurrencyUsed;
            }

            // A new Emv object is always attached, so callers get a non-null Emv even when the
            // reply has no EMV data.
            authorizationResponse.Emv = new OPS.Emv();
            if (null != p.EmvCryptogram)
            {
                authorizationResponse.Emv.Cryptogram = p.EmvCryptogram;
            }
            if (null != p.EmvApplicationId)
            {
                authorizationResponse.Emv.ApplicationIdentifier = p.EmvApplicationId;
            }
            if (null != p.CardInputMethod)
            {
                authorizationResponse.Emv.CardInputMethod = p.CardInputMethod;
            }
            if (null != p.EmvTerminalVerifResult)
            {
                authorizationResponse.Emv.Tvr = p.EmvTerminalVerifResult;
            }
            if (null != p.EmvTransactionStatusInformation)
            {
                authorizationResponse.Emv.Tsi = p.EmvTransactionStatusInformation;
            }
            if (null != p.CardSchemeLabel)
            {
                authorizationResponse.Emv.ApplicationLabel = p.CardSchemeLabel;
            }
            if (null != p.EmvPinVerified)
            {
                authorizationResponse.Emv.Cvm = p.EmvPinVerified;
            }
            if (null != p.EmvIssuerAuthentificationData)
            {
                authorizationResponse.Emv.Iad = p.EmvIssuerAuthentificationData;
            }
            if (null != p.AcquirerReplyCode)
            {
                authorizationResponse.Emv.Arc = p.AcquirerReplyCode;
            }
            // PrintData2 takes precedence over PrintData1 as receipt text.
            if (null != p.PrintData2)
            {
                authorizationResponse.Emv.ReceiptText = p.PrintData2;
            }
            else if (null != p.PrintData1)
            {
                authorizationResponse.Emv.ReceiptText = p.PrintData1;
            }

            // The first two characters of the expiry become the month and the next two the year.
            // Values shorter than four characters leave both unset.
            if ((null != p.CardExpiryDate) && (p.CardExpiryDate.Length >= 4))
            {
                authorizationResponse.ExpirationMonth = p.CardExpiryDate.Substring(0, 2);
                authorizationResponse.ExpirationYear = p.CardExpiryDate.Substring(2, 2);
            }

            // ResultReason TC forces a decline even when Result is A. Otherwise only Result A
            // counts as approved.
            if ((null != p.ResultReason) && ("TC" == p.ResultReason))
            {
                authorizationResponse.IsApproved = false;
            }
            else if ((null != p.Result) && ("A" == p.Result))
            {
                authorizationResponse.IsApproved = true;
            }
            else
            {
                authorizationResponse.IsApproved = false;
            }

            // Set the Authorization response item
            //   IsOffline = true
            // when a TO or XO result was generated
            if (null != p.ResultReason)
            {
                // TO and XO mark the reply offline. Every other reason, or no reason, leaves
                // IsOffline false until the forward check below.
                if ((("TO" == p.ResultReason) || ("XO" == p.ResultReason)))
                {
                    authorizationResponse.IsOffline = true;
                }
                else
                {
                    authorizationResponse.IsOffline = false;
                }
            }
            else
            {
                authorizationResponse.IsOffline = false;
            }

            // Forward Request Handling
            // If the Result is 'cancel' - (XU) then the FORWARD was unable to contact Cybserouce
            if (isForward)
            {
                // For forwards, reason XU or a missing BankResultCode also marks the reply
                // offline. These checks only ever set true, so an earlier TO or XO is kept.
                if ((null != p.ResultReason) && ("XU" == p.ResultReason))
                {
                    authorizationResponse.IsOffline = true;
                }
                if (null == p.BankResultCode)
                {
                    authorizationResponse.IsOffline = true;
                }
            }

            // Any reply with a Type other than EftSettlementEmv is reported as not approved,
            // whatever Result said. A reply with no Type keeps the earlier decision.
            if ((null != p.Type) && !String.Equals("EftSettlementEmv", p.Type, StringComparison.OrdinalIgnoreCase))
            {
                authorizationResponse.IsApproved = false;
            }
                
            if (null != p.MerchantId)
            {
                authorizationResponse.MerchantId = p.MerchantId;
            }
            if (null != p.CardInvoiceCompanyName)
            {
                authorizationResponse.NetworkLabel = p.CardInvoiceCompanyName;
            }
            if (null != p.CardFunctionName)
            {
                authorizationResponse.PaymentType = p.CardFunctionName;
            }
            if ((null != p.EmvPinVerified) && ("Y" == p.EmvPinVerified))
            {
                authorizationResponse.PinVerified = true;
            }
            if (null != p.Message)
            {
                authorizationResponse.StatusCode = p.Message;
            }
            // SubTotalAmount comes from the Amount element and is left unchanged when that element
            // is absent or empty.
            if ((null != p.Amount) && (0 != p.Amount.Length))
            {
                authorizationResponse.SubTotalAmount = Convert.ToDouble(p.Amount, CultureInfo.InvariantCulture);
            }
            if (null != p.EmvTerminalId)
            {
                authorizationResponse.TerminalId = p.EmvTerminalId;
            }
            if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
            {
                authorizationResponse.TotalAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
            }
            else
            {
                authorizationResponse.TotalAmount = 0;
            }
            // A timestamp of at least 14 characters is read as yyyyMMddHHmmss and rewritten as
            // yyyy-MM-ddTHH:mm:ss. A shorter or missing one is replaced by the current local time
            // in that format.
            if ((null != p.TimeStamp) && (p.TimeStamp.Length > 13))
            {
                String yyyy = p.TimeStamp.Substring(0, 4);
                String mm = p.TimeStamp.Substring(4, 2);
                String dd = p.TimeStamp.Substring(6, 2);
                String h = p.TimeStamp.Substring(8, 2);
                String m = p.TimeStamp.Substring(10, 2);
                String s = p.TimeStamp.Substring(12, 2);
                authorizationResponse.TransactionDateTime = yyyy + "-" + mm + "-" + dd + "T" + h + ":" + m + ":" + s;
            }
            else
            {
                authorizationResponse.TransactionDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            if (null != p.TransRefNum)
            {
                authorizationResponse.TransactionId = p.TransRefNum;
            }
            if (null != p.Type)
            {
                authorizationResponse.Type = p.Type;
            }
            if (null != p.CardNumber)
            {
                authorizationResponse.AccountNumber = p.CardNumber;
            }
            if (null != p.Token)
            {
                authorizationResponse.PaymentAccountId = p.Token;
            }

            // Processor carries the raw Result, Message and TransRefNum. StatusCode above also
            // receives Message.
            authorizationResponse.Processor = new OPS.Processor();
            if (null != p.Result)
            {
                authorizationResponse.Processor.ProcessorResponseCode = p.Result;
            }
            if (null != p.Message)
            {
                authorizationResponse.Processor.ProcessorResponseMessage = p.Message;
            }
            if (null != p.TransRefNum)
            {
                authorizationResponse.Processor.ProcessorReferenceNumber = p.TransRefNum;
            }

            if (null != p.CardInputMethod)
            {
                authorizationResponse.EntryMode = p.CardInputMethod;
            }

            // A DynamicCurrencyConversion object is always created. Its fields stay at their
            // defaults unless one of the two blocks below fills them.
            authorizationResponse.DynamicCurrencyConversion = new OPS.DynamicCurrencyConversion();
            // With DCCFlag Y, the tip is converted with BinRate before it is subtracted from
            // AmountUsed: AmountUsed 30, tip 2 and BinRate 1.1 give ApprovedAmount 27.8 instead of
            // 28. With a zero tip, ApprovedAmount keeps its earlier value.
            if ((null != p.DCCFlag) && ("Y" == p.DCCFlag))
            {
                authorizationResponse.DynamicCurrencyConversion.DCCFlag = true;
                if (null != p.BinCurrency)
                { 
                    authorizationResponse.DynamicCurrencyConversion.BinCurrency = p.BinCurrency;
                }
                if (null != p.BinCurrencyDescription)
                { 
                    authorizationResponse.DynamicCurrencyConversion.BinCurrencyDescription = p.BinCurrencyDescription;
                }
                if (null != p.LocalCurrency)
                { 
                    authorizationResponse.DynamicCurrencyConversion.LocalCurrency = p.LocalCurrency;
                }
                authorizationResponse.DynamicCurrencyConversion.BinRate = p.BinRate;
                authorizationResponse.DynamicCurrencyConversion.DCCMarkup = p.DCCMarkup;
                authorizationResponse.DynamicCurrencyConversion.LocalAmount = p.LocalAmount;
                authorizationResponse.DynamicCurrencyConversion.BinAmount = p.BinAmount;
                if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
                {
                    authorizationResponse.DynamicCurrencyConversion.AmountUsed = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
                }
                if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length) && (0.0 != authorizationResponse.TipAmount))
                {
                    double localCurrency_TipAmount = authorizationResponse.TipAmount * (p.BinRate);
                    authorizationResponse.ApprovedAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture) - localCurrency_TipAmount;
                }
            }
            // Flag is not necessarily set - but should be used when BinCurrency is non-null
            if (isEftData && (null != p.BinCurrency) && (0 != p.BinCurrency.Length))
            {
                // Inquiry replies with a non-empty BinCurrency are treated as converted even
                // without DCCFlag Y. Here LocalAmount comes from the Amount element rather than
                // from LocalAmount. If both blocks run, this one writes last.
                authorizationResponse.DynamicCurrencyConversion.DCCFlag = true;
                if (null != p.BinCurrency)
                {
                    authorizationResponse.DynamicCurrencyConversion.BinCurrency = p.BinCurrency;
                }
                if (null != p.BinCurrencyDescription)
                {
                    authorizationResponse.DynamicCurrencyConversion.BinCurrencyDescription = p.BinCurrencyDescription;
                }
                if (null != p.LocalCurrency)
                {
                    authorizationResponse.DynamicCurrencyConversion.LocalCurrency = p.LocalCurrency;
                }
                authorizationResponse.DynamicCurrencyConversion.BinRate = p.BinRate;
                authorizationResponse.DynamicCurrencyConversion.DCCMarkup = p.DCCMarkup;
                if ((null != p.Amount) && (p.Amount.Length > 0))
                {
                    authorizationResponse.DynamicCurrencyConversion.LocalAmount = Double.Parse(p.Amount, CultureInfo.InvariantCulture);
                }
                authorizationResponse.DynamicCurrencyConversion.BinAmount = p.BinAmount;
                if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
                {
                    authorizationResponse.DynamicCurrencyConversion.AmountUsed = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
                }
                if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length) && (0.0 != authorizationResponse.TipAmount))
                {
                    double localCurrency_TipAmount = authorizationResponse.TipAmount * (p.BinRate);
                    authorizationResponse.ApprovedAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture) - localCurrency_TipAmount;
                }
            }
            // CompactReceipt is built from the same parsed reply, whatever the approval result.
            authorizationResponse.CompactReceipt = TrimmedReceipt(p);
            Program.logger.Information("CreateAuthorizationResponse completed");
            return true;
        }

        private bool CreateRefundResponse(String actualResponse, ref OPS.RefundResponse refundResponse)
        {
            // Does for refunds what the authorization mapper does, with these differences: no trim
            // before parsing, no tip or currency conversion handling, a card holder name only from
            // first and last names, and the raw timestamp copied as is. An approved reply without
            // BankAuthCode gets ApprovalNumber CREDIT.
            Program.logger.Information("CreateRefundResponse started");

            actualResponse = FixUnescapedXmlCharacters(actualResponse);
            String filteredResponse = actualResponse;

            XmlSerializer ser = new XmlSerializer(typeof(Response));
            Response p;
            try
            {
                using (TextReader tr = new StringReader(filteredResponse))
                {
                    p = (Response)ser.Deserialize(tr);
                }
            }
            catch (InvalidOperationException exp)
            {
                actualResponse = exp.Message;
                Program.logger.Error(exp.Message);
                throw new Exception(exp.Message);
            }

            // RawResponse holds the repaired text that was parsed.
            refundResponse.RawResponse = actualResponse;

            if (null != p.BankAuthCode)
            {
                refundResponse.ApprovalNumber = p.BankAuthCode;
            }
            if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
            {
                refundResponse.TotalAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
            }
            else
            {
                refundResponse.TotalAmount = 0;
            }
            if ((null != p.CardholderNameFirst) && (null != p.CardholderNameLast))
            {
                refundResponse.CardHolderName = p.CardholderNameFirst + " " + p.CardholderNameLast;
            }
            if ((null != p.CardSchemeName) && (p.CardSchemeName.Length > 2))
            {
                refundResponse.CardLogo = p.CardSchemeName.Substring(0, 3);
            }
            if (!string.IsNullOrEmpty(p.CardSchemeId))
            {
                refundResponse.CardBrand = p.CardSchemeId;
            }
            if (null != p.CurrencyUsed)
            {
                refundResponse.CurrencyCode = p.CurrencyUsed;
            }
            refundResponse.Emv = new OPS.Emv();
            if (null != p.EmvCryptogram)
            {
                refundResponse.Emv.Cryptogram = p.EmvCryptogram;
            }
            if (null != p.EmvApplicationId)
            {
                refundResponse.Emv.ApplicationIdentifier = p.EmvApplicationId;
            }
            if (null != p.CardInputMethod)
            {
                refundResponse.Emv.CardInputMethod = p.CardInputMethod;
            }
            if (null != p.EmvTerminalVerifResult)
            {
                refundResponse.Emv.Tvr = p.EmvTerminalVerifResult;
            }
            if (null != p.EmvTransactionStatusInformation)
            {
                refundResponse.Emv.Tsi = p.EmvTransactionStatusInformation;
            }
            if (null != p.CardSchemeLabel)
            {
                refundResponse.Emv.ApplicationLabel = p.CardSchemeLabel;
            }
            if (null != p.EmvPinVerified)
            {
                refundResponse.Emv.Cvm = p.EmvPinVerified;
            }
            if (null != p.EmvIssuerAuthentificationData)
            {
                refundResponse.Emv.Iad = p.EmvIssuerAuthentificationData;
            }
            if (null != p.AcquirerReplyCode)
            {
                refundResponse.Emv.Arc = p.AcquirerReplyCode;
            }
            if (null != p.PrintData2)
            {
                refundResponse.Emv.ReceiptText = p.PrintData2;
            }
            else if (null != p.PrintData1)
            {
               refundResponse.Emv.ReceiptText = p.PrintData1;
            }

            if (null != p.CardInputMethod)
            {
                refundResponse.EntryMode = p.CardInputMethod;
            }
            if ((null != p.CardExpiryDate) && (p.CardExpiryDate.Length >= 4))
            {
                refundResponse.ExpirationMonth = p.CardExpiryDate.Substring(0, 2);
                refundResponse.ExpirationYear = p.CardExpiryDate.Substring(2, 2);
            }

            // TC still overrides Result A, and the CREDIT placeholder is set only on the approved
            // path.
            if ((null != p.ResultReason) && ("TC" == p.ResultReason))
            {
                refundResponse.IsApproved = false;
            }
            else if ((null != p.Result) && ("A" == p.Result))
            {
                refundResponse.IsApproved = true;
                if (null == p.BankAuthCode)
                {
                    refundResponse.ApprovalNumber = "CREDIT";
                }
            }
            else
            {
                refundResponse.IsApproved = false;
            }

            // Refunds are sent as settlement messages, so any other reply Type is treated as not
            // approved.
            if ((null != p.Type) && !String.Equals("EftSettlementEmv", p.Type, StringComparison.OrdinalIgnoreCase))
            {
                refundResponse.IsApproved = false;
            }

            if (null != p.MerchantId)
            {
                refundResponse.MerchantId = p.MerchantId;
            }
            if (null != p.CardInvoiceCompanyName)
            {
                refundResponse.NetworkLabel = p.CardInvoiceCompanyName;
            }
            if (null != p.CardFunctionName)
            {
                refundResponse.PaymentType = p.CardFunctionName;
            }
            if ((null != p.EmvPinVerified) && ("Y" == p.EmvPinVerified))
            {
                refundResponse.PinVerified = true;
            }
            if (null != p.Message)
            {
                refundResponse.StatusCode = p.Message;
            }
            if (null != p.EmvTerminalId)
            {
                refundResponse.TerminalId = p.EmvTerminalId;
            }
            if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
            {
                refundResponse.TotalAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
            }
            else
            {
                refundResponse.TotalAmount = 0;
            }
            if (null != p.TimeStamp)
            {
                // The gateway timestamp is copied unformatted, unlike the conversion in
                // CreateAuthorizationResponse.
                refundResponse.TransactionDateTime = p.TimeStamp;
            }
            if (null != p.TransRefNum)
            {
                refundResponse.TransactionId = p.TransRefNum;
            }
            if (null != p.Type)
            {
                refundResponse.Type = p.Type;
            }
            if (null != p.CardNumber)
            {
                refundResponse.AccountNumber = p.CardNumber;
            }
            if (null != p.Token)
            {
                refundResponse.PaymentAccountId = p.Token;
            }

            refundResponse.CompactReceipt = TrimmedReceipt(p);
            Program.logger.Information("CreateRefundResponse completed");
            return true;
        }

        private bool CreateReversalResponse(string actualResponse, ref OPS.ReversalResponse reversalResponse, string requestType)
        {
            // Maps a reversal reply with fewer fields than the refund mapper: no card holder name,
            // expiry, entry mode, currency, network label, PIN flag or payment account id.
            Program.logger.Information("CreateReversalResponse started");

            actualResponse = FixUnescapedXmlCharacters(actualResponse);
            String filteredResponse = actualResponse;

            XmlSerializer ser = new XmlSerializer(typeof(Response));
            Response p;
            try
            {
                using (TextReader tr = new StringReader(filteredResponse))
                {
                    p = (Response)ser.Deserialize(tr);
                }
            }
            catch (InvalidOperationException exp)
            {
                actualResponse = exp.Message;
                Program.logger.Error(exp.Message);
                throw new Exception(exp.Message);
            }

            reversalResponse.RawResponse = actualResponse;

            if (null != p.BankAuthCode)
            {
                reversalResponse.ApprovalNumber = p.BankAuthCode;
            }

            if ((null != p.AmountUsed) && (0 != p.AmountUsed.Length))
            {
                reversalResponse.TotalAmount = Convert.ToDouble(p.AmountUsed, CultureInfo.InvariantCulture);
            }
            else
            {
                reversalResponse.TotalAmount = 0;
            }

            if ((null != p.CardSchemeName) && (p.CardSchemeName.Length > 2))
            {
                reversalResponse.CardLogo = p.CardSchemeName.Substring(0, 3);
            }
            if (!string.IsNullOrEmpty(p.CardSchemeId))
            {
                reversalResponse.CardBrand = p.CardSchemeId;
            }

            // Approval follows the same TC and A rules as refunds, including the CREDIT
            // placeholder when no BankAuthCode is returned.
            if ((null != p.ResultReason) && ("TC" == p.ResultReason))
            {
                reversalResponse.IsApproved = false;
            }
            else if ((null != p.Result) && ("A" == p.Result))
            {
                reversalResponse.IsApproved = true;
                if (null == p.BankAuthCode)
                {
                    reversalResponse.ApprovalNumber = "CREDIT";
                }
            }
            else
            {
                reversalResponse.IsApproved = false;
            }

            // The expected Type comes from MakeReversalRequest. A preauth or TopUp reversal must
            // be answered with EftAuthorizationEmv and the others with EftSettlementEmv.
            if ((null != p.Type) && !String.Equals(requestType, p.Type, StringComparison.OrdinalIgnoreCase))
            {
                reversalResponse.IsApproved = false;
            }

            if (null != p.MerchantId)
            {
                reversalResponse.MerchantId = p.MerchantId;
            }
            if (null != p.CardFunctionName)
            {
                reversalResponse.PaymentType = p.CardFunctionName;
            }
            if (null != p.Message)
            {
                reversalResponse.StatusCode = p.Message;
            }
            if (null != p.EmvTerminalId)
            {
                reversalResponse.TerminalId = p.EmvTerminalId;
            }

            reversalResponse.Emv = new OPS.Emv();
            if (null != p.EmvCryptogram)
            {
                reversalResponse.Emv.Cryptogram = p.EmvCryptogram;
            }
            if (null != p.EmvApplicationId)
            {
                reversalResponse.Emv.ApplicationIdentifier = p.EmvApplicationId;
            }
            if (null != p.CardInputMethod)
            {
                reversalResponse.Emv.CardInputMethod = p.CardInputMethod;
            }
            if (null != p.EmvTerminalVerifResult)
            {
                reversalResponse.Emv.Tvr = p.EmvTerminalVerifResult;
            }
            if (null != p.EmvTransactionStatusInformation)
            {
                reversalResponse.Emv.Tsi = p.EmvTransactionStatusInformation;
            }
            if (null != p.CardSchemeLabel)
            {
                reversalResponse.Emv.ApplicationLabel = p.CardSchemeLabel;
            }
            if (null != p.EmvPinVerified)
            {
                reversalResponse.Emv.Cvm = p.EmvPinVerified;
            }
            if (null != p.EmvIssuerAuthentificationData)
            {
                reversalResponse.Emv.Iad = p.EmvIssuerAuthentificationData;
            }
            if (null != p.AcquirerReplyCode)
            {
                reversalResponse.Emv.Arc = p.AcquirerReplyCode;
            }
            if (null != p.PrintData2)
            {
                reversalResponse.Emv.ReceiptText = p.PrintData2;
            }
            else if (null != p.PrintData1)
            {
                reversalResponse.Emv.ReceiptText = p.PrintData1;
            }
            if (null != p.TimeStamp)
            {
                reversalResponse.TransactionDateTime = p.TimeStamp;
            }
            if (null != p.TransRefNum)
            {
                reversalResponse.TransactionId = p.TransRefNum;
            }
            if (null != p.Type)
            {
                reversalResponse.Type = p.Type;
            }
            if (null != p.CardNumber)
            {
                reversalResponse.AccountNumber = p.CardNumber;
            }

            reversalResponse.CompactReceipt = TrimmedReceipt(p);
            Program.logger.Information("CreateReversalResponse completed");
            return true;
        }

        private bool CreateTokenResponse(Response actualResponse, ref OPS.TokenResponse tokenResponse)
        {
            // Works on a Response that MakeTokenRequest has already deserialized, so it does no
            // parsing or exception handling of its own.
            Program.logger.Information("CreateTokenResponse started");

            // A card number of six or more characters gives BinValue as its first six characters.
            // Shorter numbers leave both BinValue and AccountNumber unset.
            if ((null != actualResponse.CardNumber) && (actualResponse.CardNumber.Length > 5))
            {
                tokenResponse.BinValue = actualResponse.CardNumber.Substring(0, 6);
                tokenResponse.AccountNumber = actualResponse.CardNumber;
            }

            if ((null != actualResponse.CardSchemeName) && (actualResponse.CardSchemeName.Length > 2))
            {
                tokenResponse.CardLogo = actualResponse.CardSchemeName.Substring(0, 3);
            }
            if (!string.IsNullOrEmpty(actualResponse.CardSchemeId))
            {
                tokenResponse.CardBrand = actualResponse.CardSchemeId;
            }
            if (null != actualResponse.CardInputMethod)
            {
                tokenResponse.EntryMode = actualResponse.CardInputMethod;
            }
            // The expiry must be exactly four characters here, stricter than the authorization
            // mapper's rule of at least four.
            if ((null != actualResponse.CardExpiryDate) && (4 == actualResponse.CardExpiryDate.Length))
            {
                tokenResponse.ExpirationMonth = actualResponse.CardExpiryDate.Substring(0, 2);
                tokenResponse.ExpirationYear = actualResponse.CardExpiryDate.Substring(2, 2);
            }
            if (null != actualResponse.Result)
            {
                // Any Result starting with A counts as approved, not only the exact text A. With
                // no Result, IsApproved keeps its prior value.
                tokenResponse.IsApproved = actualResponse.Result.StartsWith('A') ? true : false;
            }
            if (null != actualResponse.Token)
            {
                tokenResponse.PaymentAccountId = actualResponse.Token;
            }
            // The transaction time is always the local time of mapping; the reply's TimeStamp is
            // not used.
            tokenResponse.TransactionDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            if (null != actualResponse.TransRefNum)
            {
                // ID receives the value MakeTokenRequest placed in TransRefNum, which is the
                // caller's reference number.
                tokenResponse.ID = actualResponse.TransRefNum;
            }
            Program.logger.Information("CreateTokenResponse completed");
            return true;
        }

        private bool CreateCardReadResponse(String actualResponse, ref OPS.CardReadResponse cardReadResponse)
        {
            Program.logger.Information("CreateCardReadResponse started");

            // The text is repaired before it is trimmed, the reverse of
            // CreateAuthorizationResponse, and RawResponse receives the result.
            actualResponse = FixUnescapedXmlCharacters(actualResponse);
            actualResponse = actualResponse.Trim();

            XmlSerializer ser = new XmlSerializer(typeof(Response));
            Response p;
            try
            {
                using (TextReader tr = new StringReader(actualResponse))
                {
                    p = (Response)ser.Deserialize(tr);
                }
            }
            catch (InvalidOperationException exp)
            {
                actualResponse = exp.Message;
                Program.logger.Error(exp.Message);
                throw new Exception(exp.Message);
            }

            cardReadResponse.RawResponse = actualResponse;
            // IsApproved is reset so that a reused response object cannot keep an earlier true;
            // only Result A sets it.
            cardReadResponse.IsApproved = false;
            if ((null != p.Result) && ("A" == p.Result))
            {
                cardReadResponse.IsApproved = true;
            }
            // Card numbers of five characters or fewer are not copied.
            if ((null != p.CardNumber) && (p.CardNumber.Length > 5))
            {
                cardReadResponse.CardNumber = p.CardNumber;
            }
            if (null != p.CardInputMethod)
            {
                cardReadResponse.CardInputMethod = p.CardInputMethod;
            }
            if (null != p.CardTrack2Data)
            {
                cardReadResponse.CardTrack2Data = p.CardTrack2Data;
            }
            if ((null != p.CardExpiryDate) && (4 == p.CardExpiryDate.Length))
            {
                cardReadResponse.ExpirationMonth = p.CardExpiryDate.Substring(0, 2);
                cardReadResponse.ExpirationYear = p.CardExpiryDate.Substring(2, 2);
            }
            Program.logger.Information("CreateReadCardResponse completed");
            return true;
        }

        private String FixUnescapedXmlCharacters(String xml)
        {
            // Matches an element whose opening and closing names are equal and whose text is
            // non-empty and on one line, since the dot does not match a newline. The lazy groups
            // keep each match to the nearest closing tag of that name.
            Regex tagRegex = new Regex(@"<([a-zA-Z0-9_]+?)>((.)+?)</\1>");
            // Detects a tag with a one-character name, such as <b> or </b>, inside the text. Text
            // that contains such a tag is left as is.
            Regex tagRegex2 = new Regex(@"(<([a-zA-Z0-9_])>)|(</([a-zA-Z0-9_])>)");
            Regex unescapedCharacterRegex = new Regex("(&|<|>|'|\")");

            string filteredXml = tagRegex.Replace(xml,
                match =>
                {
                    String innerText = match.Groups[2].Value;
                    if (tagRegex2.IsMatch(innerText))
                    {
                        return (match.ToString());
                    }
                    // Text with none of the listed characters is returned unchanged.
                    if (!unescapedCharacterRegex.IsMatch(innerText))
                    {
                        return (match.ToString());
                    }
                    innerText = unescapedCharacterRegex.Replace(innerText,
                        unescapedCharacterMatch =>
                        {
                            String result = unescapedCharacterMatch.ToString();
                            // &, <, > and ' become &amp;, &lt;, &gt; and &apos;. Each match is a
                            // single character, so the chained replaces never act on an entity
                            // made earlier in the chain. For example, <CardholderCompany>A &
                            // B</CardholderCompany> becomes <CardholderCompany>A &amp;
                            // B</CardholderCompany>.
                            result = result.Replace("&", "&amp;").Replace("<", "&lt;")
                                              .Replace(">", "&gt;")
                                              .Replace("'", "&apos;");
                            return (result);
                        }
                    );
                    // Rebuilds the element around the escaped text, using the name captured in
                    // group 1.
                    return (match.Result("<$1>" + innerText + "</$1>"));
                }
            );

            return filteredXml;
        }

        private String TrimmedReceipt(Response response)
        {
            // Builds a short multi-line receipt from the reply: a header, totals, an optional
            // conversion line, card and approval, terminal and application id, verification flags,
            // references, and the date with result codes. Missing fields are skipped, but the
            // labels TOTAL AMT, TIP and REF# and the date are always written.
            StringBuilder sb = new StringBuilder();

            // The header line holds location, card function, the settlement type or else the
            // authorization type, and the result, separated by tabs.
            if (!string.IsNullOrEmpty(response.RequesterLocationId))
            {
                sb.Append(response.RequesterLocationId);
            }
            if (!string.IsNullOrEmpty(response.CardFunctionId))
            {
                sb.Append("\t" + response.CardFunctionId);
            }
            if (!string.IsNullOrEmpty(response.EftSettlementType))
            {
                sb.Append("\t" + response.EftSettlementType);
            }
            else if (!string.IsNullOrEmpty(response.EftAuthorizationType))
            {
                sb.Append("\t" + response.EftAuthorizationType);
            }
            if (!string.IsNullOrEmpty(response.Result))
            {
                sb.Append("\t" + response.Result);
            }
            sb.AppendLine();
            sb.Append("TOTAL AMT: ");
            if (!string.IsNullOrEmpty(response.AmountUsed))
            {
                // The total shown leaves out the tip: AmountUsed 14.75 and AmountExtra 2.25 print
                // as 12.5, followed by the currency. The double is appended with the current
                // culture's formatting, although it was parsed with the invariant culture.
                sb.Append(Convert.ToDouble(response.AmountUsed, CultureInfo.InvariantCulture) - (string.IsNullOrEmpty(response.AmountExtra) ? 0 : Convert.ToDouble(response.AmountExtra, CultureInfo.InvariantCulture)));
                if (!string.IsNullOrEmpty(response.CurrencyUsed))
                {
                    sb.Append(" " + response.CurrencyUsed);
                }
            }
            // TIP repeats the AmountExtra text as received, which is empty when absent, followed
            // by the currency when one is known.
            sb.Append("\tTIP: " + response.AmountExtra);
            if (!string.IsNullOrEmpty(response.CurrencyUsed))
            {
                sb.Append(" " + response.CurrencyUsed);
            }
            sb.AppendLine();
            // The conversion line appears only when DCCFlag has a value. The local amount and
            // currency are added only for Y.
            if (!string.IsNullOrEmpty(response.DCCFlag))
            {
                sb.Append("DCC: " + response.DCCFlag);
                if (response.DCCFlag.Equals("Y"))
                {
                    sb.Append("\t" + response.LocalAmount);
                    if (!string.IsNullOrEmpty(response.LocalCurrency))
                    {
                        sb.Append(" " + response.LocalCurrency);
                    }
                }
                sb.AppendLine();
            }
            if (!string.IsNullOrEmpty(response.CardSchemeName))
            {
                sb.Append(response.CardSchemeName);
            }
            if (!string.IsNullOrEmpty(response.CardNumber))
            {
                // Only the last four characters of the card number are printed.
                sb.Append("\t" + response.CardNumber.Substring(response.CardNumber.Length - 4));
            }
            if (!string.IsNullOrEmpty(response.BankAuthCode))
            {
                sb.Append("\tAPRV: " + response.BankAuthCode);
            }
            sb.AppendLine();
            if (!string.IsNullOrEmpty(response.EmvTerminalId))
            {
                sb.Append("TERM#: " + response.EmvTerminalId);
            }
            if (!string.IsNullOrEmpty(response.EmvApplicationId))
            {
                sb.Append("\tAID: " + response.EmvApplicationId);
            }
            sb.AppendLine();
            if (!string.IsNullOrEmpty(response.SignatureRequired))
            {
                sb.Append("SIGN : " + response.SignatureRequired);
            }
            if (!string.IsNullOrEmpty(response.EmvPinVerified))
            {
                sb.Append("\t PIN: " + response.EmvPinVerified);
            }
            if (!string.IsNullOrEmpty(response.CardInputMethod))
            {
                sb.Append("\t INPUT: " + response.CardInputMethod);
            }
            sb.AppendLine();
            // When both references exist, the gateway reference and the requester reference are
            // joined with a tab and a slash.
            sb.Append("REF#: ");
            if (!string.IsNullOrEmpty(response.TransRefNum))
            {
                sb.Append(response.TransRefNum);
                if (!string.IsNullOrEmpty(response.RequesterTransRefNum))
                {
                    sb.Append("\t/ ");
                }
            }
            if (!string.IsNullOrEmpty(response.RequesterTransRefNum))
            {
                sb.Append(response.RequesterTransRefNum);
            }
            sb.AppendLine();
            if (!string.IsNullOrEmpty(response.TimeStamp))
            {
                // The gateway stamp is printed as MM/dd/yyyy HH:mm, taken from its yyyyMMddHHmmss
                // positions. Without a stamp, local time is used in MM/dd/yy HH:mm, with a
                // two-digit year.
                String yyyy = response.TimeStamp.Substring(0, 4);
                String mm = response.TimeStamp.Substring(4, 2);
                String dd = response.TimeStamp.Substring(6, 2);
                String h = response.TimeStamp.Substring(8, 2);
                String m = response.TimeStamp.Substring(10, 2);
                sb.Append(mm + "/" + dd + "/" + yyyy + " " + h + ":" + m);
            }
            else
            {
                sb.Append(DateTime.Now.ToString("MM/dd/yy HH:mm"));
            }
            // The line ends with the bank result code and the message when they are present.
            if (!string.IsNullOrEmpty(response.BankResultCode))
            {
                sb.Append("\t" + response.BankResultCode);
            }
            if (!string.IsNullOrEmpty(response.Message))
            {
                sb.Append("\t" + response.Message);
            }
            return sb.ToString();
        }
    }
}
