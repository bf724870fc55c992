using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Common.Models;

/// <summary>
/// Keys of a hotel's DefaultTransactionCodes map, by the configuration's transaction code types.
/// </summary>
public static class ItemCategory
{
    public const int Merchandise = (int)HotelTransactionCodeType.ProductSales;
    public const int ExtraCharges = (int)HotelTransactionCodeType.ServiceCharges;
    public const int GratuityTip = (int)HotelTransactionCodeType.Tips;
    public const int Tax = (int)HotelTransactionCodeType.Taxes;
}
