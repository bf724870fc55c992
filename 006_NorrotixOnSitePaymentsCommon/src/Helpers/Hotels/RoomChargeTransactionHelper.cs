/*
 * Splits one room-charge payment into posting lines, one per transaction code. The transaction's
 * sale items, modifiers, service charges and taxes are scaled by the share the charge forms of the
 * transaction total. Each is then bucketed under its transaction code, or under the hotel's
 * default code for that category when it has none. The tip is added unscaled, and each bucket is
 * rounded into a line item. Refund entries are negated on the way in, and a final pass moves any
 * rounding difference between the requested amount plus tip and the line total onto the first
 * line.
 */
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Models.Hotels;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Hotel;
using NLog;

namespace Norrotix.OnSitePayments.Common.Helpers.Hotels
{
  /// <summary>
  /// Each helper below fills a dictionary keyed by transaction code. The value pairs the
  /// apportioned amount with a quantity, which is the count of source entries behind that amount.
  /// </summary>
  public static class RoomChargeTransactionHelper
  {
    /// <summary>
    /// Used only by HandleDiscrepancy, to record when rounding left a gap.
    /// </summary>
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    #region Public

    /// <summary>
    /// The steps run in a fixed order: build the item groups, compute the ratio, apportion each
    /// category, build the rounded lines, then reconcile. Reconciliation must come last because it
    /// compares the requested amount against the already-rounded line amounts. decimalPlaces sets
    /// that rounding, and consolidateLineByTransactionCode chooses between one line per code and
    /// one line per code and category.
    /// </summary>
    public static List<RoomChargeLineItem> GetRoomChargeLineItems(DecimalValue chargeAmount, DecimalValue tipAmount, HotelTransaction transaction, 
      Contracts.Configuration.HotelDefinition hotel, int decimalPlaces, bool isRefund = false, bool consolidateLineByTransactionCode = true)
    {
      // The negated tip feeds both the tip bucket and HandleDiscrepancy, so the tip line and the
      // expected total carry the same sign.
      tipAmount = isRefund ? tipAmount * -1 : tipAmount;

      IEnumerable<TransactionCodeGroupingDetail> transactionCodeGroupingsForItems = 
        GetTransactionCodeGroupingsForItems(transaction: transaction, 
                                            hotelDefaultTransactionCode: hotel.GetProductSalesTransactionCode());
      
      // A missing TransactionTotals or TotalAmount becomes 0, which makes the ratio 1, so every
      // amount is passed through at full value.
      var proRatedPercentage = GetProRatedPercentageForPaymentAmount(chargeAmount, transaction.TransactionTotals?.TotalAmount ?? 0.0M, isRefund);
      ApportionPerTransactionCodeForSaleItems(chargeAmount, 
                                              transactionCodeGroupingsForItems,
                                              proRatedPercentage, 
                                              out var saleAmountsPerTransactionCode);
      ApportionPerTransactionCodeForServiceCharges(chargeAmount, 
                                                   hotelDefaultTransactionCode: hotel.GetServiceChargesTransactionCode(),
                                                   transactionLevelServiceCharges: transaction.TransactionServiceCharges.ToList(),
                                                   proRatedPercentage, 
                                                   out var serviceChargeAmountsPerTransactionCode);

      // Inclusive and exclusive taxes come back in separate dictionaries because inclusive taxes
      // are kept out of consolidation and out of the discrepancy total.
      ApportionPerTransactionCodeForInclusiveAndExclusiveTaxes(chargeAmount, 
                                                               hotelDefaultTransactionCode: hotel.GetTaxesTransactionCode(),
                                                               transaction.TransactionTaxes.ToList(),
                                                               proRatedPercentage,
                                                               out var inclusiveTaxAmountsPerTransactionCode, 
                                                               out var exclusiveTaxAmountsPerTransactionCode);
      // The tip is not multiplied by proRatedPercentage; the whole tip lands on a single code.
      ApportionPerTransactionCodeForTip(hotelDefaultTipsTransactionCode: hotel.GetTipsTransactionCode(),
                                        configuredTipTransactionCode: transaction.TipTransactionCode,
                                        tipAmount,
                                        out var tipAmountsPerTransactionCode);

      var roomChargeLineItems = GetRoomChargeLineItemsForAllAmounts(saleAmountsPerTransactionCode,
                                                                    serviceChargeAmountsPerTransactionCode,
                                                                    tipAmountsPerTransactionCode,
                                                                    inclusiveTaxAmountsPerTransactionCode,
                                                                    exclusiveTaxAmountsPerTransactionCode,
                                                                    consolidateLineByTransactionCode,
                                                                    decimalPlaces);

      // Mutates roomChargeLineItems in place rather than returning a new list.
      HandleDiscrepancy(chargeAmount, tipAmount, roomChargeLineItems, isRefund);

      return roomChargeLineItems;
    }

