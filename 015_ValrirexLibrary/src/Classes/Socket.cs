/*
 * Synchronous TCP client for a text protocol whose messages start with their length in ASCII
 * digits. Constructors set the timeouts and endpoint and connect only when asked; Communicate may
 * first recycle the connection, then uses either the length-prefixed exchange or a raw one that
 * reads until the peer closes. Connect failures show up in Connected, while sending on a
 * disconnected client throws SocketException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Valrirex.Library.Classes
{
	public class Socket: IDisposable
	{
		public bool Connected { get; private set; }
		public bool UseLengthBytes { get; set; } = true;

		public int TimeoutMS { get; set; } = DefaultTimeoutMs;
		public int ConnectTimeoutMS { get; set; } = DefaultConnectionTimeoutMs;
		public int RecycleSeconds = DefaultRecycleSeconds;

		public int InactivityRecycleSeconds = DefaultInactivityRecycleSeconds;

		private TcpClient _socket = null;
		private IPEndPoint _endpoint = null;
		private readonly Encoding _encoding = Encoding.ASCII;
		private readonly DateTime _dtConn = new DateTime();
		private const int DefaultTimeoutMs = 30000;
		private const int DefaultConnectionTimeoutMs = 3000;
		private const bool DefaultReprocessFailedRevenueRecognition = false;
		private const int DefaultRecycleSeconds = -1;
		private const int DefaultInactivityRecycleSeconds = -1;
		private const bool DefaultAutoReconnect = false;

		public Socket(string sIpAddress, int iPort, bool bAutoConnect = true, int iTimeoutMs = DefaultTimeoutMs, int iConnectTimeoutMs = DefaultConnectionTimeoutMs)
		{
			TimeoutMS = iTimeoutMs;
			ConnectTimeoutMS = iConnectTimeoutMs;
			Init(sIpAddress, iPort, bAutoConnect);
		}

		public Socket(string sIpAddressAndPort, bool bAutoConnect = true, int iTimeoutMs = DefaultTimeoutMs, int iConnectTimeoutMs = DefaultConnectionTimeoutMs, bool bReprocessFailedRevenueRecognition = DefaultReprocessFailedRevenueRecognition)
		{
			TimeoutMS = iTimeoutMs;
			ConnectTimeoutMS = iConnectTimeoutMs;
			try
			{
				// A string without a colon skips Init and leaves no endpoint, so a later Connect
				// fails inside its try and returns false.
				int iIndex = sIpAddressAndPort.IndexOf(':');
				if (iIndex >= 0)
				{
					Init(sIpAddressAndPort.Substring(0, iIndex), Convert.ToInt32(sIpAddressAndPort.Substring(iIndex + 1)), bAutoConnect);
					_dtConn = DateTime.Now;
				}
			}
			catch (Exception)
			{
				// Any failure here, including Init's SocketException for a bad address and a
				// non-numeric port, is rethrown as a new SocketException whose message depends on
				// the reprocessing flag.
				if (bReprocessFailedRevenueRecognition)
				{
					throw new SocketException("Connection to middleware failed. Please verify the IP address and port and try again.");
				}
				throw new SocketException("Unable to parse socket address");
			}
		}

		private void Init(string sIpAddress, int iPort, bool bAutoConnect)
		{
			try
			{
				_endpoint = new IPEndPoint(IPAddress.Parse(sIpAddress), iPort);
			}
			catch (Exception)
			{
				throw new SocketException("Unable to parse socket address");
			}

			if (bAutoConnect) Connect();
		}

		/// <summary>
		/// Always builds a fresh TcpClient after closing the old one, waits at most
		/// ConnectTimeoutMS for the connect, and closes a client still unconnected by then.
		/// Exceptions, such as from a missing endpoint, are swallowed, so failure returns false.
		/// </summary>
		public virtual bool Connect()
		{
			Connected = false;

			_socket?.Close();

			try
			{
				_socket = new TcpClient()
				{
					ReceiveTimeout = TimeoutMS
				};

				var result = _socket.BeginConnect(_endpoint.Address, _endpoint.Port, null, null);
				var success = result.AsyncWaitHandle.WaitOne(ConnectTimeoutMS, true);

				if (_socket.Connected)
				{
					_socket.EndConnect(result);
				}
				else
				{
					// NOTE, MUST CLOSE THE SOCKET
					_socket.Close(); 
				}

				Connected = _socket.Connected;
			}
			catch { }

			return Connected;
		}

		public void Close()
		{
			Dispose();
		}

		public void Dispose()
		{
			Connected = false;
			if (_socket == null) return;
			_socket.Close();
			_socket = null;
		}

		public string Communicate(string sSend)
		{
			return Communicate(sSend, false);
		}

		public string Communicate(string sSend, bool isReprocessingFailedRevenueRecognition)
		{
			// -1 turns recycling off; otherwise, once RecycleSeconds have passed since _dtConn,
			// which only the combined-address constructor sets, the client is closed and
			// reconnected before sending.
			if (RecycleSeconds != DefaultRecycleSeconds && (DateTime.Now - _dtConn).TotalSeconds >= RecycleSeconds)
			{
				Close();
				Connect();
			}

			return UseLengthBytes ? CommunicateInt(sSend, isReprocessingFailedRevenueRecognition) : CommunicateIntNoLengthBytes(sSend);
		}

		/// <summary>
		/// Counts the run of leading digits and accumulates their value: "12abc" returns 2 with
		/// LengthBytesAsInt 12, and a string starting with a non-digit returns 0 with 0.
		/// </summary>
		protected int GetNumLengthBytes(string s, out int LengthBytesAsInt)
		{
			int iNumLengthBytes = 0;
			LengthBytesAsInt = 0;

			foreach (var c in s)
			{
				if (!char.IsDigit(c)) break;
				iNumLengthBytes++;
				LengthBytesAsInt = (LengthBytesAsInt * 10) + (int)char.GetNumericValue(c);
			}
			return iNumLengthBytes;
		}

		/// <summary>
		/// "5hello" is returned as is, "9hello" loses its wrong prefix and becomes "5hello", and
		/// "hello" becomes "5hello". A payload whose own text begins with digits is taken as a
		/// prefix; character counts equal byte counts under the ASCII encoding used to send.
		/// </summary>
		protected string CheckAddLengthBytes(string sSend)
		{
			int iLength;
			int iNumLengthBytes = GetNumLengthBytes(sSend, out iLength);

			//if we have length bytes check if they match
			if (iNumLengthBytes > 0)
			{
				if (iLength == sSend.Length - iNumLengthBytes) return sSend; //this is fine
				sSend = sSend.Substring(iNumLengthBytes); //get rid of the bad length bytes
			}

			return $"{sSend.Length}{sSend}"; //concatinate the needed length bytes
		}

		protected string CommunicateInt(string sSend, bool isReprocessingFailedRevenueRecognition)
		{
			// The reprocessing flag only chooses which message the not-connected exception
			// carries.
			if (!Connected && !isReprocessingFailedRevenueRecognition)
			{
				throw new SocketException("socket not connected");
			}
			if (!Connected && isReprocessingFailedRevenueRecognition)
			{
				throw new SocketException("Connection to middleware failed. Please verify the IP address and port and try again.");
			}

			try
			{
				var stream = _socket.GetStream();

				//add length bytes if needed
				var sData = CheckAddLengthBytes(sSend);

				//send data
				var e = _encoding.GetBytes(sData);
				stream.Write(e, 0, e.Length);

				//response with length bytes
				var b = new byte[256];
				int iActualBytes = 0;
				const int iLengthBytesOld = 0;
				int iLengthBytesNew;
				int iNumLengthBytes;

				// The first read takes at most 256 bytes, which must begin with the length digits;
				// if the peer closed, nothing is read and the digit check throws.
				int i = stream.Read(b, 0, b.Length);

				//extract the number of bytes
				string sData2 = _encoding.GetString(b, 0, i);

				Regex r2 = new Regex(@"^\d+");
				Match m = r2.Match(sData2);
				if (!m.Success) throw new SocketException("no length bytes");

				//figure out how many bytes we need to get
				var sLengthBytes = m.Groups[0].ToString();
				iLengthBytesNew = sLengthBytes.Length;
				iNumLengthBytes = iLengthBytesOld + iLengthBytesNew;


				// Fix #2925 to handle messages greater than 256 bytes, which is a problem when message contains list of open tickets.
				int iMessageLength;
				// Rejects digit runs too long for int and lengths whose sum with the prefix size
				// would overflow.
				if (!int.TryParse(sLengthBytes, out iMessageLength) || iMessageLength > int.MaxValue - iNumLengthBytes)
					throw new SocketException("invalid length bytes");
				// A reply starting "300" has 3 prefix digits, so 303 bytes are expected in total.
				var iExpectedBytes = iMessageLength + iNumLengthBytes;  // add number of bytes in length indicator, i.e. 2 bytes in message "10<msg>"
				iActualBytes = i;

				//short message, return there and then
				if (iExpectedBytes <= i) return sData2.Substring(iNumLengthBytes);

				//for longer messages, we need to append content to existing byte array
				var sbAppend = new StringBuilder(_encoding.GetString(b, iNumLengthBytes, i - iNumLengthBytes));   // length indicator is not part of message, so need to get rid of that
			
				var b2 = new byte[4096];
				while (iActualBytes < iExpectedBytes)
				{
					// Each read asks only for the bytes still missing, so with 256 of 303 received
					// the next read requests at most 47.
					var i2 = stream.Read(b2, 0, Math.Min(b2.Length, iExpectedBytes - iActualBytes));
					if (i2 == 0) throw new SocketException("connection closed before full message received");

					iActualBytes += i2;

					sbAppend.Append(_encoding.GetString(b2, 0, i2));
				}

				return sbAppend.ToString();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Raw exchange without length prefixes: the reply is whatever arrives in up to 100 reads
		/// of 4096 bytes, ending early when a read returns 0 because the peer closed.
		/// </summary>
		protected string CommunicateIntNoLengthBytes(string sSend)
		{
			if (!Connected) throw new SocketException("socket not connected");

			try
			{
				var stream = _socket.GetStream();

				var e = _encoding.GetBytes(sSend);
				stream.Write(e, 0, e.Length);

				var sRcvd = new StringBuilder();

				for (var j = 0; j < 100; j++)
				{
					var b = new byte[4096];
					var i = stream.Read(b, 0, 4096);
					if (i == 0) break;
					sRcvd.Append(_encoding.GetString(b, 0, i));
				}

				return sRcvd.ToString();
			}
			catch
			{
				throw;
			}
		}
	}
}
