/*
 * Exposes three authenticated POST endpoints under /freedompay/emv (sale, void and cancel) that
 * bind the form or body into one settings object, build a POSRequest XML document from it and send
 * it to the Freeway URL. Each handler first serializes the request with the store and terminal ids
 * replaced by asterisks, optionally saves that masked copy to disk, then writes the real ids back
 * into the same document and posts the unmasked string through FCC.GetResponse. The reply and the
 * masked request are returned together in a DirectorResponse, and any exception becomes a failed
 * DirectorResponse carrying the exception message.
 */
using Nancy;
using Nancy.ModelBinding;
using Nancy.Security;
using System;
using System.Xml.Linq;

namespace Director.Modules
{
    /// <summary>
    /// One bag of fields shared by all three endpoints and by FCC; each handler reads only the
    /// fields it puts into its XML, plus freewayUrl and requestType for the target URL.
    /// </summary>
    public class FreedomPayEMVSettings
    {
        public string requestType;
        public string requestGuid;

        public string storeId;
        public string terminalId;

        /// <summary>
        /// Freeway url to send certification request to certify fc cert
        /// </summary>
        public string freewayUrl;
        /// <summary>
        /// Cardstore url to send tranz mgr certification request to certify tranz manager
        /// </summary>
        public string cardStorUrl;

        /// <summary>
        /// Written into ChargeAmount through XElement, so it uses the XML decimal format rather
        /// than the current culture.
        /// </summary>
        public decimal amount;
        public string merchantReferenceCode;
        public string clientEnvironment;
        public string orderNumber;
        public string laneId;
        public string enableAvs;
        public string billTo_FirstName;
        public string billTo_LastName;
        public string billTo_Street1;
        public string billTo_City;
        public string billTo_State;
        public string billTo_PostalCode;

        public string requestId;
        public string cardNumber;

        /// <summary>
        /// Kept as text and parsed to an int only when the sale XML is built; a missing or
        /// non-numeric value becomes 0.
        /// </summary>
        public string customerNumber;
        public string customerPONumber;
        public string customerPODate;
        public string customerCode;
        public decimal taxAmount;
        /// <summary>
        /// Raw XML text for one element that is parsed and appended as-is to the sale request.
        /// </summary>
        public string items;

        public bool saveXmlRequest;

        /// <summary>
        /// Starts as "6" and keeps that value unless the bound request supplies another one; only
        /// the sale XML uses it.
        /// </summary>
        public string emvTokenType = "6";
    }


