using System.Globalization;
using System.Text;
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Helpers.Hotels;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Providers.Maestro.Models;

namespace Norrotix.OnSitePayments.Providers.Maestro.Helpers
{
    /// <summary>
    /// Builds the message bodies that MaestroHotelProvider frames. Layout (ASCII; text fields are
    /// left-aligned and space-padded or cut by PadOrTrimString, numbers are right-aligned and zero-padded;
    /// [n] = width; acct = the room number as account number, zero-padded to Hotel:Maestro:AccountNumberLength;
    /// amounts are signed cents [10], e.g. "0000001250", "-000001250"):
    ///   room inquiry:  "RI" acct
    ///   room charge:   "RC" acct index[2] RoomChargePaymentMethodId[10] check number[20] line count[3]
    ///                  then per line: Category = transaction code[10], BinNumber = 1 sale | 2 service charge |
    ///                  3 gratuity | 4 tax [1], Amount. Lines add up to amount + tip (inclusive taxes are not sent);
    ///                  refunds and payment voids carry negative amounts.
    ///   check details: "CD" acct index[2] check number[20] Amount (negative for a refund) line count[3] lines[40 each]
    /// Checksum: 16-bit sum of the bytes from the header through ETX, as 4 upper-case hex digits.
    /// Replies are described in ResponseHelper, the reservation id at ParseReservationId.
    /// </summary>
    public static class RequestHelper
    {
        public const int IndexLength = 2;
        public const int NameLength = 20;
        public const int PaymentMethodIdLength = 10;
        private const int CategoryLength = 10;
        private const int CheckNumberLength = 20;
        private const int ReceiptLineLength = 40;
        private const char ReservationIdSeparator = '|';

        public static string BuildRoomInquiryMessage(ListReservationsRequest request, MaestroHotelConfiguration config, out string accountId)
        {
            accountId = (request.RoomNumber ?? string.Empty).PadLeft(config.AccountNumberLength, '0');
            return "RI" + accountId;
        }

        /// <summary>
        /// A reservation is read with the same room inquiry as a list; the reply is searched for the identifier.
        /// </summary>
        public static string BuildReservationMessage(GetReservationRequest request, MaestroHotelConfiguration config, out ReservationIdentifier reservationIdentifier)
        {
            reservationIdentifier = ParseReservationId(request.ReservationId);
            return "RI" + reservationIdentifier.AccountId;
        }

        public static string BuildChargeMessage(RoomChargePaymentRequest request, HotelDefinition hotel, MaestroHotelConfiguration config) =>
            BuildChargeMessage(request.ReservationId, request.Amount, request.TipAmount, request.Transaction, hotel, config, isRefund: false);

        public static string BuildChargeMessage(RoomChargeRefundRequest request, HotelDefinition hotel, MaestroHotelConfiguration config) =>
            BuildChargeMessage(request.ReservationId, request.Amount, request.TipAmount, request.Transaction, hotel, config, isRefund: true);

        // A payment void takes the payment back, so it posts like a refund; a refund void posts like a payment.
        public static string BuildChargeMessage(RoomChargePaymentVoidRequest request, HotelDefinition hotel, MaestroHotelConfiguration config) =>
            BuildChargeMessage(request.ReservationId, request.Amount, request.TipAmount, request.Transaction, hotel, config, isRefund: true);

        public static string BuildChargeMessage(RoomChargeRefundVoidRequest request, HotelDefinition hotel, MaestroHotelConfiguration config) =>
            BuildChargeMessage(request.ReservationId, request.Amount, request.TipAmount, request.Transaction, hotel, config, isRefund: false);

