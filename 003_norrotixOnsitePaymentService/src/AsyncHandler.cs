using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Web;
using System.Globalization;
using Microsoft.Extensions.Configuration;

namespace norrotix.OnsitePaymentService
{
    public class AsynchronousClient
    {
        // ManualResetEvent instances signal completion.  
        private ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// The events start unsignalled and nothing here resets them. An instance therefore serves
        /// a single StartClient call; on a second call the waits would pass at once.
        /// </summary>
        private ManualResetEvent sendDone = new ManualResetEvent(false);
        private ManualResetEvent receiveDone = new ManualResetEvent(false);

        // The port number for the remote device.
        public int port;

        /// <summary>
        /// This is parsed with IPAddress.Parse, so it must be a literal IPv4 or IPv6 address, not a
        /// host name. A bad or null value throws inside StartClient's try and ends up as the error
        /// response.
        /// </summary>
        public string ipString;

        /// <summary>
        /// Milliseconds, applied separately to the connect, send and receive waits. With the 120000
        /// default, a stalled exchange can take about six minutes before failing.
        /// </summary>
        public int timeout = 120000;

        /// <summary>
        /// This starts true and only ConnectCallback sets it false. StartClient reads it after
        /// connectDone is signalled.
        /// </summary>
        private bool connectSuccess = true;

        /// <summary>
        /// This starts true and only SendCallback's failure path sets it false, before it signals
        /// sendDone.
        /// </summary>
        private bool sendSuccess = true;

        // The response from the remote device.  
        private string response = string.Empty;

        public bool isPayAtTable;
        public bool isPollingTask;

        /// <summary>
        /// This is set true once a chunk shows a result, and nothing here sets it back to false. A
        /// result seen in an earlier chunk therefore still counts when a later chunk carries the
        /// closing "/Response".
        /// </summary>
        public bool resultReceived;

        /// <summary>
        /// Once true, the receive loops stop asking for more data unless Poll reports something
        /// readable. It becomes true on an error-type chunk, or on a result plus a response end.
        /// </summary>
        private bool transComplete = false;

        public AsynchronousClient()
        {
            IConfigurationSection section = Program.Configuration.GetSection("paymentCommonConfig:Timeout");
            if (section != null && section.Value != null)
            {
                // A non-numeric Timeout setting makes Convert.ToInt32 throw out of the
                // constructor.
                timeout = Convert.ToInt32(section.Value, CultureInfo.InvariantCulture); ;
            }
        }

        /// <summary>
        /// Returns the XML error built by BuildErrorMessage, the text gathered by the receive
        /// callbacks, or an empty string if neither happened.
        /// </summary>
        public string ReturnResponse()
        {
            return response;
        }

        String receiveDoneString = "";

