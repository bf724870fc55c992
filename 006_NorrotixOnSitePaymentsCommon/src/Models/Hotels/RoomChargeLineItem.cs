namespace Norrotix.OnSitePayments.Common.Models.Hotels;

/// <summary>
/// What a line of a room charge is for.
/// </summary>
public enum ChargeType
{
    None,
    Sale,
    ServiceCharge,
    Gratuity,
    Tax
}

/// <summary>
/// One posting of a room charge: its transaction code, amount, quantity and kind.
/// </summary>
public class RoomChargeLineItem
{
    public string TransactionCode { get; set; } = string.Empty;
    public decimal Amount { get; set; }
    public int Quantity { get; set; }
    public ChargeType ChargeType { get; set; }
    public bool IgnoreForDiscrepancyCalculation { get; set; }
}