        /// <summary>
        /// Throws ArgumentException when the reservation id or the transaction details are missing or malformed.
        /// </summary>
        public static string BuildCheckDetailsMessage(string reservationId, DecimalValue amount, HotelTransaction transaction, List<string> receiptLines, bool isRefund)
        {
            if (transaction?.TransactionDetails == null)
            {
                throw new ArgumentException("The transaction has no details.", nameof(transaction));
            }

            var identifier = ParseReservationId(reservationId);
            var total = (decimal?)amount ?? 0m;

            var message = new StringBuilder("CD")
                .Append(identifier.AccountId)
                .Append(identifier.AccountIndex.ToString("D2", CultureInfo.InvariantCulture))
                .Append(PadOrTrimString(transaction.TransactionDetails.GetCheckNumber(), CheckNumberLength))
                .Append(FormatAmount(isRefund ? -Math.Abs(total) : total))
                .Append(receiptLines.Count.ToString("D3", CultureInfo.InvariantCulture));
            receiptLines.ForEach(line => message.Append(PadOrTrimString(line, ReceiptLineLength)));

            return message.ToString();
        }

        /// <summary>
        /// Left-aligns the value in a field of exactly the given width: shorter values are padded with
        /// spaces on the right, longer ones are cut; null counts as empty.
        /// </summary>
        public static string PadOrTrimString(string? value, int length)
        {
            value ??= string.Empty;
            return value.Length > length ? value.Substring(0, length) : value.PadRight(length);
        }

        /// <summary>
        /// Sum of the bytes in the range, modulo 65536, as 4 upper-case hex digits.
        /// </summary>
        public static string CalculateMaestroChecksum(byte[] bytes, int offset, int count)
        {
            var sum = 0;
            for (var i = offset; i < offset + count; i++)
            {
                sum += bytes[i];
            }

            return (sum & 0xFFFF).ToString("X4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reservation ids read "acct|index|last name|first name", names trimmed, e.g. "000101|1|SMITH|JOHN".
        /// </summary>
        internal static ReservationIdentifier ParseReservationId(string reservationId)
        {
            var parts = (reservationId ?? string.Empty).Split(ReservationIdSeparator);
            if (parts.Length != 4 || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out var index))
            {
                throw new ArgumentException($"Invalid Maestro reservation id: {reservationId}", nameof(reservationId));
            }

            return new ReservationIdentifier(parts[0], index, PadOrTrimString(parts[2], NameLength), PadOrTrimString(parts[3], NameLength));
        }

        internal static string FormatReservationId(string accountId, int accountIndex, string lastName, string firstName) =>
            string.Join(ReservationIdSeparator, accountId, accountIndex.ToString(CultureInfo.InvariantCulture), lastName.Trim(), firstName.Trim());

        internal static string FormatAmount(decimal amount) =>
            ((long)decimal.Round(amount * 100, MidpointRounding.AwayFromZero)).ToString("0000000000;-000000000", CultureInfo.InvariantCulture);

        private static string BuildChargeMessage(string reservationId, DecimalValue amount, DecimalValue tipAmount, HotelTransaction transaction,
            HotelDefinition hotel, MaestroHotelConfiguration config, bool isRefund)
        {
            var identifier = ParseReservationId(reservationId);

            // Lines are kept apart by charge type so each can go to its own bin. Inclusive tax lines are
            // already part of the sale amounts, so they are left out.
            var charges = RoomChargeTransactionHelper.GetRoomChargeLineItems(amount, tipAmount, transaction, hotel, decimalPlaces: 2, isRefund, consolidateLineByTransactionCode: false)
                .Where(line => !line.IgnoreForDiscrepancyCalculation)
                .Select(line => new Charge(PadOrTrimString(line.TransactionCode, CategoryLength), ((int)line.ChargeType).ToString(CultureInfo.InvariantCulture), FormatAmount(line.Amount)))
                .ToList();

            var message = new StringBuilder("RC")
                .Append(identifier.AccountId)
                .Append(identifier.AccountIndex.ToString("D2", CultureInfo.InvariantCulture))
                .Append(PadOrTrimString(config.RoomChargePaymentMethodId, PaymentMethodIdLength))
                .Append(PadOrTrimString(transaction.TransactionDetails.GetCheckNumber(), CheckNumberLength))
                .Append(charges.Count.ToString("D3", CultureInfo.InvariantCulture));
            charges.ForEach(charge => message.Append(charge.Category).Append(charge.BinNumber).Append(charge.Amount));

            return message.ToString();
        }
    }
}
