using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace norrotix.OnsitePaymentClient {
	/// <summary>
	/// Loopback TCP server: each request is a decimal length followed by that many characters of
	/// JSON, and replies use the same framing.
	/// </summary>
	internal class Listener {
		public delegate void OnConnectHandler(Listener lListener, MessageDispatcher mdDispatcher);
		public delegate void OnDisconnectHandler(Listener lListener);
		public delegate Task<string> OnMessageReceivedHandler(string sMessage);

		// Thread signal.
		public static ManualResetEvent allDone = new(false);
		public event OnConnectHandler OnConnect;
		public event OnMessageReceivedHandler OnMessageReceived;
		public event OnDisconnectHandler OnDisconnect;

		public Listener() {
			Program.logger.Information("OnSitePaymentClient: Creating Listener");
		}

		/// <summary>
		/// Appends each read to the pending text and handles every complete message it holds
		/// before receiving again.
		/// </summary>
		public void ReceiveCallback(IAsyncResult ar) {
			Program.logger.Information("OnSitePaymentClient: ReceiveCallback");
			try {
				StateObject state = (StateObject)ar.AsyncState;
				var handler = state.workSocket;

				if (handler.Connected) {
					// Read data from the client socket.   
					int iBytesRead = handler.EndReceive(ar);
					if (iBytesRead > 0) {
						// There  might be more data, so store the data received so far.
						state.sb.Append(Encoding.ASCII.GetString(
							state.buffer, 0, iBytesRead));
						// The prefix is everything before the first brace; with no brace yet,
						// nothing is parsed and the text waits for more data.
						bool bMore;
						do {
						bMore = false;
						String sLengthPrefix = "";
						for (int i = 0; i < state.sb.Length; i++) {
							if (state.sb[i] == '{') {
								sLengthPrefix = state.sb.ToString(0, i);
								break;
							}
						}

						if (sLengthPrefix.Length > 0) {
							// A bad prefix closes the connection, since framing cannot be
							// recovered; the upper bound keeps prefix plus payload within int
							// range.
							if (!int.TryParse(sLengthPrefix, NumberStyles.Integer, CultureInfo.InvariantCulture, out int iPayloadLength) ||
								iPayloadLength < 0 ||
								iPayloadLength > int.MaxValue - sLengthPrefix.Length) {
								Program.logger.Error("Listener: ReceiveCallback invalid length prefix, closing connection");
								state.sb.Clear();
								handler.Shutdown(SocketShutdown.Both);
								handler.Close();
								return;
							}

							// Example: "12{\"func\":\"A\"}" has prefix "12", so 14 characters must
							// be held before the 12-character payload is cut out.
							if (state.sb.Length >= sLengthPrefix.Length + iPayloadLength) {
								// All the data has been read from the client. Invoke the callback.
								string sMessage = state.sb.ToString(sLengthPrefix.Length, iPayloadLength);
								if (OnMessageReceived != null) {
									String strResponse = "";
									// Blocks this callback until the handler finishes, so the next
									// read starts only after the reply is sent.
									try {
										var task = OnMessageReceived?.Invoke(sMessage);
										if (task.Result != null) {
											strResponse = task.Result;
										}
									} catch (Exception e) {
										Program.logger.Error("Listener: ReceiveCallback handler failed " + e.ToString());
									}

									// Reply framing: the character count is written directly
									// before the JSON, with no separator.
									strResponse = strResponse.Length.ToString() + strResponse;
									handler.Send(Encoding.ASCII.GetBytes(strResponse));
								}

								// Only the consumed message is removed, so bytes of a following
								// message stay for the next pass.
								state.sb.Remove(0, sLengthPrefix.Length + iPayloadLength);
								bMore = true;
							}
						}
						} while (bMore);

						// Start listening for more messages
						handler.BeginReceive(state.buffer, 0, StateObject.BUFFER_SIZE, 0,
							new AsyncCallback(ReceiveCallback), state);
					} else {
						// The client closed the connection; the accept loop keeps listening for the
						// next one.
						handler.Close();
					}
				}
			} catch (System.Net.Sockets.SocketException se) {
				Program.logger.Error("Listener: ReceiveCallback " + se.ToString());
				if (OnDisconnect != null) {
					OnDisconnect(this);
				}
			}
		}

		public void AcceptCallback(IAsyncResult ar) {
			Program.logger.Information("Listener: AcceptCallback");
			// Lets StartListening post the next accept straight away.
			allDone.Set();

			Socket listener = (Socket)ar.AsyncState;
			Socket handler = listener.EndAccept(ar);

			StateObject state = new StateObject();
			state.workSocket = handler;

			// Invoke callback
			if (OnConnect != null && OnMessageReceived == null) {
				OnConnect(this, state.mdDispatcher);
			}

			if (handler.Connected) {
				// Start listening for messages from the client
				handler.BeginReceive(state.buffer, 0, StateObject.BUFFER_SIZE, 0,
					new AsyncCallback(ReceiveCallback), state);
			}
		}

		public void StartListening(int port) {
			Program.logger.Information("Start Listening");
			Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

			try {
				// It doesnt matter if this is IPv4 or IPv6, You can connect to loopback on either one
				listener.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.1"), port));
				listener.Listen(2);
				Program.logger.Information("OPC monitor is listening on {0}", listener.LocalEndPoint.ToString());

				while (true) {
					// Set the event to nonsignaled state.  
					allDone.Reset();

					// Start an asynchronous socket to listen for connections.  
					AsyncCallback socketCallback = new(AcceptCallback);
					listener.BeginAccept(socketCallback, listener);

					// Wait until a connection is made before continuing.  
					allDone.WaitOne();
				}
			} catch (Exception e) {
				Program.logger.Error(e.Message);
				Program.logger.Information("Trying to bind OPC to any available port");
				// Retries on port 0, letting the system choose a free port.
				StartListening(0);
			}
		}
	}
}