    #endregion

    #region Private

    /// <summary>
    /// Returns the ratio charge / grand. For example, 50 / 200 gives 0.25, so an 80 item
    /// contributes 20. On a refund the charge is negated first, so the same inputs give -0.25.
    /// </summary>
    private static decimal GetProRatedPercentageForPaymentAmount(DecimalValue chargeAmount, DecimalValue grandAmount, bool isRefund)
    {
      //If there is no sale amount or grand amount, we want everything to be whole.
      if (chargeAmount == 0 || grandAmount == 0)
      {
        // The apportion methods already return empty dictionaries when the charge is zero, so in
        // practice this branch matters when the grand total is zero: the amounts are then taken
        // whole.
        return 1;
      }

      if (isRefund)
      {
        chargeAmount = -1 * chargeAmount;
      }

      return chargeAmount / grandAmount;
    }

    /// <summary>
    /// Groups item and modifier amounts by transaction code, substituting the hotel's product-sales
    /// code for blank codes. Refund entries are negated. The returned sequence is deferred and is
    /// evaluated when ApportionPerTransactionCodeForSaleItems iterates it.
    /// </summary>
    private static IEnumerable<TransactionCodeGroupingDetail> GetTransactionCodeGroupingsForItems(HotelTransaction transaction, string hotelDefaultTransactionCode)
    {
      var nonRefundItems = 
        transaction.TransactionItems
                     .Where(x => !x.IsRefund)
                     .ToList();

      var itemGroupsByTransactionCode = 
        nonRefundItems
          .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode  : x.TransactionCode)
          .Select(g => new TransactionCodeGroupingDetail(TransactionCode: g.Key, Amounts: g.Select(x => (decimal)x.TotalAmount).ToList()))
          .ToList();

      // Modifiers are flattened out of their items and grouped by their own code, so a modifier
      // with a blank code falls to the hotel default even when its parent item has a code.
      var modifierGroupsByTransactionCode =
        nonRefundItems
         .SelectMany(x => x.Modifiers)
         .ToList()
         .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode)
         .Select(g => new TransactionCodeGroupingDetail(TransactionCode: g.Key, Amounts: g.Select(x => (decimal)x.TotalAmount).ToList()))
         .ToList();

      var refundItems = 
        transaction.TransactionItems
                     .Where(x => x.IsRefund)
                     .ToList();