        /// <summary>
        /// Blocks the calling thread through up to three timed waits. It returns nothing, and every
        /// outcome, including exceptions, is reported through the response field.
        /// </summary>
        public void StartClient(String postBody, String _receiveDoneString, bool _isPayAtTable = false, bool _isPollingTask = false)
        {
            receiveDoneString = _receiveDoneString;
            isPayAtTable = _isPayAtTable;
            isPollingTask = _isPollingTask;
            Socket client = null;

            bool useHandshake = false;
            IConfigurationSection section = Program.Configuration.GetSection("3CxPayment:UseHandshake");
            // Pay-at-table always uses plain framing. Otherwise the handshake framing is used only
            // when "3CxPayment:UseHandshake" is "true" in any letter case.
            if (_isPayAtTable)
            {
                useHandshake = false;
            }
            else
            {
                if (section != null && section.Value != null)
                {
                    if (section.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        useHandshake = true;
                    }
                }
            }
            try
            {
                // Create a TCP/IP socket.    
                // Establish the remote endpoint for the socket.    
                IPAddress ipAddress = IPAddress.Parse(ipString);
                IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);
                client = new Socket(remoteEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                // Connect to the remote endpoint.  
                client.BeginConnect(remoteEP,
                    new AsyncCallback(ConnectCallback), client);
                // On timeout the exception goes to the catch below, which closes the socket and
                // turns the message into the error response.
                if (!connectDone.WaitOne(timeout))
                {
                    throw new ApplicationException("Unable to connect to endpoint within timeout. Please check the connections."); ;
                }

                // ConnectCallback has already written the error response, so StartClient only
                // closes the socket and returns.
                if (!connectSuccess)
                {
                    if (client != null)
                    {
                        CloseSocket(client);
                    }
                    return;
                }

                // The send mode chosen here must match the receive mode chosen below, because the
                // handshake receiver expects framed replies.
                if (useHandshake)
                {
                    SendWithHandshake(client, postBody);
                }
                else
                {
                    Send(client, postBody);
                }
                // Set only by SendCallback, also when EndSend throws; the error response is then
                // already written.
                if (!sendDone.WaitOne(timeout))
                {
                    throw new ApplicationException("Send request not reached within timeout. Please check the connections.");
                }
                if (!sendSuccess)
                {
                    CloseSocket(client);
                    return;
                }

                if (useHandshake)
                {
                    ReceiveWithHandshake(client);
                }
                else
                {
                    Receive(client);
                }

                // receiveDone is also set on receive errors, disconnects and the NAK retry limit.
                // A successful wait therefore does not mean a full response arrived; the response
                // field tells which case occurred.
                if (receiveDone.WaitOne(timeout))
                {
                    //Gracefully shutdown and closes Socket
                    CloseSocket(client);
                }
                else
                {
                    throw new ApplicationException("Receive request not reached within timeout. Please check the connections.");
                }
            }
            catch (Exception ex)
            {
                // Shutdown on a socket that never connected can throw, so CloseSocket absorbs
                // that.
                if (client != null)
                {
                    CloseSocket(client);
                }
                // Only ex.Message goes into the error response, while the full exception text goes
                // to the log.
                BuildErrorMessage(ex.Message);
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// The failure path sets connectSuccess before signalling, so StartClient always sees the
        /// flag's final value once WaitOne returns.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.  
                Socket client = (Socket)ar.AsyncState;
                // Complete the connection.  
                client.EndConnect(ar);
                // Signal that the connection has been made.  
                connectDone.Set();
            }
            catch (Exception ex)
            {
                connectSuccess = false;
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                connectDone.Set();
            }

        }
        /// <summary>
        /// Starts only the first read; ReceiveCallback chains the following ones. If BeginReceive
        /// throws, receiveDone is set so StartClient does not wait out the full timeout.
        /// </summary>
        private void Receive(Socket client)
        {
            try
            {
                // Create the state object.  
                StateObject state = new StateObject();
                state.workSocket = client;
                // Begin receiving the data from the remote device.  
                client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None,
                    new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception ex)
            {
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
                receiveDone.Set();
            }
        }


        /// <summary>
        /// Same as Receive but with ThreeCXStateObject, whose byte list gathers a frame across
        /// several reads.
        /// </summary>
        private void ReceiveWithHandshake(Socket client)
        {
            try
            {
                ThreeCXStateObject state = new ThreeCXStateObject();
                state.workSocket = client;
                client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None,
                    new AsyncCallback(ReceiveCallbackWithHandshake), state);
            }
            catch (Exception ex)
            {
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
                receiveDone.Set();
            }
        }

        /// <summary>
        /// Outside pay-at-table, this loops by re-arming BeginReceive until the exchange looks
        /// complete, then copies all gathered text into response. In pay-at-table mode, one read is
        /// taken as the whole reply.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                if (!isPayAtTable)
                {
                    // Retrieve the state object and the client socket from the asynchronous state object.  
                    StateObject state = (StateObject)ar.AsyncState;
                    // A socket that has dropped ends the wait without copying the gathered text,
                    // so response keeps whatever it held before.
                    if (state.workSocket != null && !state.workSocket.Connected)
                    {
                        receiveDone.Set();
                        return;
                    }
                    Socket client = state.workSocket;

                    // Read data from the remote device.  
                    int bytesRead = client.EndReceive(ar);

                    if (bytesRead > 0)
                    {
                        // There might be more data, so store the data received so far.  
                        String res = Encoding.ASCII.GetString(state.buffer, 0, bytesRead);

                        state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));

