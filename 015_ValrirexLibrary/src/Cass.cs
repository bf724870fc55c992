/*
 * Checks a postal address against a remote verification service over HTTP and turns the reply into
 * a message. VerifyAddress writes an XML request to Xmlrequest.xml in the application base
 * directory. SendAndReceiveRecord posts that file's text and saves the reply to XmlResponse.xml.
 * GetCassResponse and FormatCassResult then read fields and result codes from the reply. The
 * customer ID and server address are static state, loaded once from the CASS section of the local
 * ini file, and OverrideCustomerID replaces the ID for all later requests.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Valrirex.Library
{
    public static class Cass
    {
        static string CustomerID;
        static string ServerAddress;

        /// <summary>
        /// Returns the text of the first element named NodeName. A missing element, or one with no
        /// child, throws inside the try and yields "" instead, so callers cannot tell an absent
        /// field from an empty one.
        /// </summary>
        public static string GetCassResponse(this XmlDocument xmlDoc, string NodeName)
        {
            try
            {
                return xmlDoc.GetElementsByTagName(NodeName).Item(0).FirstChild.Value;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Replaces the value read from the ini file; it takes effect on the next request because
        /// CreateXmlRequest reads the field each time.
        /// </summary>
        public static void OverrideCustomerID(string NewCustomerID)
        {
            CustomerID = NewCustomerID;
        }
        static Cass()
        {
            CustomerID = "";
            ServerAddress = "";
            // Runs once before first use; an ini without CustomerID leaves the ID empty, and a
            // missing Server key falls back to the built-in address.
            LocalIni objIni = new LocalIni();
            CustomerID = objIni.GetString("CASS", "CustomerID", "", false);
            ServerAddress = objIni.GetString("CASS", "Server", "https://personator.melissadata.net/v3/WEB/ContactVerify/doContactVerify", false);
        }

        private static string GetXmlRequestFileName()
        {
            // Requests and replies go through fixed file names next to the executable, so each
            // call overwrites the files from the previous one.
            string xmlRequestFileName = AppDomain.CurrentDomain.BaseDirectory + @"\Xmlrequest.xml";
            return xmlRequestFileName;
        }

        private static string GetXmlResponseFileName()
        {
            string xmlResponseFileName = AppDomain.CurrentDomain.BaseDirectory + @"\XmlResponse.xml";
            return xmlResponseFileName;
        }

        private static string GetCustomerID()
        {
            return CustomerID;
        }

        private static string GetServerAddress()
        {
            return ServerAddress;
        }

        /// <summary>
        /// Leaves the Request element open after the header fields, so the caller must add the
        /// Records block and close the writer before sending, because the send step reads the
        /// finished file. A null encoding makes XmlTextWriter write UTF-8.
        /// </summary>
        private static XmlTextWriter CreateXmlRequest()
        {
            XmlTextWriter writer = new XmlTextWriter(GetXmlRequestFileName(), null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 3;
            writer.WriteStartElement("Request");
            writer.WriteElementString("CustomerID", GetCustomerID());
            writer.WriteElementString("Actions", "Check");
            writer.WriteElementString("Columns", "CountryName");
            writer.WriteElementString("Options", "");
            return writer;
        }

        /// <summary>
        /// A transmission code from the GE list wins and is returned on its own. Otherwise the
        /// comma-separated Results codes are walked: the listed AS codes clear the text, AS02, AS09
        /// and the AE codes set a message, and each non-blank text is joined with ", ". An empty
        /// return therefore means the address passed.
        /// </summary>
        private static string FormatCassResult(string TransmissionResult, string Result)
        {
            string csResult;

            switch (TransmissionResult)
            {
                case ("GE01"): return "Empty Request Structure. The SOAP, JSON, or XML request structure is empty.";
                case ("GE02"): return "Empty Request Record Structure. The SOAP, JSON, or XML request record structure is empty.";
                case ("GE03"): return "Records Per Request Exceeded. The counted records sent more than the number of records allowed per request.";
                case ("GE04"): return "Empty CustomerID. The CustomerID is empty.";
                case ("GE05"): return "Invalid CustomerID. The CustomerID is invalid.";
                case ("GE06"): return "Disabled CustomerID. The CustomerID is disabled.";
                case ("GE07"): return "Invalid Request. The SOAP, JSON, or XML request is invalid.";
                case ("GE08"): return "Invalid CustomerID for Product. The CustomerID is invalid for this product.";
                case ("GE20"): return "Verify Not Activated. The Verify package was requested but is not active for the Customer ID.";
                case ("GE21"): return "Append Not Activated. The Append package was requested but is not active for the Customer ID.";
                case ("GE22"): return "Move Not Activated. The Move package was requested but is not active for the Customer ID.";
                case ("GE23"): return "No Valid Action Requested. No valid action was requested by the service. The request must include at least one of the following actions: Check, Verify, Append, or Move.";
                case ("GE24"): return "Demographics Not Activated. The Demographics package was requested but is not active for the Customer ID.";
                // csResult carries over between items: a code with no case keeps the text from the
                // previous item, and the first item starts from the unknown-error text. For
                // example, Results "" splits into one empty item, nothing matches, and the result
                // is the unknown-error text; Results "AS01,AE02" gives "" and then the AE02 text,
                // so only the AE02 message is returned.
                default: csResult = "Unknown Address Verification Error";
                    StringBuilder sbResult = new StringBuilder();
                    foreach (string csItem in Result.Split(','))
                    {
                        switch (csItem)
                        {
                            // Codes in this group count as acceptable and add nothing to the
                            // message.
                            case ("AS01"):
                            case ("AS03"):
                            case ("AS10"): case ("AS12"):
                            case ("AS13"): case ("AS14"):
                            case ("AS15"): case ("AS16"):
                            case ("AS17"): case ("AS20"):
                            case ("AS23"):
                                csResult = "";
                                break;
                            case ("AS02"): csResult = "Missing or invalid suite number"; break;
                            case ("AS09"): csResult = "This address is in a non-supported country"; break;
                            case ("AE01"): csResult = "Postal Code Error. The Postal Code does not exist and could not be determined by the city/municipality and state/province."; break;
                            case ("AE02"): csResult = "Unknown Street. Could not match the input street to a unique street name. Either no matches or too many matches found."; break;
                            case ("AE03"): csResult = "Component Mismatch Error. The combination of directionals (N, E, SW, etc) and the suffix (AVE, ST, BLVD) is not correct and produced multiple possible matches."; break;
                            case ("AE04"): csResult = "Non-Deliverable Address. US Only. A physical plot exists but is not a deliverable addresses. One example might be a railroad track or river running alongside this street, as they would prevent construction of homes in that location."; break;
                            case ("AE05"): csResult = "Multiple Match. The address was matched to multiple records. There is not enough information available in the address to break the tie between multiple records."; break;
                            case ("AE06"): csResult = "Early Warning System. US Only. This address currently cannot be verified but was identified by the Early Warning System (EWS) as belonging to a upcoming area and will likely be included in a future update."; break;
                            case ("AE07"): csResult = "Missing Minimum Address. Minimum requirements for the address to be verified is not met. Address must have at least one address line and also the postal code or the locality/administrative area."; break;
                            case ("AE08"): csResult = "Sub Premise Number Invalid. The thoroughfare (street address) was found but the sub premise (suite) was not valid."; break;
                            case ("AE09"): csResult = "Sub Premise Number Missing. The thoroughfare (street address) was found but the sub premise (suite) was missing."; break;
                            case ("AE10"): csResult = "Premise Number Invalid. The premise (house or building) number for the address is not valid."; break;
                            case ("AE11"): csResult = "Premise Number Missing. The premise (house or building) number for the address is missing."; break;
                            case ("AE12"): csResult = "Box Number Invalid. The PO (Post Office Box), RR (Rural Route), or HC (Highway Contract) Box number is invalid."; break;
                            case ("AE13"): csResult = "Box Number Missing. The PO (Post Office Box), RR (Rural Route), or HC (Highway Contract) Box number is missing."; break;
                            case ("AE14"): csResult = "PMB Number Missing. US Only. The address is a Commercial Mail Receiving Agency (CMRA) and the Private Mail Box (PMB or #) number is missing."; break;
                            case ("AE17"): csResult = "Sub Premise Not Required. A sub premise (suite) number was entered but the address does not have secondaries."; break;

                        }
                        // Blank text from the accepted codes is skipped, so separators appear only
                        // between real messages.
                        if (!string.IsNullOrWhiteSpace(csResult))
                        {
                            if (sbResult.Length > 0) sbResult.Append(", ");
                            sbResult.Append(csResult);
                        }
                    }
                    csResult = sbResult.ToString();
                    break;
            }

            return csResult;
        }

        /// <summary>
        /// Sends the text of the request file on disk, so the writer must already be closed. The
        /// reply is parsed into an XmlDocument, copied to the response file and returned. Errors
        /// from GetRequestStream or GetResponse pass up to the caller.
        /// </summary>
        private static XmlDocument SendAndReceiveRecord(XmlTextWriter Writer)
        {
            Uri Url = null;
            HttpWebRequest objRequest = null;

            try
            {
                Url = new Uri(GetServerAddress());
            }
            catch
            {
                // A missing or malformed Server setting becomes an ArgumentException naming the
                // ini key, which VerifyAddress catches and logs.
                throw new ArgumentException("Invalid Server Address.", "[CASS] Server");
            }

            DateTime timeOut = DateTime.Now;
            objRequest = (HttpWebRequest)WebRequest.Create(Url);
            objRequest.Method = "POST";
            objRequest.ContentType = "text/plain; charset=utf-8";
            objRequest.Accept = "application/xml";

            //Send XmlData
            StreamReader sr = File.OpenText(GetXmlRequestFileName());
            string xmlData = sr.ReadToEnd();
            sr.Close();

            // ContentLength must be the UTF-8 byte count rather than the character count, because
            // non-ASCII characters take more than one byte.
            byte[] data8 = System.Text.Encoding.UTF8.GetBytes(xmlData.ToString());
            objRequest.ContentLength = data8.Length;

            Stream newStream = null;
            try
            {
                // The stream is closed in finally so the request body is finished even if Write
                // throws; GetResponse is called only after this.
                newStream = objRequest.GetRequestStream();
                newStream.Write(data8, 0, data8.Length);
            }
            finally
            {
                if (newStream != null)
                {
                    newStream.Close();
                }
            }

            using (HttpWebResponse webResponse = (HttpWebResponse)objRequest.GetResponse())
            using (Stream responseStream = webResponse.GetResponseStream())
            {
                XmlTextWriter writer = new XmlTextWriter(GetXmlResponseFileName(), null);
                XmlDocument responseData = new XmlDocument();
                // With no resolver, DTDs and other external references in the reply are not
                // fetched while loading.
                responseData.XmlResolver = null;
                responseData.Load(responseStream);
                responseData.Save(writer);
                writer.Close();

                return responseData;
            }
        }

        /// <summary>
        /// Sends one address and, when a reply arrives, overwrites every ref argument with the
        /// service's fields; a field missing from the reply becomes "". Returns "" if the address
        /// passed, a FormatCassResult message otherwise, or the exception text after logging it.
        /// </summary>
        public static string VerifyAddress(ref string AddressLine1, ref string AddressLine2, ref string City, ref string State, ref string ZipCode, ref string Country)
        {

            try
            {
                XmlTextWriter writer = CreateXmlRequest();
                writer.WriteStartElement("Records");
                writer.WriteStartElement("RequestRecord");
                writer.WriteElementString("AddressLine1", AddressLine1);
                writer.WriteElementString("AddressLine2", AddressLine2);
                writer.WriteElementString("City", City);
                writer.WriteElementString("State", State);
                writer.WriteElementString("PostalCode", ZipCode);
                writer.WriteElementString("Country", Country);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteElementString("TransmissionReference", "Valrirex");
                writer.WriteEndElement();
                // Closing writes the finished request to disk, where SendAndReceiveRecord reads it
                // back.
                writer.Close();

                XmlDocument responseData = SendAndReceiveRecord(writer);
                if (responseData == null) return "Unable to verify address with server";
                else
                {
                    AddressLine1 = GetCassResponse(responseData, "AddressLine1");
                    AddressLine2 = GetCassResponse(responseData, "AddressLine2");
                    City = GetCassResponse(responseData, "City");
                    State = GetCassResponse(responseData, "State");
                    ZipCode = GetCassResponse(responseData, "PostalCode");
                    // Country is filled from CountryName, the column requested in
                    // CreateXmlRequest, not from the Country element that was sent.
                    Country = GetCassResponse(responseData, "CountryName");
                    string csReturn = FormatCassResult(GetCassResponse(responseData, "TransmissionResults"), GetCassResponse(responseData, "Results"));
                    return csReturn;
                }


            }
            catch (Exception ex)
            {
                // Any failure in the file, network or parsing steps is logged at level 5 and
                // returned as text, so this method never throws to its caller.
                Logging.Log(ex.ToString(), 5);
                return ex.ToString();
            }
        }
    }
}