      // Refund items and their modifiers are stored negated so they subtract from the same code's
      // sales once merged.
      var refundItemGroupsByTransactionCode =
        refundItems
          .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode)
          .Select(g => new TransactionCodeGroupingDetail(TransactionCode: g.Key, 
                                                         Amounts: g.Select(x => (decimal)x.TotalAmount * -1).ToList()))
          .ToList();

      var refundModifierGroupsByTransactionCode =
        refundItems
         .SelectMany(x => x.Modifiers)
         .ToList()
         .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode)
         .Select(g => new TransactionCodeGroupingDetail(TransactionCode: g.Key, 
                                                        Amounts: g.Select(x => (decimal)x.TotalAmount * -1).ToList()))
         .ToList();

      // Regroups the four partial groupings so each code appears once, with its amount lists
      // concatenated. For example, code A with a sale of 10 and a refund of 4 becomes Amounts [-4,
      // 10]: the sum is 6 and the later quantity is 2.
      return refundItemGroupsByTransactionCode
               .Concat(refundModifierGroupsByTransactionCode)
               .Concat(itemGroupsByTransactionCode)
               .Concat(modifierGroupsByTransactionCode)
               .GroupBy(x => x.TransactionCode).Select(g => new TransactionCodeGroupingDetail(g.Key, g.SelectMany(x => x.Amounts).ToList()));
    }

    /// <summary>
    /// In consolidated mode, sales, service charges, exclusive taxes and tips for the same code
    /// become one line. Otherwise each category yields its own typed lines. Inclusive taxes are
    /// always appended last as separate Tax lines.
    /// </summary>
    private static List<RoomChargeLineItem> GetRoomChargeLineItemsForAllAmounts(
      Dictionary<string, TransactionCodeApportionmentDetail> saleAmountsPerTransactionCode, Dictionary<string, TransactionCodeApportionmentDetail> serviceChargeAmountsPerTransactionCode,
      Dictionary<string, TransactionCodeApportionmentDetail> tipAmountsPerTransactionCode, Dictionary<string, TransactionCodeApportionmentDetail> inclusiveTaxAmountsPerTransactionCode,
      Dictionary<string, TransactionCodeApportionmentDetail> exclusiveTaxAmountsPerTransactionCode, bool consolidateLineByTransactionCode, int decimalPlaces)
    {
      List<RoomChargeLineItem> lineItems = [];

      if (consolidateLineByTransactionCode)
      {
        // Amounts sharing a code are summed before rounding. For example, a sale of 5.004 and a
        // service charge of 1.004 under code A give one 6.01 line rather than 5.00 plus 1.00.
        // ChargeType.None marks these mixed lines.
        Dictionary<string, TransactionCodeApportionmentDetail> chargeAmountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();
        chargeAmountsPerTransactionCode.MergeAmountsPerTransactionCode(saleAmountsPerTransactionCode);
        chargeAmountsPerTransactionCode.MergeAmountsPerTransactionCode(serviceChargeAmountsPerTransactionCode);
        chargeAmountsPerTransactionCode.MergeAmountsPerTransactionCode(exclusiveTaxAmountsPerTransactionCode);
        chargeAmountsPerTransactionCode.MergeAmountsPerTransactionCode(tipAmountsPerTransactionCode);

        lineItems.AddRange(GetRoomChargeLineItemsForAmount(chargeAmountsPerTransactionCode, decimalPlaces, ChargeType.None));
      }
      else
      {
        lineItems.AddRange(GetRoomChargeLineItemsForAmount(saleAmountsPerTransactionCode, decimalPlaces, ChargeType.Sale));
        lineItems.AddRange(GetRoomChargeLineItemsForAmount(serviceChargeAmountsPerTransactionCode, decimalPlaces, ChargeType.ServiceCharge));
        lineItems.AddRange(GetRoomChargeLineItemsForAmount(tipAmountsPerTransactionCode, decimalPlaces, ChargeType.Gratuity));
        lineItems.AddRange(GetRoomChargeLineItemsForAmount(exclusiveTaxAmountsPerTransactionCode, decimalPlaces, ChargeType.Tax));
      }

      // These lines are flagged so that HandleDiscrepancy leaves them out of the total it compares
      // against the requested amount.
      lineItems.AddRange(GetRoomChargeLineItemsForAmount(inclusiveTaxAmountsPerTransactionCode, decimalPlaces, ChargeType.Tax, ignoreForDiscrepancyCalculation: true));

      return lineItems;

    }

    /// <summary>
    /// A key new to target is added with its value as is. A key already present gets its amounts
    /// summed and its quantities summed. Only target is modified.
    /// </summary>
    private static void MergeAmountsPerTransactionCode(this Dictionary<string, TransactionCodeApportionmentDetail> target,
                                                 Dictionary<string, TransactionCodeApportionmentDetail> source)
    {
      foreach (var item in source)
      {
        bool succeeded = target.TryAdd(item.Key, item.Value);

        if (!succeeded)
        {
          var newValue = new TransactionCodeApportionmentDetail(target[item.Key].Amount + item.Value.Amount,
                                                                target[item.Key].Quantity + item.Value.Quantity);
          target[item.Key] = newValue;
        }
      }
    }

    /// <summary>
    /// Drops zero buckets, then rounds half away from zero: at two places, 12.345 becomes 12.35 and
    /// -12.345 becomes -12.35. The zero test uses the unrounded amount, so 0.004 at two places
    /// still produces a 0.00 line.
    /// </summary>
    private static IEnumerable<RoomChargeLineItem> GetRoomChargeLineItemsForAmount(
      Dictionary<string, TransactionCodeApportionmentDetail> amountsPerTransactionCode, int decimalPlaces, ChargeType chargeType, bool ignoreForDiscrepancyCalculation = false)
    {
      return amountsPerTransactionCode
        .Where(amountPerTransactionCode => amountPerTransactionCode.Value.Amount != 0.0M)
        .Select(amountPerTransactionCode => new { amountPerTransactionCode, price = Decimal.Round(amountPerTransactionCode.Value.Amount, decimalPlaces, MidpointRounding.AwayFromZero) })
        .Select(x => new RoomChargeLineItem()
        {
          TransactionCode = x.amountPerTransactionCode.Key,
          Amount = x.price, Quantity = x.amountPerTransactionCode.Value.Quantity,
          ChargeType = chargeType, IgnoreForDiscrepancyCalculation = ignoreForDiscrepancyCalculation
        });
    }


    /// <summary>
    /// Returns an empty dictionary when the charge is zero. Otherwise each code gets the sum of its
    /// amounts times the ratio, with quantity set to the number of items and modifiers in that
    /// group.
    /// </summary>
    private static void ApportionPerTransactionCodeForSaleItems(
      DecimalValue chargeAmount, IEnumerable<TransactionCodeGroupingDetail> groupedByTransactionCodeItems, decimal proRatedPercentage, out Dictionary<string, TransactionCodeApportionmentDetail> amountsPerTransactionCode)
    {
      amountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();

      if (chargeAmount == 0.0M)
      {
        return;
      }

      foreach (var item in groupedByTransactionCodeItems)
      {
        var transactionCode = item.TransactionCode;

        // For example, amounts [-4, 10] at a ratio of 0.5 give 3.
        decimal amount = item.Amounts.Sum() * proRatedPercentage;
        bool succeeded = amountsPerTransactionCode.TryAdd(transactionCode,
                                                          new TransactionCodeApportionmentDetail(amount, item.Amounts.Count));

        if (!succeeded)
        {
          var newApportionment = new TransactionCodeApportionmentDetail(amountsPerTransactionCode[transactionCode].Amount + amount,
                                                                        amountsPerTransactionCode[transactionCode].Quantity + item.Amounts.Count);
          amountsPerTransactionCode[transactionCode] = newApportionment;
        }
      }
    }

    /// <summary>
    /// Groups service charges by code, using the hotel's service-charge code for blank ones. Within
    /// each group, non-refunds add and refunds subtract, both scaled by the ratio. The quantity
    /// counts both kinds.
    /// </summary>
    internal static void ApportionPerTransactionCodeForServiceCharges(
      DecimalValue chargeAmount, string hotelDefaultTransactionCode, List<TransactionServiceCharge> transactionLevelServiceCharges,
      decimal proRatedPercentage, out Dictionary<string, TransactionCodeApportionmentDetail> amountsPerTransactionCode)
    {
      amountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();

      if (chargeAmount == 0.0M)
      {
        return;
      }

      foreach (var cgroup in transactionLevelServiceCharges.GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode))
      {
        var transactionCode = cgroup.Key;
        var transactionLevelServiceChargesNonRefunds = cgroup.Where(x => !x.IsRefund).ToList();
        var transactionLevelServiceChargesRefunds = cgroup.Where(x => x.IsRefund).ToList();

        decimal amount = transactionLevelServiceChargesNonRefunds.Sum(x => (decimal)x.TotalAmount) * proRatedPercentage;
        // For example, a charge of 10 and a refunded 4 at a ratio of 0.5 give (10 - 4) * 0.5 = 3.
        amount += transactionLevelServiceChargesRefunds.Sum(x => (decimal)x.TotalAmount) * -1 * proRatedPercentage;
        bool succeeded = amountsPerTransactionCode.TryAdd(transactionCode,
                                                          new TransactionCodeApportionmentDetail(amount, cgroup.Count()));

        if (!succeeded)
        {
          var newApportionment = new TransactionCodeApportionmentDetail(amountsPerTransactionCode[transactionCode].Amount + amount,
                                                                        amountsPerTransactionCode[transactionCode].Quantity + cgroup.Count());
          amountsPerTransactionCode[transactionCode] = newApportionment;
        }
      }
    }

    internal static void ApportionPerTransactionCodeForInclusiveAndExclusiveTaxes(
                                     DecimalValue chargeAmount, string hotelDefaultTransactionCode,
                                     List<TransactionTax> transactionLevelTaxes, decimal proRatedPercentage,
                                     out Dictionary<string, TransactionCodeApportionmentDetail> inclusiveTaxAmountsPerTransactionCode,
                                     out Dictionary<string, TransactionCodeApportionmentDetail> exclusiveTaxAmountsPerTransactionCode)
    {
      // Both out parameters are assigned before the early return, as C# requires. The helper calls
      // below replace them with new dictionaries.
      inclusiveTaxAmountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();
      exclusiveTaxAmountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();

      if (chargeAmount == 0.0M)
      {
        return;
      }

      // Taxes are split on IsExclusive, and each side is grouped by code with the hotel's tax code
      // as fallback.
      var groupedInclusiveTransactionLevelTaxes = transactionLevelTaxes.Where(t => t.IsExclusive == false)
                                                                       .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode)
                                                                       .ToDictionary(x => x.Key, t => t.ToList());

      var groupedExclusiveTransactionLevelTaxes = transactionLevelTaxes.Where(t => t.IsExclusive == true)
                                                                       .GroupBy(x => string.IsNullOrWhiteSpace(x.TransactionCode) ? hotelDefaultTransactionCode : x.TransactionCode)
                                                                       .ToDictionary(x => x.Key, t => t.ToList());

      ApportionPerTransactionCodeForTaxes(groupedInclusiveTransactionLevelTaxes, proRatedPercentage, out inclusiveTaxAmountsPerTransactionCode);
      ApportionPerTransactionCodeForTaxes(groupedExclusiveTransactionLevelTaxes, proRatedPercentage, out exclusiveTaxAmountsPerTransactionCode);
    }

    /// <summary>
    /// Applies the same arithmetic as the service charges to pre-grouped taxes: non-refunds add,
    /// refunds subtract, both are scaled, and the quantity counts every tax in the group.
    /// </summary>
    private static void ApportionPerTransactionCodeForTaxes(Dictionary<string, List<TransactionTax>> groupedTransactionLevelTaxes,
                                                            decimal proRatedPercentage,
                                                            out Dictionary<string, TransactionCodeApportionmentDetail> amountsPerTransactionCode)
    {
      amountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();

      foreach (var (transactionCode, transactionLevelTax) in groupedTransactionLevelTaxes)
      {
        var taxesNonRefunds = transactionLevelTax.Where(x => !x.IsRefund).ToList();
        var taxesRefunds = transactionLevelTax.Where(x => x.IsRefund).ToList();

        decimal amount = taxesNonRefunds.Sum(x => (decimal)x.TotalAmount) * proRatedPercentage;
        amount += taxesRefunds.Sum(x => (decimal)x.TotalAmount) * -1 * proRatedPercentage;
        bool succeeded = amountsPerTransactionCode.TryAdd(transactionCode,
                                                          new TransactionCodeApportionmentDetail(amount, transactionLevelTax.Count));

        if (!succeeded)
        {
          var newApportionment = new TransactionCodeApportionmentDetail(amountsPerTransactionCode[transactionCode].Amount + amount,
                                                                        amountsPerTransactionCode[transactionCode].Quantity + transactionLevelTax.Count);
          amountsPerTransactionCode[transactionCode] = newApportionment;
        }
      }
    }

    /// <summary>
    /// A null or zero tip yields an empty dictionary. Otherwise the whole tip goes to the
    /// transaction's tip code, or to the hotel's tips code when that is blank, with quantity 1.
    /// </summary>
    private static void ApportionPerTransactionCodeForTip(string hotelDefaultTipsTransactionCode, string configuredTipTransactionCode, DecimalValue tipAmount, out Dictionary<string, TransactionCodeApportionmentDetail> amountsPerTransactionCode)
    {
      amountsPerTransactionCode = new Dictionary<string, TransactionCodeApportionmentDetail>();

      if (tipAmount == null || tipAmount == 0.0M)
      {
        return;
      }

      var transactionCode = string.IsNullOrWhiteSpace(configuredTipTransactionCode) ? hotelDefaultTipsTransactionCode : configuredTipTransactionCode;

      bool succeeded = amountsPerTransactionCode.TryAdd(transactionCode,
                                                        new TransactionCodeApportionmentDetail(tipAmount, 1));

      if (!succeeded)
      {
        var newApportionment = new TransactionCodeApportionmentDetail(amountsPerTransactionCode[transactionCode].Amount + tipAmount,
                                                                      amountsPerTransactionCode[transactionCode].Quantity + 1);
        amountsPerTransactionCode[transactionCode] = newApportionment;
      }
    }

    /// <summary>
    /// Compares the requested charge plus tip with the sum of the lines that are not flagged as
    /// ignored, then adds the difference to the first line. For example, a 10 charge on a 30 total
    /// spread over three 10 items with different codes gives 3.33 three times, or 9.99. The 0.01
    /// gap then raises the first line to 3.34.
    /// </summary>
    private static void HandleDiscrepancy(DecimalValue chargeAmount, DecimalValue tipAmount, List<RoomChargeLineItem> roomChargeLineItems, bool isRefund)
    {
      if (isRefund)
      {
        // The charge is negated for a refund to match the sign convention the ratio and the tip
        // already used.
        chargeAmount = -1 * chargeAmount;
      }

      tipAmount ??= 0.0M;

      var total = roomChargeLineItems.Where(r => r.IgnoreForDiscrepancyCalculation == false).Sum(x => x.Amount);
      var discrepancy = chargeAmount + tipAmount - total;

      if (discrepancy == 0)
      {
        return;
      }

      _log.Info($"Discrepancy to handle. Requested Amount: {chargeAmount}, Tip Amount: {tipAmount}, Apportioned Total: {total}, Discrepancy: {discrepancy}");

      // With no lines, the gap is only logged and nothing is adjusted.
      if (roomChargeLineItems.Count > 0)
      {
        // The adjusted line is the first one built. In split mode that is a sale line whenever any
        // sale bucket is non-zero. The added amount is not rounded again.
        roomChargeLineItems.First().Amount += discrepancy;
      }
    }

    #endregion
  }
}
