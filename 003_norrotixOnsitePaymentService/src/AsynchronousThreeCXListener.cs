/*
 * Runs a TCP server that receives framed payment requests, checks each frame's CRC, answers with a
 * two-byte acknowledge or reject, and turns the XML payload into a call to the injected payment
 * delegate. StartListening accepts one connection at a time through the static allDone event, and
 * AcceptCallback starts an asynchronous receive for each client. ReadCallback accumulates bytes in
 * a per-connection state object until a frame ends. ProcessRequest then deserializes the XML, maps
 * it to a PaymentServiceRequest, invokes the delegate and serializes the mapped response. Send
 * wraps that reply in a CRC-signed frame, and SendCallback closes the socket, so each connection
 * carries at most one processed request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace norrotix.OnsitePaymentService
{
    public class AsynchronousThreeCXListener
    {
        /// <summary>
        /// Invoked once per request whose CRC checks out and whose XML deserializes; it does the
        /// actual payment work and returns the data for the reply.
        /// </summary>
        private PaymentServiceDelegate PaymentServiceDelegate;
        /// <summary>
        /// The default is always replaced by the constructor's port argument.
        /// </summary>
        public int Port = 1800;
        public string Ip = string.Empty;

        /// <summary>
        /// Being static, this event is shared by all instances of the listener. The accept loop
        /// resets it and waits on it, and AcceptCallback sets it.
        /// </summary>
        public static ManualResetEvent allDone = new ManualResetEvent(false);

        public AsynchronousThreeCXListener(PaymentServiceDelegate paymentService, string ip, int port)
        {
            PaymentServiceDelegate = paymentService;
            Port = port;
            Ip = ip;

        }

        /// <summary>
        /// Blocks the calling thread for the life of the listener. IPAddress.Parse runs before the
        /// try, so an invalid Ip throws to the caller. Any later exception, including the
        /// OperationCanceledException raised on cancellation, is only logged, and the method then
        /// returns normally.
        /// </summary>
        public void StartListening(CancellationToken cancellationToken)
        {

            var ipAddress = IPAddress.Parse(Ip);
            var localEndPoint = new IPEndPoint(ipAddress, Port);
            Program.logger.Information("ipAddress:" + ipAddress?.ToString() + " - port:" + Port.ToString());

            Socket listener = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                listener.Bind(localEndPoint);
                listener.Listen(100);

                while (true)
                {
                    // Cancellation is checked only here, so a request made while WaitOne is
                    // blocked takes effect after the next client connects.
                    cancellationToken.ThrowIfCancellationRequested();
                    // Set the event to nonsignaled state.
                    allDone.Reset();

                    // Start an asynchronous socket to listen for connections.
                    Program.logger.Information("Waiting for a connection...");
                    // The callback runs on a pool thread, and the loop waits below until it
                    // signals.
                    listener.BeginAccept(
                        new AsyncCallback(AcceptCallback),
                        listener);

                    // Wait until a connection is made before continuing.
                    allDone.WaitOne();
                }
            }
            catch (Exception e)
            {
                Program.logger.Information(e.ToString());
            }
        }

        /// <summary>
        /// allDone is set before the accepted client is served, so the loop can post the next
        /// accept while this one is still reading.
        /// </summary>
        public void AcceptCallback(IAsyncResult ar)
        {
            Program.logger.Information("AcceptCallback");
            // Signal the main thread to continue.
            allDone.Set();

            // Get the socket that handles the client request.
            Socket listener = (Socket)ar.AsyncState;
            Socket handler = listener.EndAccept(ar);

            // Create the state object.
            ThreeCXStateObject state = new ThreeCXStateObject();
            state.workSocket = handler;
            // Each read takes at most 2048 bytes. ReadCallback re-arms this same read until a
            // whole frame has arrived.
            handler.BeginReceive(state.buffer, 0, 2048, 0,
                new AsyncCallback(ReadCallback), state);
        }

        public void ReadCallback(IAsyncResult ar)
        {
            ThreeCXStateObject state = (ThreeCXStateObject)ar.AsyncState;
            Socket handler = state.workSocket;

            int bytesRead;
            try
            {
                // A socket error closes this connection only. The listener keeps running.
                bytesRead = handler.EndReceive(ar);
            }
            catch (SocketException e)
            {
                Program.logger.Error(e.ToString());
                handler.Close();
                return;
            }
            // Zero bytes means the peer closed its side, so the socket is closed below.
            if (bytesRead > 0)
            {
                state.sb.Append(Encoding.ASCII.GetString(
                state.buffer, 0, bytesRead));
                // Message holds the raw frame across reads, since a frame may arrive in several
                // chunks.
                state.ThreeCXmlContent.Message.AddRange(state.buffer.Take(bytesRead));
                var messageCount = state.ThreeCXmlContent.Message.Count;

                // A frame is complete when the third-from-last byte is 3, which is followed by two
                // CRC bytes. For example, a 4-byte header, a sequence byte, 4 data bytes, the 3
                // and 2 CRC bytes give a count of 12, with the 3 at index 9.
                if (messageCount >= 3 && state.ThreeCXmlContent.Message[messageCount - 3] == (byte)3)
                {
                    bool crcCheck = CheckCRC(state.ThreeCXmlContent.Message);
                    byte[] response = new byte[2];
                    byte sequenceNumber = Convert.ToByte(255);

                    if (crcCheck)
                    {
                        // Index 4 follows the four header bytes. The reply echoes this byte as its
                        // sequence number.
                        state.ThreeCXmlContent.ByteSequenceNumber = state.ThreeCXmlContent.Message[4];
                        sequenceNumber = state.ThreeCXmlContent.ByteSequenceNumber;
                        // Acknowledgement is the pair {6, sequence}.
                        response[0] = 6; //ACK
                        response[1] = sequenceNumber;
                        handler.Send(response);
                        Program.logger.Information("Pay@Table request acknowledged, Sequence Number: " + sequenceNumber.ToString());
                    }
                    else
                    {
                        // Rejection is the pair {15, 0}, because response[1] keeps its default of
                        // zero.
                        response[0] = 15; //NAK;
                        handler.Send(response);
                        state.RetryCounter++;
                        Program.logger.Information("Pay@Table request rejected");

                        // The counter lives in the connection state. The first and second
                        // rejections ask for a resend, and the third (counter 3) closes the
                        // socket.
                        if (state.RetryCounter > 2)
                        {
                            Program.logger.Error("Pay@Table reached retry counter");
                            handler.Close();
                        }
                        else
                        {
                            Program.logger.Information("Pay@Table request retry");
                            // Discards the bad frame's bytes, so the resent frame is parsed from
                            // an empty buffer.
                            state.ThreeCXmlContent = new ThreeCXContent();
                            handler.BeginReceive(state.buffer, 0, 2048, 0,
                                new AsyncCallback(ReadCallback), state);
                        }
                    }

                    // All the data has been read from the
                    // client. Process it and send the response.
                    if (crcCheck)
                    {
                        var count = state.ThreeCXmlContent.Message.Count;
                        // Strips the four header bytes, the sequence byte, the trailing 3 and the
                        // two CRC bytes. For count 12 it skips 5 and takes 4, which is indices 5
                        // to 8.
                        var data = state.ThreeCXmlContent.Message.Skip(5).Take(count -8).ToArray();
                        string threeCxData = Encoding.ASCII.GetString(data,0,data.Length);
                        Program.logger.Information("Read {0} bytes from socket. \n Data : {1}", data.Length, threeCxData);

                        string finalResponse;
                        try
                        {
                            // Any failure in parsing, mapping or the delegate closes the
                            // connection without a reply. The client has already received an
                            // acknowledgement by this point.
                            finalResponse = ProcessRequest(threeCxData);
                        }
                        catch (Exception e)
                        {
                            Program.logger.Error(e.ToString());
                            handler.Close();
                            return;
                        }

                        Send(handler, finalResponse, sequenceNumber);
                    }
                }
                else
                {
                    // Not all data received. Get more.
                    handler.BeginReceive(state.buffer, 0, 2048, 0,
                    new AsyncCallback(ReadCallback), state);

                }
            }
            else
            {
                handler.Close();
            }
        }

        /// <summary>
        /// Turns one XML request string into one XML reply string. Deserialization errors are
        /// logged and rethrown as a plain Exception, which ReadCallback catches.
        /// </summary>
        private string ProcessRequest(string actualRequest)
        {
            XmlSerializer requestSerializer = new XmlSerializer(typeof(ThreeCXRequest));
            ThreeCXRequest threeCXRequest;

            try
            {
                using (System.IO.TextReader reader = new System.IO.StringReader(actualRequest))
                {
                    threeCXRequest = (ThreeCXRequest)requestSerializer.Deserialize(reader);
                }
            }
            catch (InvalidOperationException ex)
            {
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            var paymentServiceRequest = CreatePaymentServiceRequest(threeCXRequest);

            var paymentServiceResponse = PaymentServiceDelegate.Invoke(paymentServiceRequest);

            var threeCXResponse =  CreateThreeCXResponse(paymentServiceResponse);

            var responseSerializer = new XmlSerializer(typeof(ThreeCXResponse));

            var response = string.Empty;

            try
            {
                using (var writer = new StringWriter())
                using (var xmlWriter = XmlWriter.Create(writer))
                {
                    // XmlWriter writes into the StringWriter, and the text is taken after
                    // Serialize has finished.
                    responseSerializer.Serialize(xmlWriter, threeCXResponse);
                    response = writer.ToString();
                }
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception(ex.Message);
            }

            Program.logger.Information("Data Response: {0}", response);

            return response;
        }

        /// <summary>
        /// Enum.Parse throws if Type is null or names no EftType member. That exception surfaces
        /// through ProcessRequest and closes the connection.
        /// </summary>
        private PaymentServiceRequest CreatePaymentServiceRequest(ThreeCXRequest cxRequest)
        {
            var request = new PaymentServiceRequest();
            var requestType = (EftType)Enum.Parse(typeof(EftType), cxRequest.Type);
            request.MessageType = (int)requestType;
            request.TransactionNumber = cxRequest.RequesterTransRefNum;
            request.PaymentNumber = cxRequest.RequesterTransRefNum;
            int attendantId = 0, tableNumber = 0, invoiceNumber = 0;

            // A failed TryParse leaves zero, so a missing or non-numeric attendant becomes
            // attendant 0 instead of an error.
            int.TryParse(cxRequest.AttendantId, out attendantId);
            request.AttendantNumber = attendantId;

            switch (requestType)
            {
                // A list inquiry carries table and invoice in their own fields. Only a result
                // message carries card and amount data.
                case EftType.EftTransListInquiry:

                    int.TryParse(cxRequest.TableRef, out tableNumber);
                    request.TableNumber = tableNumber;

                    int.TryParse(cxRequest.InvoiceId, out invoiceNumber);
                    request.InvoiceNumber = invoiceNumber;
                    break;
                case EftType.EftTransResult:

                    // In results, table and invoice arrive in UserData1 and UserData2 behind a
                    // four-character prefix.
                    var tableNumberStr = TailAfterPrefix(cxRequest.UserData1);
                    int.TryParse(tableNumberStr, out tableNumber);
                    request.TableNumber = tableNumber;

                    var invoiceNumberStr = TailAfterPrefix(cxRequest.UserData2);
                    int.TryParse(invoiceNumberStr, out invoiceNumber);
                    request.InvoiceNumber = invoiceNumber;

                    request.CardName = cxRequest.CardSchemeName;

                    // The name is compared in upper case, so "visa debit" and "VISA DEBIT" both
                    // map to "VISA".
                    switch ((cxRequest.CardSchemeName ?? string.Empty).ToUpper())
                    {
                        case ("DISCOVER"):
                            request.CardName = "DISC";
                            break;
                        case ("MASTERCARD"):
                            request.CardName = "MACH";
                            break;
                        case ("VISA CREDIT"):
                        case ("VISA DEBIT"):
                            request.CardName = "VISA";
                            break;
                        default:
                            // Any other scheme keeps at most its first four characters as given,
                            // without changing case. For example, "Maestro" becomes "Maes", while
                            // null stays null.
                            request.CardName = cxRequest.CardSchemeName != null && cxRequest.CardSchemeName.Length > 4
                                ? cxRequest.CardSchemeName.Substring(0, 4)
                                : cxRequest.CardSchemeName;
                            break;
                    }
                    request.AmountTotal = cxRequest.AmountTotal;
                    request.AmountTip = cxRequest.AmountExtra;
                    request.Token = cxRequest.Token ?? "";
                    request.BankAuthCode = cxRequest.BankAuthCode;
                    request.CardExpiryDate = cxRequest.CardExpiryDate;
                    request.CardNumber = cxRequest.CardNumber;
                    request.Zone = cxRequest.RequesterLocationId;
                    request.BankAuthCode = cxRequest.BankAuthCode;
                    request.CardExpiryDate = cxRequest.CardExpiryDate;
                    request.CardNumber = cxRequest.CardNumber;
                    request.Zone = cxRequest.RequesterLocationId;
                    break;
                default:
                    break;
            }

            return request;
        }

        /// <summary>
        /// Drops the first four characters. For example, "TBL_12" gives "12", while any value of
        /// four or fewer characters, or null, gives an empty string and therefore parses to 0.
        /// </summary>
        private static string TailAfterPrefix(string value)
        {
            return value != null && value.Length > 4 ? value.Substring(4) : string.Empty;
        }


        private ThreeCXResponse CreateThreeCXResponse(PaymentServiceResponse response)
        {
            var cxResponse = new ThreeCXResponse();
            var seqTimeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            // A MessageType with no matching EftType member converts to its digits, for example
            // "99".
            cxResponse.Type = ((EftType)response.MessageType).ToString();
            cxResponse.RequesterTransRefNum = response.TransactionNumber;

            // Missing fields default to an approved, successful reply.
            cxResponse.Result = response.Result ?? "A";
            cxResponse.ResultReason = response.ResultReason ?? "00";
            cxResponse.Message = response.ErrorMessage ?? "Success";

            cxResponse.TimeStamp = seqTimeStamp;
            // Both fields carry the same 14-digit local time stamp, so the sequence number here is
            // time-based, not the frame's sequence byte.
            cxResponse.SequenceNumber = seqTimeStamp;


            cxResponse.PrintData2 = response.CustomerReceipt ?? "";

            // The transaction list is filled only when the service returned at least one table
            // row. Each row's Amount is written to both Amount and AmountTotal.
            if (response.PaymentServiceTables != null && response.PaymentServiceTables.Count > 0)
            {
                cxResponse.EftTransRequest = new List<EftTransRequest>();

                foreach (var paymentServiceTable in response.PaymentServiceTables)
                {
                    var tableResult = new EftTransRequest();
                    tableResult.RequesterTransRefNum = paymentServiceTable.PaymentNumber.ToString();
                    tableResult.InvoiceId = paymentServiceTable.InvoiceNumber.ToString();
                    tableResult.Amount = paymentServiceTable.Amount;
                    tableResult.AmountTotal = paymentServiceTable.Amount;
                    tableResult.TableRef = paymentServiceTable.TableNumber;
                    cxResponse.EftTransRequest.Add(tableResult);
                }
            }

            return cxResponse;
        }

        /// <summary>
        /// Valid frames are at least 6 bytes long: a 4-byte header, the checksummed span and 2 CRC
        /// bytes.
        /// </summary>
        private bool CheckCRC(List<byte> request)
        {
            var count = request.Count();
            if (count < 6)
            {
                return false;
            }
            // Checksums indices 4 to count-3, which covers the sequence byte, the data and the
            // trailing 3. For count 12, it takes the 6 bytes at indices 4 to 9.
            byte[] actualMessage = request.Skip(4).Take(count - 6).ToArray();
            var value = Crc16.ComputeChecksum(actualMessage).ToString("x4");

            // The 16-bit checksum goes through hex text to become a high byte followed by a low
            // byte. The frame must end with the same two bytes in that order.
            var arraycrc = StringToByteArray(value);

            if (arraycrc.Length == 2)
            {
                if ((request[count - 2] == arraycrc[0]) && (request[count - 1] == arraycrc[1]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a reply frame that mirrors the incoming one. It has three bytes of 22, a 2, the
        /// echoed sequence byte, the UTF-8 payload, a 3 and the CRC.
        /// </summary>
        private void Send(Socket handler, String data, byte seqNumber)
        {
            var response = new List<byte>();

            response = new List<byte>();
            response.Add(seqNumber);
            response.AddRange(Encoding.UTF8.GetBytes(data).ToList());
            response.Add(3);
            var actualMessage = response.ToArray();
            // The CRC covers sequence byte, payload and the trailing 3. That is the span CheckCRC
            // verifies on incoming frames.
            var value = Crc16.ComputeChecksum(actualMessage).ToString("x4");

            // The list is rebuilt with the header in front. The CRC computed above is kept,
            // because the header lies outside the checksummed span.
            response = new List<byte>();
            response.Add(22); //SYNC
            response.Add(22); 
            response.Add(22);
            response.Add(2); //SOH
            response.Add(seqNumber);
            response.AddRange(Encoding.UTF8.GetBytes(data).ToList());
            response.Add(3); 
            var arraycrc = StringToByteArray(value);
            response.AddRange(arraycrc.ToList());
            actualMessage = response.ToArray();

            handler.BeginSend(actualMessage, 0, actualMessage.Length, 0,
                new AsyncCallback(SendCallback), handler);
        }

        /// <summary>
        /// Runs after the asynchronous send. A send error is only logged, and the socket is closed
        /// in every case.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            Socket handler = (Socket)ar.AsyncState;
            try
            {
                int bytesSent = handler.EndSend(ar);
                Program.logger.Information("Sent {0} bytes to client.", bytesSent);
                handler.Shutdown(SocketShutdown.Both);
            }
            catch (Exception e)
            {
                Program.logger.Information(e.ToString());
            }
            handler.Close();
        }

        /// <summary>
        /// Converts hex text to bytes two digits at a time, for example "1a2b" to {0x1A, 0x2B}. A
        /// three-digit string is padded to four first, so "a2b" becomes {0x0A, 0x2B}. Any other odd
        /// length makes the last Substring throw.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (hex.Length == 3)
            {
                hex = "0" + hex;
            }
            return Enumerable.Range(0, hex.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                     .ToArray();
        }
    }
}
