/*
 * Builds the billing charges posted to a reservation for a hotel transaction. The line items are
 * split from the charge and tip amounts by the room charge helper at two decimal places. Each
 * becomes one charge of quantity 1 in the transaction's currency. Each charge carries the check
 * number and a reference built from the check, code and amount.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Helpers;

public static class RequestHelper
{
  public static List<BillingCharge> GetBillingCharges(
    DecimalValue chargeAmount,
    DecimalValue tipAmount,
    HotelTransaction transaction,
    HotelDefinition hotel,
    bool isRefund = false)
  {
    var currencyId = transaction.TransactionDetails.Currency;
    var checkNumber = transaction.TransactionDetails.GetCheckNumber();

    // Each returned line item yields exactly one billing charge, in the same order.
    var roomChargeLineItems = RoomChargeTransactionHelper.GetRoomChargeLineItems(
      chargeAmount,
      tipAmount,
      transaction,
      hotel,
      decimalPlaces: 2,
      isRefund,
      true);

    var billingCharges = roomChargeLineItems
        .Select(roomChargeLineItem =>
      {
        var price = GetBillingChargePrice(roomChargeLineItem.Amount, currencyId);
        // A null transaction code becomes empty in both the reference and the charge, giving a
        // reference such as "norrotixOPS:1234::12.500".
        var reference = GetPostingReference(transaction, roomChargeLineItem.Amount, roomChargeLineItem.TransactionCode ?? string.Empty);

        return new BillingCharge(
          roomChargeLineItem.TransactionCode ?? string.Empty,
          price,
          PostingQuantity: 1,
          reference,
          string.Empty,
          checkNumber);
      })
      .ToList();

    return billingCharges;
  }

  private static Price GetBillingChargePrice(decimal amount, string currencyId) =>
    new(amount, currencyId);

  private static string GetPostingReference(HotelTransaction transaction, decimal amount, string transactionCode)
  {
    var checkNumber = transaction.TransactionDetails.GetCheckNumber();

    // Invariant culture and F3 keep the reference stable across locales, e.g. check 1234, code
    // 9001, amount 12.5 gives "norrotixOPS:1234:9001:12.500".
    var reference = FormattableString.Invariant($"norrotixOPS:{checkNumber}:{transactionCode}:{amount:F3}");

    return reference;
  }
}