                        bool isDataPacket = false;
                        // Markers are looked for in this chunk only, not in the text gathered so
                        // far. The match ignores case, so an error document with Type="error" also
                        // counts.
                        int pos = res.IndexOf("Type=\"Error\"", StringComparison.CurrentCultureIgnoreCase);
                        if (pos == -1)
                        {
                            int xmlReqPostion = res.IndexOf("<result>", StringComparison.OrdinalIgnoreCase);
                            int xmlReqPostion1 = res.IndexOf("<ResultReason>", StringComparison.OrdinalIgnoreCase);

                            // For example, a chunk containing both "<result>" and
                            // "<ResultReason>", or "<result>" and "CheckStatus", marks a result as
                            // received.
                            if ((xmlReqPostion != -1 && xmlReqPostion1 != -1) || (xmlReqPostion != -1 && res.IndexOf("CheckStatus", StringComparison.OrdinalIgnoreCase) != -1))
                            {
                                resultReceived = true;
                            }

                            if (res.IndexOf("/Response", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                isDataPacket = true;
                            }
                        }
                        else
                        {
                            transComplete = true;
                        }
                        if (resultReceived && isDataPacket)
                        {
                            transComplete = true;
                        }
                        // Polling tasks skip the monitor, so only the main exchange shows its
                        // progress there.
                        if (!isPollingTask)
                        {
                            Program.logger.Information("DisplayMessageOnMonitor:  " + res);
                            MonitorSynchronousClient.DisplayMessageOnMonitor(res, "DisplayStatus", transComplete);
                        }

                        // Poll waits 1000 microseconds, that is 1 ms. Reading goes on while data
                        // is readable or the closed socket reports readable, or while the exchange
                        // is not yet complete.
                        if (client.Poll(1000, SelectMode.SelectRead) || !transComplete)
                        {
                            // Get the rest of the data.  
                            client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None, out SocketError _errorCode,
                                  new AsyncCallback(ReceiveCallback), state);
                        }
                        else
                        {
                            // Gathered text of one character or less is not copied, so response
                            // keeps its earlier value in that case.
                            if (state.sb.Length > 1)
                            {
                                response = state.sb.ToString();
                            }
                            receiveDone.Set();
                        }
                    }
                    else
                    {
                        // A read of zero bytes means the peer closed the connection, so what has
                        // been gathered is kept as the final response.
                        if (state.sb.Length > 1)
                        {
                            response = state.sb.ToString();
                        }
                        receiveDone.Set();
                    }
                }
                else
                {

                    // The first read's bytes, at most 2048, become the whole response. Anything
                    // the device sends after that is not read.
                    StateObject state = (StateObject)ar.AsyncState;
                    Socket client = state.workSocket;

                    // Read data from the remote device.  
                    int bytesRead = client.EndReceive(ar);

                    state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
                    response = state.sb.ToString();
                    receiveDone.Set();
                }
            }
            catch (Exception ex)
            {
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
                receiveDone.Set();
            }

        }

        private void ReceiveCallbackWithHandshake(IAsyncResult ar)
        {
            // SYN, STX and ETX match the bytes SendWithHandshake writes, so both directions share
            // one frame layout.
            const int ACK = 0x06;
            const int SYN = 0x16;
            const int NAK = 0x0F;
            const int STX = 0x02;
            const int ETX = 0x03;

            try
            {
                if (!isPayAtTable)
                {
                    // Retrieve the state object and the client socket from the asynchronous state object.  
                    ThreeCXStateObject state = (ThreeCXStateObject)ar.AsyncState;
                    if (state.workSocket != null && !state.workSocket.Connected)
                    {
                        receiveDone.Set();
                        return;
                    }
                    Socket client = state.workSocket;

                    // Read data from the remote device.  
                    int bytesRead = client.EndReceive(ar);

                    if (bytesRead > 0)
                    {
                        // There might be more data, so store the data received so far. 
                        byte lastcharacter = 0;
                        // A frame is treated as complete when the byte three from the end of the
                        // bytes gathered so far is ETX, leaving room for the two CRC bytes. A read
                        // of two bytes or fewer with nothing gathered yet (the terminal's ACK or
                        // NAK) is dropped.
                        if (bytesRead > 2 || state.ThreeCXmlContent.Message.Count > 0)
                        {
                            // Reads are appended to the same list until ETX is found, so one frame
                            // may span several 2048-byte reads.
                            state.ThreeCXmlContent.Message.AddRange(state.buffer.Take(bytesRead));
                        }
                        if (state.ThreeCXmlContent.Message.Count > 2)
                        {
                            // The whole gathered frame is looked at, so ETX may arrive in an
                            // earlier read than the CRC bytes.
                            lastcharacter = state.ThreeCXmlContent.Message[state.ThreeCXmlContent.Message.Count - 3];
                        }

                        if (lastcharacter == ETX)
                        {
                            bool result = Crc16.CheckCRC(state.ThreeCXmlContent.Message);
                            byte[] arr = new byte[2];
                            // On the NAK path arr[1] is never assigned, so the NAK reply's second
                            // byte is 0.
                            byte bSequenceNumber = Convert.ToByte(255);

                            if (result == true)
                            {
                                // Index 4 is the sequence byte in the layout SYN SYN SYN STX seq
                                // payload ETX CRC CRC. The ACK echoes that byte back.
                                state.ThreeCXmlContent.ByteSequenceNumber = state.ThreeCXmlContent.Message[4];
                                bSequenceNumber = state.ThreeCXmlContent.ByteSequenceNumber;
                                arr[0] = ACK;
                                arr[1] = bSequenceNumber;

                                client.Send(arr);
                                Program.logger.Information("Request acknowledged, Sequence Number: " + bSequenceNumber.ToString());
                                int msgCount = state.ThreeCXmlContent.Message.Count;
                                // Skip(5) drops the three SYNs, STX and the sequence byte, and
                                // Take(count - 8) also leaves out ETX and the two CRC bytes. For
                                // example, a 20-byte frame yields 12 payload bytes.
                                byte[] bMsg = state.ThreeCXmlContent.Message.Skip(5).Take(msgCount - 8).ToArray();
                                string stringxmlMsg = Encoding.ASCII.GetString(bMsg, 0, bMsg.Length);

                                // Frames are appended to response here, unlike the plain path,
                                // which replaces response with the gathered text.
                                response += stringxmlMsg;

                                bool isDataPacket = false;
                                int pos = stringxmlMsg.IndexOf("Type=\"Error\"", StringComparison.CurrentCultureIgnoreCase);
                                if (pos == -1)
                                {

                                    int xmlReqPostion = stringxmlMsg.IndexOf("<result>", StringComparison.OrdinalIgnoreCase);
                                    int xmlReqPostion1 = stringxmlMsg.IndexOf("<ResultReason>", StringComparison.OrdinalIgnoreCase);

                                    if ((xmlReqPostion != -1 && xmlReqPostion1 != -1) || (xmlReqPostion != -1 && stringxmlMsg.IndexOf("CheckStatus", StringComparison.OrdinalIgnoreCase) != -1))
                                    {
                                        resultReceived = true;
                                    }

                                    if (stringxmlMsg.IndexOf("/Response", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        isDataPacket = true;
                                    }
                                }
                                else
                                {
                                    transComplete = true;
                                }
                                if (resultReceived && isDataPacket)
                                {
                                    transComplete = true;
                                }
                                Program.logger.Information("Read {0} bytes from socket. \n Data : {1}", bMsg.Length, stringxmlMsg);

                                if (!isPollingTask)
                                {
                                    MonitorSynchronousClient.DisplayMessageOnMonitor(stringxmlMsg, "DisplayStatus", transComplete);
                                }
                                // The list is cleared before the next read so that the next
                                // frame's ETX check starts from an empty list.
                                state.ThreeCXmlContent.Message.Clear();
                                if (client.Poll(1000, SelectMode.SelectRead) || !transComplete)
                                {
                                    // Get the rest of the data.  
                                    client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None, out SocketError _errorCode,
                                          new AsyncCallback(ReceiveCallbackWithHandshake), state);
                                }
                                else
                                {
                                    receiveDone.Set();
                                }
                            }
                            else
                            {
                                arr[0] = NAK;
                                client.Send(arr);
                                // The counter lives on the state object that every re-armed read
                                // reuses, so it counts failed frames for the whole exchange.
                                state.RetryCounter++;
                                Program.logger.Information("Request rejected");
                                // The socket is closed after the third NAK and receiveDone is
                                // set, so StartClient stops waiting.
                                if (state.RetryCounter > 2)
                                {
                                    Program.logger.Error("Reached retry counter");
                                    BuildErrorMessage("Reached retry counter");
                                    client.Shutdown(SocketShutdown.Both);
                                    client.Close();
                                    receiveDone.Set();
                                }
                                else
                                {
                                    Program.logger.Information("Request retry");
                                    // A fresh ThreeCXContent drops the rejected frame's bytes
                                    // while keeping RetryCounter, so the resent frame is gathered
                                    // from the start.
                                    state.ThreeCXmlContent = new ThreeCXContent();

                                    client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None, new AsyncCallback(ReceiveCallbackWithHandshake), state);
                                }
                            }
                        }
                        else
                        {
                            // ETX has not yet reached its position three from the end, so the code
                            // keeps reading and appending to the same frame.
                            client.BeginReceive(state.buffer, 0, 2048, SocketFlags.None, out SocketError _errorCode1, new AsyncCallback(ReceiveCallbackWithHandshake), state);
                        }

                    }
                    else
                    {
                        // Zero bytes means the peer closed the connection.
                        receiveDone.Set();
                    }

                }
            }
            catch (Exception ex)
            {
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
                receiveDone.Set();
            }

        }

        /// <summary>
        /// In plain mode, Encoding.ASCII turns any character outside ASCII into '?'. Pay-at-table
        /// uses UTF-8 and ends the message with a 0x04 byte; for example, "abc" becomes 61 62 63
        /// 04.
        /// </summary>
        private void Send(Socket client, String data)
        {
            byte[] byteData;
            if (!isPayAtTable)
            {
                byteData = Encoding.ASCII.GetBytes(data);
            }
            else
            {
                List<byte> sBytes = new List<byte>();
                sBytes = new List<byte>();
                sBytes.AddRange(Encoding.UTF8.GetBytes(data).ToList());
                sBytes.Add(0x04);
                byteData = sBytes.ToArray();
            }

            client.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), client);
        }

        /// <summary>
        /// Builds a frame of 3 SYN, STX, 0xFF as sequence byte, payload, ETX and two CRC bytes:
        /// payload length plus 8, which is what the receive side strips. The CRC covers only the
        /// sequence byte, payload and ETX, not the SYNs or STX. Pay-at-table ignores all this and
        /// uses the same framing as Send.
        /// </summary>
        private void SendWithHandshake(Socket client, String data)
        {
            byte[] byteData;
            if (!isPayAtTable)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                // Characters outside ISO-8859-1 have no single-byte form and become '?' in this
                // conversion.
                byte[] asciiBytes = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding("ISO-8859-1"), bytes); //the shopper name can contain special character, so converting UTF-8 to ASCII to avoid missing characters
                                                                                                                 //start xml string with ASCII bytes same as ETX before add crc16
                List<byte> byteResult = new List<byte>();
                byteResult.Add(0xff);
                byteResult.AddRange(asciiBytes.ToList());
                byteResult.Add(0x03);
                byte[] _byteData = byteResult.ToArray();
                // "x4" pads the hex string to four digits, one pair per CRC byte; its bytes come
                // from StringToByteArray.
                string crc16 = Crc16.ComputeChecksum(_byteData).ToString("x4");

                byteResult = new List<byte>();

                byteResult.Add(0x16);
                byteResult.Add(0x16);
                byteResult.Add(0x16);
                //start bytes ,msg type and sequence number
                byteResult.Add(0x02);
                byteResult.Add(0xff);

                //xml byte value

                byteResult.AddRange(asciiBytes.ToList());
                // end xml byte spec
                byteResult.Add(0x03);

                //crc 16
                byte[] crcBytes = Crc16.StringToByteArray(crc16);
                byteResult.AddRange(crcBytes.ToList());

                byteData = byteResult.ToArray();

            }
            else
            {
                List<byte> sBytes = new List<byte>();
                sBytes = new List<byte>();
                sBytes.AddRange(Encoding.UTF8.GetBytes(data).ToList());
                sBytes.Add(0x04);
                byteData = sBytes.ToArray();
            }
            client.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), client);
        }

        /// <summary>
        /// Signals sendDone on success and on failure; sendSuccess records which.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.  
                Socket client = (Socket)ar.AsyncState;
                // Complete sending the data to the remote device.  
                int bytesSent = client.EndSend(ar);
                Console.WriteLine("Sent {0} bytes to PIN Pad.", bytesSent);
                // Signal that all bytes have been sent.  
                sendDone.Set();
            }
            catch (Exception ex)
            {
                sendSuccess = false;
                BuildErrorMessage(ex.ToString());
                Program.logger.Error(ex.ToString());
                Console.WriteLine(ex.ToString());
                sendDone.Set();
            }
        }

        /// <summary>
        /// JavaScriptStringEncode escapes quotes, backslashes, control characters and &lt;, &gt;,
        /// &amp; so the message text cannot break the XML markup around it. Each call overwrites
        /// response, so the last error reported wins.
        /// </summary>
        private void BuildErrorMessage(String msg)
        {
            msg = HttpUtility.JavaScriptStringEncode(msg);
            String str = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><Response Type=\"error\"><Message>{0}</Message></Response>", msg);
            response = str;
        }

        /// <summary>
        /// Shutdown errors of these two kinds are ignored, so Close always runs after them; any
        /// other exception from Shutdown still propagates.
        /// </summary>
        private void CloseSocket(Socket client)
        {
            try
            {
                client.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            client.Close();
        }
    }

    /// <summary>
    /// Per-exchange state for the handshake reader. The 2048 passed to every BeginReceive equals
    /// BufferSize, so reads always fit this buffer.
    /// </summary>
    public class ThreeCXStateObject
    {
        // Client socket.  
        public Socket workSocket = null;
        // Size of receive buffer.  
        public const int BufferSize = 2048;

        public int RetryCounter = 0;

        // Receive buffer.  
        public byte[] buffer = new byte[BufferSize];
        // Received data string.  
        public StringBuilder sb = new StringBuilder();
        public ThreeCXContent ThreeCXmlContent = new ThreeCXContent();
    }

    /// <summary>
    /// Holds one frame being gathered. Its byte constants have the same values as the local
    /// constants in ReceiveCallbackWithHandshake.
    /// </summary>
    public class ThreeCXContent
    {
        public const byte ACK = 0x06;
        public const byte NAK = 0x0F;
        public const byte SYN = 0x16;
        public const byte STX = 0x02;
        public const byte ETX = 0x03;

        /// <summary>
        /// Stays 0 until a frame passes the CRC check, then holds the byte at index 4 of that
        /// frame.
        /// </summary>
        public byte ByteSequenceNumber = 0x00;
        public List<byte> Message = new List<byte>();
        public byte[] CRC16 = new byte[2];
        public string XmlMessage = null;
    }
}
