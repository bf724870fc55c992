/*
 * Extends the length-prefixed TCP client with a registration step: after each successful base
 * connection it sends a regdevice message carrying the sales point name and keeps the connection
 * only if the reply starts with the success codes. Each constructor passes false for auto-connect
 * to the base, stores the sales point and any recycle settings, and only then calls Connect
 * itself, because the overridden Connect needs _SalesPoint, which is still null while the base
 * constructor runs. The constructors differ in taking a combined "address:port" string or a
 * separate address and port, and in which recycle and reprocessing options they forward.
 */
using System;

namespace Valrirex.Library.Classes
{
	public class MiddlewareSocket : Socket
	{
		/// <summary>
		/// Default timeout in milliseconds.
		/// </summary>
		private const int DefaultTimeoutMs = 30000;

		/// <summary>
		/// Default connection timeout in milliseconds.
		/// </summary>
		private const int DefaultConnectionTimeoutMs = 3000;

		/// <summary>
		/// Default for reprocessing failed revenue recognition messages.
		/// </summary>
		private const bool DefaultReprocessFailedRevenueRecognition = false;

		/// <summary>
		/// Default amount of seconds for recycling the socket.
		/// </summary>
		private const int DefaultRecycleSeconds = -1;

		/// <summary>
		/// Default amount of seconds of inactivity before recycling.
		/// </summary>
		private const int DefaultInactivityRecycleSeconds = -1;

		/// <summary>
		/// Default choosing auto reconnect.
		/// </summary>
		private const bool DefaultAutoReconnect = false;


		#region Private Field
		/// <summary>
		/// Name sent in the regdevice message on every Connect, including reconnects started by
		/// recycling in Communicate.
		/// </summary>
		private string _SalesPoint;
		#endregion

		#region Public Method
		public string Salespoint()
		{
			return _SalesPoint;
		}
		#endregion

		#region Public Constructor
		public MiddlewareSocket(string sIpAddressAndPort, string sSalesPoint)
				: base(sIpAddressAndPort, false, DefaultTimeoutMs, DefaultConnectionTimeoutMs, DefaultReprocessFailedRevenueRecognition)
		{
			_SalesPoint = sSalesPoint;
			Connect();
		}

		/// <summary>
		/// iRecycleSeconds and iInactivityRecycleSeconds are both applied in this overload.
		/// </summary>
		public MiddlewareSocket(string sIpAddressAndPort, string sSalesPoint, int iTimeoutMs = DefaultTimeoutMs, int iConnectionTimeoutMs = DefaultConnectionTimeoutMs,
				int iRecycleSeconds = DefaultRecycleSeconds, int iInactivityRecycleSeconds = DefaultInactivityRecycleSeconds)
				: base(sIpAddressAndPort, false, iTimeoutMs, iConnectionTimeoutMs, DefaultReprocessFailedRevenueRecognition)
		{
			_SalesPoint = sSalesPoint;
			// A value of -1 leaves recycling off, since Communicate only recycles when
			// RecycleSeconds differs from -1.
			RecycleSeconds = iRecycleSeconds;
			InactivityRecycleSeconds = iInactivityRecycleSeconds;
			Connect();
		}

		public MiddlewareSocket(string sIpAddressAndPort, string sSalesPoint, int iTimeoutMs = DefaultTimeoutMs, int iConnectionTimeoutMs = DefaultConnectionTimeoutMs,
				int iRecycleSeconds = DefaultRecycleSeconds, bool isReprocessingFailedRevenueRecognition = DefaultReprocessFailedRevenueRecognition)
				: base(sIpAddressAndPort, false, iTimeoutMs, iConnectionTimeoutMs, isReprocessingFailedRevenueRecognition)
		{
			_SalesPoint = sSalesPoint;
			RecycleSeconds = iRecycleSeconds;
			Connect();
		}


		public MiddlewareSocket(string sIpAddress, int iPort, string sSalesPoint, int iTimeoutMs = DefaultTimeoutMs, int iConnectionTimeoutMs = DefaultConnectionTimeoutMs,
				int iRecycleSeconds = DefaultRecycleSeconds)
				: base(sIpAddress, iPort, false, iTimeoutMs, iConnectionTimeoutMs)
		{
			_SalesPoint = sSalesPoint;
			RecycleSeconds = iRecycleSeconds;
			Connect();
		}

		public MiddlewareSocket(string sIpAddress, int iPort, string sSalesPoint, int iTimeoutMs = DefaultTimeoutMs, int iConnectionTimeoutMs = DefaultConnectionTimeoutMs,
				int iRecycleSeconds = DefaultRecycleSeconds, int iInactivityRecycleSeconds = DefaultInactivityRecycleSeconds)
				: base(sIpAddress, iPort, false, iTimeoutMs, iConnectionTimeoutMs)
		{
			_SalesPoint = sSalesPoint;
			RecycleSeconds = iRecycleSeconds;
			InactivityRecycleSeconds = iInactivityRecycleSeconds;
			Connect();
		}
		#endregion

		#region Public Method
		/// <summary>
		/// Sealed, so this registration step is the Connect reached by every constructor here and
		/// by every recycle in Communicate.
		/// </summary>
		public sealed override bool Connect()
		{
			if (base.Connect())
			{
				try
				{
					var sRcvd = CommunicateInt($@"<func><funcname>regdevice</funcname><name>{_SalesPoint}</name></func>", false); //should be "<ERR>0</ERR><STATUSCODE>0</STATUSCODE>"
					var sExpectedResult = "<ERR>0</ERR><STATUSCODE>0</STATUSCODE>";
					// Only the leading characters are compared, so data after the codes is
					// accepted; a reply shorter than the expected string makes Substring throw,
					// which lands in the same catch.
					if (sRcvd.Substring(0, sExpectedResult.Length) != sExpectedResult)
					{
						throw new SocketException("Unable to register socket");
					}
				}
				catch (Exception)
				{
					// Any failure, including the mismatch thrown above, closes the client so
					// Connected reads false instead of an exception reaching the caller.
					Close();
				}
			}
			return Connected;

		}
		#endregion
	}
}
