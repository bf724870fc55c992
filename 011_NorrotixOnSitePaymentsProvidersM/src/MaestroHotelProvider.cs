/*
 * Connects the hotel-payment interface to a Maestro system over a raw TCP socket. Each public
 * operation builds a text body with RequestHelper and hands it to SendAndReceiveAsync. That method
 * wraps the body in a framed message from BuildMaestroMessage, opens a fresh connection, writes
 * the frame and reads until the end-of-transmission byte. The reply text then goes to a
 * ResponseHelper parser. The only shared state is the configuration captured at construction,
 * which supplies the address and port for every call. Failures are logged and turned into gRPC
 * errors: NotFound stays NotFound with a reservation message, and most other failures become
 * Unavailable.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Properties;
using Norrotix.OnSitePayments.Providers.Maestro.Helpers;
using Grpc.Core;
using Microsoft.Extensions.Options;
using NLog;
using System.IO;
using System.Linq;

namespace Norrotix.OnSitePayments.Providers.Maestro
{
    public class MaestroHotelProvider : IHotelProvider
    {
        /// <summary>
        /// Captured once from the options in the constructor. It supplies the IP address and port
        /// used by SendAndReceiveAsync and is passed to most RequestHelper builders.
        /// </summary>
        private readonly MaestroHotelConfiguration _providerConfig;

        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public MaestroHotelProvider(IOptions<MaestroHotelConfiguration> configOptions)
        {
            _providerConfig = configOptions.Value;
        }

        #region Integration Methods
        /// <summary>
        /// This method has no NotFound filter, so any failure here is reported as Unavailable,
        /// including a NotFound RpcException raised by the helpers. The account id that the builder
        /// produces as an out value is handed to the response builder together with the raw reply.
        /// </summary>
        public async Task<ListReservationsResponse> ListReservationsAsync(ListReservationsRequest request, HotelDefinition hotel)
        {
            try
            {
                var roomInquiryMessage = RequestHelper.BuildRoomInquiryMessage(request, _providerConfig, out var accountId);
                var roomInquiryResponse = await SendAndReceiveAsync(roomInquiryMessage);
                return ResponseHelper.BuildListReservationsResponse(request, hotel, roomInquiryResponse, accountId);
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to list reservations.");
                // The provider name and the underlying exception message both go into the
                // Unavailable error, so callers see the cause text rather than only a status code.
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        public async Task<GetReservationResponse> GetReservationAsync(GetReservationRequest request, HotelDefinition hotel)
        {
            try
            {
                // The reservation identifier decoded while building the message is later passed,
                // with the reply, to GetReservationFromResponse.
                var roomInquiryMessage = RequestHelper.BuildReservationMessage(request, _providerConfig, out var reservationIdentifier);
                var roomInquiryResponse = await SendAndReceiveAsync(roomInquiryMessage);
                var reservation = ResponseHelper.GetReservationFromResponse(hotel, roomInquiryResponse, reservationIdentifier);

                return new GetReservationResponse
                {
                    Reservation = reservation
                };
            }
            catch (RpcException e) when (e.StatusCode == StatusCode.NotFound)
            {
                // A NotFound raised by the builder or parser is rethrown with a message naming the
                // requested reservation and hotel, instead of falling to the Unavailable branch.
                // RpcExceptions with any other status fail the filter and fall through to the
                // general catch below.
                throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to get reservation.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        /// <summary>
        /// Payment, refund and both void operations share one shape: a charge message from
        /// BuildChargeMessage, one round trip, then an operation-specific parser. Their NotFound
        /// and Unavailable handling is identical.
        /// </summary>
        public async Task<RoomChargePaymentResponse> RoomChargePaymentAsync(RoomChargePaymentRequest request, HotelDefinition hotel)
        {
            try
            {
                var roomChargeMessage = RequestHelper.BuildChargeMessage(request, hotel, _providerConfig);
                var roomChargeResponse = await SendAndReceiveAsync(roomChargeMessage);
                return ResponseHelper.GetRoomChargePaymentResponse(request, roomChargeResponse);
            }
            catch (RpcException e) when (e.StatusCode == StatusCode.NotFound)
            {
                throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to perform room charge payment.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        public async Task<RoomChargeRefundResponse> RoomChargeRefundAsync(RoomChargeRefundRequest request, HotelDefinition hotel)
        {
            try
            {
                var roomChargeMessage = RequestHelper.BuildChargeMessage(request, hotel, _providerConfig);
                var roomChargeResponse = await SendAndReceiveAsync(roomChargeMessage);
                return ResponseHelper.GetRoomChargeRefundResponse(request, roomChargeResponse);
            }
            catch (RpcException e) when (e.StatusCode == StatusCode.NotFound)
            {
                throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to perform room charge refund.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        public async Task<RoomChargeVoidResponse> RoomChargePaymentVoidAsync(RoomChargePaymentVoidRequest request, HotelDefinition hotel)
        {
            try
            {
                var roomChargeMessage = RequestHelper.BuildChargeMessage(request, hotel, _providerConfig);
                var roomChargeResponse = await SendAndReceiveAsync(roomChargeMessage);
                return ResponseHelper.GetRoomChargePaymentVoidResponse(request, roomChargeResponse);
            }
            catch (RpcException e) when (e.StatusCode == StatusCode.NotFound)
            {
                throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to perform room charge void.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        public async Task<RoomChargeVoidResponse> RoomChargeRefundVoidAsync(RoomChargeRefundVoidRequest request, HotelDefinition hotel)
        {
            try
            {
                var roomChargeMessage = RequestHelper.BuildChargeMessage(request, hotel, _providerConfig);
                var roomChargeResponse = await SendAndReceiveAsync(roomChargeMessage);
                return ResponseHelper.GetRoomChargePaymentVoidResponse(request, roomChargeResponse);
            }
            catch (RpcException e) when (e.StatusCode == StatusCode.NotFound)
            {
                throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to perform room charge void.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }
        }

        /// <summary>
        /// Send the Transaction Details with BCS to Maestro
        /// </summary>
        /// <returns>Always returns an empty response since there are no fields defined in the return</returns>
        public async Task<SendTransactionDetailsResponse> SendTransactionDetailsAsync(SendTransactionDetailsRequest request, HotelDefinition hotel)
        {
            // Unlike the other operations, a declined reply and an ArgumentException from message
            // building are only logged, and an empty response is still returned. Only other
            // failures, such as socket errors or timeouts, reach the caller, and they arrive as
            // Unavailable.
            try
            {
                // ReceiptLines is materialised into a list because the builder takes a List.
                // IsRefund is passed through, so the same builder serves both payments and
                // refunds.
                var message = RequestHelper.BuildCheckDetailsMessage(request.ReservationId, request.Amount, request.Transaction, request.ReceiptLines.ToList(), request.IsRefund);
                var response = await SendAndReceiveAsync(message);
                
                if (ResponseHelper.IsFullResponseDeclined(response))
                {
                    _log.Error($"Maestro declined completed transaction receipt {request.ReservationId}. Response: {response}");
                }
            }
            catch (ArgumentException e)
            {
                // Log but do not rethrow exceptions - even if it fails, the calling system should not know
                _log.Error(e, $"Invalid transaction, cannot send to Maestro: {request.ReservationId}");
            }
            catch (Exception e)
            {
                _log.Error(e, $"Failed to send transaction to Maestro for reservation ID {request.ReservationId}.");
                throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider(nameof(ProviderEnum.Maestro), e.Message));
            }

            // Reached after success, after a declined reply, or after a swallowed
            // ArgumentException.
            return new SendTransactionDetailsResponse();
        }
        #endregion

        #region Private Methods
        // Maximum time in milliseconds the code will wait to connect to Maestro.
        private const int ConnectTimeoutMilliseconds = 5_000;

        // Maximum time in milliseconds the code will wait to send Maestro a message.
        private const int WriteTimeoutMilliseconds = 5_000;

        // Maximum time in milliseconds the code will wait for a response after sending a message.
        private const int ReadTimeoutMilliseconds = 10_000;

        /// <summary>
        /// Use this method to send and receive messages from Maestro.
        /// </summary>
        /// <param name="messageBody">The intended text-based message to send Maestro</param>
        /// <returns>The message in text form that Maestro replies with</returns>
        private async Task<string> SendAndReceiveAsync(string messageBody)
        {
            try
            {
                var ip = _providerConfig.IpAddress;
                var port = _providerConfig.Port;

                // A new connection is opened for each message and disposed when the method
                // returns, so no socket state carries over between calls.
                using var client = new TcpClient();
                // Each phase gets its own token source, so connect, write and read are timed
                // separately at 5, 5 and 10 seconds. A timer starts when its source is created.
                using var connectCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(ConnectTimeoutMilliseconds));

                _log.Info($"Connecting to {ip}:{port}");
                await client.ConnectAsync(ip, port, connectCancellationTokenSource.Token);

                NetworkStream stream = client.GetStream();
                // The frame always carries the default empty header id, because this method is the
                // only caller of BuildMaestroMessage.
                var bytesToSend = BuildMaestroMessage(messageBody);
                // The frame holds only ASCII bytes, so decoding it as UTF-8 for the log reproduces
                // the sent text.
                _log.Info($"Sending message: {Encoding.UTF8.GetString(bytesToSend, 0, bytesToSend.Length)}");

                using var writeCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(WriteTimeoutMilliseconds));
                await stream.WriteAsync(bytesToSend, writeCancellationTokenSource.Token);

                // One token covers the whole read loop, so the 10-second limit is the total for
                // all chunks, not a limit per read.
                using var readCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(ReadTimeoutMilliseconds));
                var buffer = new byte[1024]; // Chunk size; longer replies are read over several reads
                _log.Info("Reading response.");
                // Reads continue until the end-of-transmission byte arrives or the connection
                // closes, so replies that are longer or split into segments are read whole.
                // Zero bytes gives an empty string.
                using var responseBytes = new MemoryStream();
                int bytesRead;
                do
                {
                    // A read that runs past the deadline throws OperationCanceledException, which
                    // the first catch below handles.
                    bytesRead = await stream.ReadAsync(buffer, readCancellationTokenSource.Token);
                    // Only the chunk just read is searched for 0x04. A zero-byte read means the
                    // peer closed the connection; it also ends the loop and keeps whatever had
                    // already arrived.
                    responseBytes.Write(buffer, 0, bytesRead);
                }
                while (bytesRead > 0 && Array.IndexOf(buffer, (byte)0x04, 0, bytesRead) < 0);
                // The whole accumulated reply is decoded as UTF-8, including the 0x04 and any
                // bytes after it in the last chunk; no framing is stripped here.
                var responseText = Encoding.UTF8.GetString(responseBytes.ToArray());

                _log.Info($"Server response: {responseText}");

                return responseText;
            }
            catch (OperationCanceledException)
            {
                // Covers all three timeouts. The rethrown exception reaches the public methods'
                // general catch, where it becomes Unavailable.
                _log.Warn("Timed out communicating with Maestro.");
                throw; // If we get any of these timeouts, it is okay to bubble those up the chain, we are used to making note of those
            }
            catch (Exception e)
            {
                _log.Error(e, "Failed to send/receive Maestro message.");
                // The error is logged here and again by the calling public method before that
                // method converts it.
                throw;
            }
        }

        /// <summary>
        /// Use this method to add ONLY THE NECESSARY VALUES to send a message to Maestro.
        /// </summary>
        /// <param name="messageBody">The text-based Maestro message body, which all follows the same basic format</param>
        /// <returns>A collection of bytes to send to Maestro</returns>
        private static byte[] BuildMaestroMessage(string messageBody, string headerId = "")
        {
            // The header id, empty for every current call, goes through PadOrTrimString with width
            // 18. The number of header bytes written below is taken from the helper's result.
            var paddedHeaderId = RequestHelper.PadOrTrimString(headerId, 18);

            using (var stream = new MemoryStream())
            {
                // Required start-of-heading byte
                stream.WriteByte(0x01);

                // The HeaderID is encoded in ASCII
                var maestroHeader = Encoding.ASCII.GetBytes(paddedHeaderId);
                // Writing paddedHeaderId.Length bytes relies on ASCII giving one byte per
                // character. Characters outside ASCII become '?' rather than extra bytes, so the
                // count still matches.
                stream.Write(maestroHeader, 0, paddedHeaderId.Length);

                // Start of message text block
                stream.WriteByte(0x02);

                var maestroBytes = Encoding.ASCII.GetBytes(messageBody);
                // The body relies on the same one-byte-per-character rule, so a body with
                // non-ASCII characters keeps its length but those characters arrive as '?'.
                stream.Write(maestroBytes, 0, messageBody.Length);

                // End of message text block
                stream.WriteByte(0x03);

                // Check-sum calculation over everything after the start-of-heading byte, up to and including the end-of-text byte
                var bytesToRead = stream.ToArray();
                // Example: a 3-character body with an 18-character header gives 0x01 followed by
                // 23 bytes (18 header, 0x02, 3 body, 0x03). The checksum is computed over those 23
                // bytes, starting at index 1.
                var messageChecksum = RequestHelper.CalculateMaestroChecksum(bytesToRead, 1, bytesToRead.Length - 1); // Calculate without start-of-heading byte
                var maestroChecksum = Encoding.ASCII.GetBytes(messageChecksum);
                // Exactly four bytes are written, so the checksum string must have at least four
                // characters or Write throws. Any characters beyond four are dropped.
                stream.Write(maestroChecksum, 0, 4);

                // Required end-of-transmission byte
                stream.WriteByte(0x04);

                // With the example above the frame is 29 bytes: 1 + 18 + 1 + 3 + 1 + 4 + 1.
                return stream.ToArray();
            }
        }
        #endregion
    }
}
