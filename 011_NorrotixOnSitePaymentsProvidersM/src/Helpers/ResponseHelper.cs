using System.Globalization;
using System.Text;
using Google.Protobuf;
using Grpc.Core;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Providers.Maestro.Models;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Maestro.Helpers
{
    /// <summary>
    /// Reads Maestro replies. A reply is framed like a request (SOH, 18-character header, STX, body, ETX,
    /// 4-character checksum, EOT; see RequestHelper); a frame that breaks this or whose checksum does not
    /// match throws InvalidDataException. Every body starts with a status [1]: A accepted, D declined,
    /// N account not found. After an "A":
    ///   room inquiry:  one record per guest on the account: index[2] last name[20] first name[20]
    ///                  credit limit (signed cents)[10] charge flag[1] (Y can charge, N cannot)
    ///   room charge:   the posting reference (rest of the body)
    ///   check details: nothing
    /// </summary>
    public static class ResponseHelper
    {
        private const int HeaderLength = 18;
        private const int RecordLength = RequestHelper.IndexLength + 2 * RequestHelper.NameLength + 11;
        private const string Accepted = "A";
        private const string NotFound = "N";

        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lists the guests on the account whose names start with the requested ones, ignoring case (a
        /// missing name matches all); anything but an accepted reply gives an empty list.
        /// </summary>
        public static ListReservationsResponse BuildListReservationsResponse(ListReservationsRequest request, HotelDefinition hotel, string response, string accountId)
        {
            var body = GetBody(response);
            var listResponse = new ListReservationsResponse();
            if (body.StartsWith(Accepted))
            {
                listResponse.Results.AddRange(ParseReservations(body, hotel, accountId)
                    .Select(record => record.Reservation)
                    .Where(reservation => reservation.LastName.StartsWith(request.LastName ?? string.Empty, StringComparison.OrdinalIgnoreCase)
                        && reservation.FirstName.StartsWith(request.FirstName ?? string.Empty, StringComparison.OrdinalIgnoreCase)));
            }

            return listResponse;
        }

        /// <summary>
        /// Throws NotFound unless the reply lists a guest with the same index and names.
        /// </summary>
        public static Reservation GetReservationFromResponse(HotelDefinition hotel, string response, ReservationIdentifier reservationIdentifier)
        {
            var body = GetBody(response);
            var match = body.StartsWith(Accepted)
                ? ParseReservations(body, hotel, reservationIdentifier.AccountId).FirstOrDefault(record => record.Identifier == reservationIdentifier).Reservation
                : null;

            return match ?? throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(
                RequestHelper.FormatReservationId(reservationIdentifier.AccountId, reservationIdentifier.AccountIndex, reservationIdentifier.LastName, reservationIdentifier.FirstName), hotel.Name));
        }

        public static RoomChargePaymentResponse GetRoomChargePaymentResponse(RoomChargePaymentRequest request, string response)
        {
            var (result, reference) = GetChargeResult(request, response);
            return new RoomChargePaymentResponse { Result = result, Reference = reference };
        }

        public static RoomChargeRefundResponse GetRoomChargeRefundResponse(RoomChargeRefundRequest request, string response)
        {
            var (result, reference) = GetChargeResult(request, response);
            return new RoomChargeRefundResponse { Result = result, Reference = reference };
        }

        /// <summary>
        /// Serves both payment and refund voids.
        /// </summary>
        public static RoomChargeVoidResponse GetRoomChargePaymentVoidResponse(IMessage request, string response)
        {
            var (result, reference) = GetChargeResult(request, response);
            return new RoomChargeVoidResponse { Result = result, Reference = reference };
        }

        public static bool IsFullResponseDeclined(string response) => !GetBody(response).StartsWith(Accepted);

        /// <summary>
        /// Checks the frame and its checksum and returns the text between STX and ETX.
        /// </summary>
        public static string GetBody(string response)
        {
            var etx = response.LastIndexOf('\u0003');
            if (etx < HeaderLength + 2 || response.Length != etx + 6 || response[0] != '\u0001' || response[HeaderLength + 1] != '\u0002' || response[^1] != '\u0004')
            {
                throw new InvalidDataException($"Malformed Maestro response: {response}");
            }

            var checkedBytes = Encoding.ASCII.GetBytes(response.Substring(1, etx));
            if (RequestHelper.CalculateMaestroChecksum(checkedBytes, 0, checkedBytes.Length) != response.Substring(etx + 1, 4))
            {
                throw new InvalidDataException($"Maestro response checksum does not match: {response}");
            }

            return response.Substring(HeaderLength + 2, etx - HeaderLength - 2);
        }

        /// <summary>
        /// A not-found account throws NotFound; a decline carries an empty reference.
        /// </summary>
        private static (RoomChargeResponseCodes Result, string Reference) GetChargeResult(IMessage request, string response)
        {
            var body = GetBody(response);
            if (body.StartsWith(NotFound))
            {
                throw GrpcResponse.RpcException(StatusCode.NotFound, "Maestro account not found.");
            }

            if (body.StartsWith(Accepted))
            {
                return (RoomChargeResponseCodes.Approved, body.Substring(1).Trim());
            }

            _log.Warn($"Maestro declined room charge {request}. Response: {body}");
            return (RoomChargeResponseCodes.Declined, string.Empty);
        }

        private static IEnumerable<(ReservationIdentifier Identifier, Reservation Reservation)> ParseReservations(string body, HotelDefinition hotel, string accountId)
        {
            for (var i = 1; i + RecordLength <= body.Length; i += RecordLength)
            {
                var index = int.Parse(body.Substring(i, RequestHelper.IndexLength), CultureInfo.InvariantCulture);
                var lastName = body.Substring(i + 2, RequestHelper.NameLength);
                var firstName = body.Substring(i + 22, RequestHelper.NameLength);

                yield return (new ReservationIdentifier(accountId, index, lastName, firstName), new Reservation
                {
                    FirstName = firstName.Trim(),
                    LastName = lastName.Trim(),
                    RoomNumber = accountId.TrimStart('0'),
                    HotelName = hotel.Name,
                    CreditLimit = long.Parse(body.Substring(i + 42, 10), CultureInfo.InvariantCulture) / 100m,
                    ReservationId = RequestHelper.FormatReservationId(accountId, index, lastName, firstName),
                    ChargeStatus = body[i + 52] == 'Y' ? ChargeStatus.CanCharge : ChargeStatus.CannotCharge
                });
            }
        }
    }
}