    public class FreedomPayEMVModule : NancyModule
    {
        public FreedomPayEMVModule(DirectorConfig directorConfig) : base("/freedompay/emv")
        {
            // Every route below is reached only by an authenticated user.
            this.RequiresAuthentication();

            Post["/sale"] = parameters =>
            {
                try
                {
                    // A null storeId or terminalId makes the masking below throw, so the handler
                    // returns a failure before anything is sent.
                    var settings = this.Bind<FreedomPayEMVSettings>();

                    var requestDoc = new XElement("POSRequest");
                    requestDoc.Add(
                        new XElement("RequestType", settings.requestType),
                        new XElement("StoreId", new string('*', settings.storeId.Length)),
                        new XElement("TerminalId", new string('*', settings.terminalId.Length)),
                        new XElement("ChargeAmount", settings.amount),
                        new XElement("RequestGuid", settings.requestGuid),
                        new XElement("MerchantReferenceCode", settings.merchantReferenceCode),
                        new XElement("ClientEnvironment", settings.clientEnvironment),
                        new XElement("InvoiceNumber", settings.orderNumber)
                        );

                    // requestDoc has no parent yet, so it becomes the document root itself, and
                    // everything added to requestDoc later also appears in doc.
                    var doc = new XDocument(requestDoc);

                    int customerNumber = 0;
                    // Any parse failure (null, empty, non-numeric, overflow) leaves 0, and finally
                    // adds CustomerId in every case, so the element is always present.
                    try { customerNumber = int.Parse(settings.customerNumber); } catch { }
                    finally { requestDoc.Add(new XElement("CustomerId", customerNumber)); }


                    requestDoc.Add(
                        new XElement("TaxAmount", settings.taxAmount));

                    if (!string.IsNullOrEmpty(settings.customerPONumber))
                    {
                        requestDoc.Add(new XElement("CustomerPONumber", settings.customerPONumber));
                    }

                    DateTime dtCustomerPODate = DateTime.MinValue;
                    // TryParse sets the out value to MinValue on failure, so a failed or empty
                    // date drops the element in the same way as an actual MinValue would.
                    DateTime.TryParse(settings.customerPODate, out dtCustomerPODate);
                    if (dtCustomerPODate != DateTime.MinValue)
                    {
                        // The "K" specifier appends the offset or "Z" according to the parsed
                        // DateTime's Kind, and leaves nothing for an unspecified Kind.
                        requestDoc.Add(new XElement("CustomerPODate", dtCustomerPODate.ToString("yyyy-MM-dd'T'HH:mm:ss.fffK")));
                    }

                    if (!string.IsNullOrEmpty(settings.customerCode))
                    {
                        requestDoc.Add(new XElement("CustomerCode", settings.customerCode));
                    }

                    if (!string.IsNullOrEmpty(settings.cardNumber))
                    {
                        // CardType "token" is sent only together with a card number; without one,
                        // neither element is written.
                        requestDoc.Add(new XElement("CardNumber", settings.cardNumber));
                        requestDoc.Add(new XElement("CardType", "token"));
                    }

                    requestDoc.Add(
                        new XElement("EnableAVS", settings.enableAvs),
                        new XElement("TokenType", settings.emvTokenType),
                        new XElement("BillTo_FirstName", settings.billTo_FirstName),
                        new XElement("BillTo_LastName", settings.billTo_LastName),
                        new XElement("BillTo_Street1", settings.billTo_Street1),
                        new XElement("BillTo_City", settings.billTo_City),
                        new XElement("BillTo_State", settings.billTo_State),
                        new XElement("BillTo_PostalCode", settings.billTo_PostalCode)
                        );

                    // load items xml
                    if (!string.IsNullOrEmpty(settings.items))
                    {
                        // The text must hold one well-formed root element, or Parse throws and the
                        // handler returns a failed response; the parsed element is appended after
                        // the BillTo fields.
                        XElement xItems = XElement.Parse(settings.items);
                        requestDoc.Add(xItems);
                    }


                    // This masked form is both what may be saved to disk and what the caller gets
                    // back as "request".
                    string requestXml = doc.ToString(SaveOptions.DisableFormatting);

                    if (settings.saveXmlRequest)
                    {
                        // A fixed absolute folder; SaveFile creates it when it is missing.
                        string saveFilePath = $@"C:\FreedomPayEMV\Certification\xml";
                        // Example: orderNumber "1001", requestType "Sale" and requestGuid "ab"
                        // give "1001-Sale-ab.xml.txt"; a null part simply becomes empty.
                        string saveFileName = $@"{settings.orderNumber}-{settings.requestType}-{settings.requestGuid}.xml.txt";
                        FreedomPayEMVFile.SaveFile(saveFilePath, saveFileName, requestXml);
                    }


                    // Overwrites the asterisks in the same tree, so the string serialized next
                    // carries the real ids.
                    doc.Element("POSRequest").Element("StoreId").Value = settings.storeId;
                    doc.Element("POSRequest").Element("TerminalId").Value = settings.terminalId;
                    var requestXmlSafe = doc.ToString(SaveOptions.DisableFormatting);
                    // A null here means the gateway answered with a status other than OK, and it
                    // is still reported with isSuccessful true.
                    string responseXml = FCC.GetResponse(settings, requestXmlSafe);

                    return new DirectorResponse { isSuccessful = true, message = "", data = new { response = responseXml, request = requestXml } };
                }
                catch (Exception ex)
                {
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            Post["/void"] = parameters =>
            {
                try
                {
                    var settings = this.Bind<FreedomPayEMVSettings>();

                    // Void and cancel send the same fixed set of elements, with RequestId in place
                    // of the sale's RequestGuid and none of the sale's customer, card, AVS or item
                    // fields.
                    var doc = new XDocument(
                      new XElement("POSRequest",
                        new XElement("RequestType", settings.requestType),
                        new XElement("StoreId", new string('*', settings.storeId.Length)),
                        new XElement("TerminalId", new string('*', settings.terminalId.Length)),
                        new XElement("ChargeAmount", settings.amount),
                        new XElement("RequestId", settings.requestId),
                        new XElement("MerchantReferenceCode", settings.merchantReferenceCode),
                        new XElement("ClientEnvironment", settings.clientEnvironment),
                        new XElement("InvoiceNumber", settings.orderNumber)
                      )
                    );

                    string requestXml = doc.ToString(SaveOptions.DisableFormatting);
                    if (settings.saveXmlRequest)
                    {
                        string saveFilePath = $@"C:\FreedomPayEMV\Certification\xml";
                        // Void and cancel file names end with merchantReferenceCode instead of
                        // requestGuid.
                        string saveFileName = $@"{settings.orderNumber}-{settings.requestType}-{settings.merchantReferenceCode}.xml.txt";
                        FreedomPayEMVFile.SaveFile(saveFilePath, saveFileName, requestXml);
                    }

                    doc.Element("POSRequest").Element("StoreId").Value = settings.storeId;
                    doc.Element("POSRequest").Element("TerminalId").Value = settings.terminalId;
                    var requestXmlSafe = doc.ToString(SaveOptions.DisableFormatting);
                    string responseXml = FCC.GetResponse(settings, requestXmlSafe);

                    return new DirectorResponse { isSuccessful = true, message = "", data = new { response = responseXml, request = requestXml } };
                }
                catch (Exception ex)
                {
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };

            Post["/cancel"] = parameters =>
            {
                try
                {
                    var settings = this.Bind<FreedomPayEMVSettings>();

                    // Built exactly like the void request; only the route differs, and requestType
                    // chooses the gateway path in FCC.
                    var doc = new XDocument(
                      new XElement("POSRequest",
                        new XElement("RequestType", settings.requestType),
                        new XElement("StoreId", new string('*', settings.storeId.Length)),
                        new XElement("TerminalId", new string('*', settings.terminalId.Length)),
                        new XElement("ChargeAmount", settings.amount),
                        new XElement("RequestId", settings.requestId),
                        new XElement("MerchantReferenceCode", settings.merchantReferenceCode),
                        new XElement("ClientEnvironment", settings.clientEnvironment),
                        new XElement("InvoiceNumber", settings.orderNumber)
                      )
                    );

                    string requestXml = doc.ToString(SaveOptions.DisableFormatting);
                    if (settings.saveXmlRequest)
                    {
                        string saveFilePath = $@"C:\FreedomPayEMV\Certification\xml";
                        string saveFileName = $@"{settings.orderNumber}-{settings.requestType}-{settings.merchantReferenceCode}.xml.txt";
                        FreedomPayEMVFile.SaveFile(saveFilePath, saveFileName, requestXml);
                    }

                    doc.Element("POSRequest").Element("StoreId").Value = settings.storeId;
                    doc.Element("POSRequest").Element("TerminalId").Value = settings.terminalId;
                    var requestXmlSafe = doc.ToString(SaveOptions.DisableFormatting);
                    string responseXml = FCC.GetResponse(settings, requestXmlSafe);

                    return new DirectorResponse { isSuccessful = true, message = "", data = new { response = responseXml, request = requestXml } };
                }
                catch (Exception ex)
                {
                    return new DirectorResponse { isSuccessful = false, message = ex.Message };
                }
            };
        }

        public class FCC
        {
            public static string GetResponse(FreedomPayEMVSettings settings, string requestXml)
            {
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create($"{settings.freewayUrl}{settings.requestType}");
                // 150000 ms, so both the connection and the stream reads wait up to two and a half
                // minutes.
                request.ReadWriteTimeout = 150000;
                request.Timeout = 150000;

                byte[] RequestDataArray = System.Text.Encoding.UTF8.GetBytes(requestXml);

                request.ContentType = "text/xml; encoding='utf-8'";
                // The length must be the UTF-8 byte count, not the string length, because any
                // non-ASCII character takes more than one byte.
                request.ContentLength = RequestDataArray.Length;
                request.Method = "POST";

                var writer = request.GetRequestStream();
                writer.Write(RequestDataArray, 0, RequestDataArray.Length);
                // The body has to be fully written and the stream closed before GetResponse is
                // called.
                writer.Close();

                // Error statuses normally surface as a WebException thrown from GetResponse, and
                // the route's catch turns that into a failed response.
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var responseData = response.GetResponseStream();
                    return new System.IO.StreamReader(responseData).ReadToEnd();
                }
                else
                {
                    return null;
                }
            }
        }

        class FreedomPayEMVFile
        {
            /// <summary>
            /// Writes FileText to FileName inside FilePath, replacing any file of that name.
            /// </summary>
            public static void SaveFile(string FilePath, string FileName, string FileText)
            {
                // The trailing separator keeps sibling folders such as "...\xml2" from matching
                // the "...\xml" prefix in the check below.
                string baseDir = System.IO.Path.GetFullPath(FilePath).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath($@"{FilePath}\{FileName}");
                // A name such as "..\x.txt" resolves above the base folder, fails this prefix test
                // and throws before any folder or file is created.
                if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("File name must stay inside the target folder.", nameof(FileName));
                }

                // CreateDirectory also creates any missing parent folders.
                if (!System.IO.Directory.Exists(FilePath))
                {
                    System.IO.Directory.CreateDirectory(FilePath);
                }
                System.IO.File.WriteAllText(fullPath, FileText);
            }
        }
    }
}
