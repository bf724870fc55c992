/*
 * Talks to the payment device over TCP. It connects with a 5-second timeout, writes one serialised
 * XML request, then polls the socket for framed reply blocks. Polling stops on a final response,
 * an error, a cancel request or a 2-minute timeout. Each block is CRC-checked, acknowledged or
 * rejected, stripped of its header and trailer, and its XML is joined to any earlier partial
 * block. Complete non-final responses are passed on as status events. A static semaphore and a
 * static cancel flag are shared by all callers, so one exchange runs at a time and a cancel
 * affects the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Broadcasters;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Communications;

public static class Planet3CXmlClient
{
	private static readonly Logger _log = LogManager.GetCurrentClassLogger();
	/// <summary>
	/// Set by CancelInProgressRequestAsync and polled by the receive loop; it is reset once a new
	/// connection is made, which discards a cancel raised before that point.
	/// </summary>
	private static bool _cancelInProgressRequested;

	/// <summary>
	/// An initial count of one lets only one caller talk to the device at a time; later callers
	/// wait in WaitAsync until the finally block releases it.
	/// </summary>
	private static readonly SemaphoreSlim _semaphore = new(1);

	private const int ConnectTimeoutMilliseconds = 5000;
	/// <summary>
	/// 120000 ms is two minutes, measured from the start of the receive loop, not from connecting.
	/// </summary>
	private const int ResponseTimeoutMilliseconds = 120000;
	/// <summary>
	/// Left without a closing bracket so an opening tag that carries attributes still matches.
	/// </summary>
	private const string ResponseXmlOpen = "<Response";
	private const string ResponseXmlClose = "</Response>";
	private const string ResultXmlOpen = "<Result>";
	private const string ResultReasonXmlOpen = "<ResultReason>";
	private const string ErrorType = "Type=\"Error\"";

	public static async Task<Models.Planet3CXmlResponse> SendAndReceiveAsync<TRequest>(TRequest request, Planet3CXmlConfiguration configuration,
		LanguageResourceContainer languageResourceContainer, StatusEventBroadcaster? statusEventBroadcaster = null)
	{
		using var client = new TcpClient();

		try
		{
			await _semaphore.WaitAsync();

			_log.Info($"Connecting to TCP Client: {configuration.PedAddress}:{configuration.PedPort} with timeout {ConnectTimeoutMilliseconds}ms");
			// The token cancels the connect after 5 seconds; ConnectAsync then throws
			// OperationCanceledException, handled by the first catch below.
			var connectTimeoutMilliseconds = new CancellationTokenSource(TimeSpan.FromMilliseconds(ConnectTimeoutMilliseconds)).Token;
			await client.ConnectAsync(configuration.PedAddress, configuration.PedPort, connectTimeoutMilliseconds);

			var networkStream = client.GetStream();
			_cancelInProgressRequested = false;

			await SendWithHandshakeAsync(networkStream, request);
			return await ReceiveWithHandshakeAsync(networkStream, languageResourceContainer, statusEventBroadcaster);
		}
		catch (OperationCanceledException)
		{
			// The connect timeout arrives here as OperationCanceledException and is reported as
			// being unable to reach the device.
			client.Close();

			_log.Info("Timed out connecting to TCP Client.");

			return ResponseHelper.BuildErrorResponse(
				languageResourceContainer.GetLocalizedString("UnableToConnectToPaymentDevice"));
		}
		catch (SocketException socketException)
		{
			client.Close();

			_log.Error(socketException, "Socket exception from TCP Client.");

			return ResponseHelper.BuildErrorResponse(
				languageResourceContainer.GetLocalizedString("UnableToConnectToPaymentDevice"));
		}
		catch (Exception exception)
		{
			client.Close();

			_log.Error(exception.ToString());

			return ResponseHelper.BuildErrorResponse(exception.Message);
		}
		finally
		{
			_semaphore.Release();
		}
	}

	/// <summary>
	/// Only raises the shared flag and returns at once; the running receive loop sees it on its
	/// next condition check and ends with a CancelInProgressRequested error response.
	/// </summary>
	public static Task<CancelInProgressResponse> CancelInProgressRequestAsync()
	{
		_cancelInProgressRequested = true;

		return Task.FromResult(new CancelInProgressResponse());
	}

	/// <summary>
	/// Writes the bytes built by SocketMessageHelper.PrepareData in one write and does not wait for
	/// the device's ACK, which the read side skips through RemoveAckFromBuffer.
	/// </summary>
	private static async Task SendWithHandshakeAsync<T>(NetworkStream networkStream, T request)
	{
		var xmlString = await XmlSerializerHelper.SerializeRequestAsync(request);
		_log.Info("Sending request: " + XmlSanitizeHelper.SanitizeXmlStringForLogging(xmlString));

		var sendBuffer = SocketMessageHelper.PrepareData(xmlString);
		await networkStream.WriteAsync(sendBuffer);
	}

	/// <summary>
	/// Receives a XML response from Planet.  Responses are sent in blocks with a 1 byte (for 1-255)
	/// sequencer number, delimited by STX and ETX, and validated with a 2-byte CRC.  Each valid block is
	/// acknowledged with an ACK and its sequencer; a block failing the CRC check is answered with a NAK.
	/// </summary>
	private static async Task<Models.Planet3CXmlResponse> ReceiveWithHandshakeAsync(NetworkStream networkStream, LanguageResourceContainer languageResourceContainer, StatusEventBroadcaster? statusEventBroadcaster = null)
	{
		var responseString = string.Empty;

		try
		{
			var stopWatch = System.Diagnostics.Stopwatch.StartNew();
			// Reused for every read; 2048 bytes caps one ReadAsync, so longer blocks build up
			// across reads in message.
			var buffer = new Memory<byte>(new byte[2048]);
			var responseReceived = false;
			var errorReceived = false;
			var rejectedResponseCounter = 0;

			List<byte> message = new List<byte>();
			// Holds the XML of blocks that have not yet formed a complete response, so it can be
			// prefixed to the next block's payload.
			var pendingXml = string.Empty;

			// note: device does not need to be "told to send a response".
			do
			{
				// Reads only when bytes are waiting, so the loop keeps checking the timeout and
				// cancel flag instead of blocking in ReadAsync.
				if (networkStream.DataAvailable)
				{
					_log.Trace("Reading from network stream");
					var bytesRead = await networkStream.ReadAsync(buffer);
					RemoveAckFromBuffer(ref buffer, ref bytesRead); // strip any ACKS from the buffer

					if (bytesRead == 0) continue; // only ACKs was received - continue to read stream

					_log.Trace($"Adding {bytesRead} bytes to the message");
					message.AddRange(buffer.Slice(0, bytesRead).ToArray());

					if (!MessageEndsWithEtxAndCrc(message)) continue; // not complete, continue to read stream

					// A valid block is answered with ACK plus byte 4 of the block, the sequence
					// number echoed back.
					if (Crc16Helper.CheckCrc(message))
					{
                        // send ACK
                        await networkStream.WriteAsync(new []{ ByteConstants.ACK, message[4] });
                        _log.Info($"Request acknowledged, Sequence Number: {message[4]}");
                    }
					else
					{
						_log.Info("Response rejected due to CRC failure.  Sending NAK & clearing message.");
						
						await networkStream.WriteAsync(new []{ ByteConstants.NAK });

						message.Clear(); // clear out bad message
						rejectedResponseCounter++;
						// Good blocks do not reset the counter, so the third CRC failure in one
						// exchange (counter 3) ends the loop as an error.
						if (rejectedResponseCounter > 2)
						{
							_log.Info("Too many rejected responses - aborting");
							errorReceived = true;
                        }

						continue; // clear buffer and wait for new response
                    }

					// Drops the five header bytes and the three trailing bytes (ETX and two CRC
					// bytes); a 20-byte block keeps bytes 5 to 16, twelve ASCII characters of XML.
					var xml = pendingXml + Encoding.ASCII.GetString(message.Skip(5).Take(message.Count - 8).ToArray());

					// check for error
					if (xml.Contains(ErrorType, StringComparison.InvariantCultureIgnoreCase))
					{
						// The error type is tested first, so an error reply ends the loop even if
						// it would also pass the final-response test.
						_log.Info("Error received: " + XmlSanitizeHelper.SanitizeXmlStringForLogging(xml));
						errorReceived = true;
						message.Clear();
					}
					else if (IsFinalResponse(xml)) // got the final response
					{
						responseString = xml;
						responseReceived = true;
					}
					else if (IsCompleteResponse(xml)) // got a complete response but not the final response
					{
						_log.Info("Received (non-final): " + XmlSanitizeHelper.SanitizeXmlStringForLogging(xml));
						await SendStatusUpdateEventAsync(xml, statusEventBroadcaster);
						message.Clear();
						pendingXml = string.Empty;
					}
					else // only part of a response so far; keep it and wait for the next block
					{
						// xml already includes the old pendingXml, so it is replaced rather than
						// appended.
						pendingXml = xml;
						message.Clear();
					}
				}
			} while (stopWatch.ElapsedMilliseconds < ResponseTimeoutMilliseconds && !_cancelInProgressRequested && !responseReceived && !errorReceived);

			return BuildResponse(responseReceived, responseString, errorReceived, _cancelInProgressRequested, languageResourceContainer);
		}
		catch (Exception exception)
		{
			_log.Error<Exception>(exception);

			return ResponseHelper.BuildErrorResponse(exception.ToString());
		}
	}

	/// <summary>
	/// Picks the outcome in a fixed order: a final response beats an error, an error beats a
	/// cancel, and a timeout is assumed only when none of these three flags is set.
	/// </summary>
	private static Models.Planet3CXmlResponse BuildResponse(bool responseReceived, string? responseString, bool errorReceived, bool cancelInProgressRequested, LanguageResourceContainer languageResourceContainer)
	{
		if (responseReceived)
		{
			_log.Info("Received (final): " + XmlSanitizeHelper.SanitizeXmlStringForLogging(responseString));

			// A deserialisation failure here is caught by the caller's catch and becomes an error
			// response carrying the exception text.
			return XmlSerializerHelper.DeserializeResponse(responseString);
		}

		if (errorReceived)
		{
			_log.Info("Error received - aborting");

			return ResponseHelper.BuildErrorResponse(languageResourceContainer.GetLocalizedString("UnknownError"));
		}

		if (cancelInProgressRequested)
		{
			_log.Info("Cancel in-progress requested - aborting");

			return ResponseHelper.BuildErrorResponse(languageResourceContainer.GetLocalizedString("CancelInProgressRequested"));
		}

		_log.Info($"Timed out after {ResponseTimeoutMilliseconds} ms");

		return ResponseHelper.BuildErrorResponse(languageResourceContainer.GetLocalizedString("TimedOut"));
	}

	/// <summary>
	/// Case-insensitive test that an opening Response tag and a closing tag both occur somewhere;
	/// null gives false, and tag order is not checked.
	/// </summary>
	internal static bool IsCompleteResponse(string? xmlContent)
	{
		if (xmlContent is null)
		{
			return false;
		}

		var hasOpenTag = xmlContent.Contains(ResponseXmlOpen, StringComparison.InvariantCultureIgnoreCase);
		var hasCloseTag = xmlContent.Contains(ResponseXmlClose, StringComparison.InvariantCultureIgnoreCase);

		return hasOpenTag && hasCloseTag;
	}

	/// <summary>
	/// A complete response is final when it has a Result element plus either a ResultReason element
	/// or the text CheckStatus anywhere.
	/// </summary>
	internal static bool IsFinalResponse(string? xmlContent)
	{
		if (xmlContent is null)
		{
			return false;
		}

		if (!IsCompleteResponse(xmlContent))
		{
			return false;
		}

		return xmlContent.Contains(ResultXmlOpen, StringComparison.InvariantCultureIgnoreCase)
		       && (xmlContent.Contains(ResultReasonXmlOpen, StringComparison.InvariantCultureIgnoreCase)
		           || xmlContent.Contains("CheckStatus", StringComparison.InvariantCultureIgnoreCase));
	}

	/// <summary>
	/// When either of the first two bytes is ACK, the first two bytes are dropped by narrowing
	/// buffer and bytesRead through ref; for example, bytesRead 10 starting with ACK leaves 8 bytes
	/// starting at the old index 2.
	/// </summary>
	private static void RemoveAckFromBuffer(ref Memory<byte> buffer, ref int bytesRead)
	{
		// Fewer than two bytes cannot hold an ACK and its sequence byte, so nothing is removed.
		if (bytesRead < 2) return;
		if (buffer.Span[0] != ByteConstants.ACK && buffer.Span[1] != ByteConstants.ACK) return;

		buffer = buffer.Slice(2, buffer.Length - 2);
		bytesRead -= 2;
		_log.Trace($"Found an ACK, so removing it from the buffer. New buffer size: {bytesRead}");
	}

	private static bool MessageEndsWithEtxAndCrc(List<byte> message)
	{
		if (message.Count < 3)
		{
			return false;
		}

		// A block counts as finished when the third byte from the end is ETX, which leaves room
		// for the two CRC bytes; STX and the header are not checked here.
		return message[^3] == ByteConstants.ETX;
	}

	/// <summary>
	/// Status updates are best effort: a missing broadcaster or blank text skips them, and failures
	/// are logged, not thrown, so the receive loop carries on.
	/// </summary>
	private static async Task SendStatusUpdateEventAsync(string xmlContent, StatusEventBroadcaster? statusEventBroadcaster)
	{
	    if (statusEventBroadcaster is null || string.IsNullOrWhiteSpace(xmlContent))
	    {
	        return;
	    }

	    try
	    {
	        var response = XmlSerializerHelper.DeserializeResponse(xmlContent);
	        // A response with neither a status message nor a status code produces no event.
	        if (string.IsNullOrWhiteSpace(response.StatusMessage)
	            && string.IsNullOrWhiteSpace(response.StatusCode))
	        {
	            return;
	        }

	        await statusEventBroadcaster.BroadcastAsync(new StatusUpdateEvent
	        {
	            StatusCode = response.StatusCode,
	            StatusMessage = response.StatusMessage
	        });
	    }
	    catch (Exception exception)
	    {
	        _log.Error(exception, "Failed to write status update event.");
	    }
	}
}
