/*
 * Maps free-text basket units of measure to fixed three-letter unit codes through a lower-case
 * lookup table. Anything it does not recognize falls back to Each. The public constants hold the
 * codes, and MapUnitOfMeasure normalizes the input before looking it up.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models;

public static class Level3UnitOfMeasureCode
{
    public const string Each = "EAC";
    public const string Centimeter = "CMT";
    public const string CubicFoot = "FTQ";
    public const string CubicInch = "INQ";
    public const string CubicMeter = "MTQ";
    public const string CubicYard = "YDQ";
    public const string Day = "DAY";
    public const string Dozen = "DZN";
    /// <summary>
    /// Several constants, such as Dram_DRI, Gill_GII and FluidOunce_OZI, have no key in _mapping,
    /// so MapUnitOfMeasure never returns them.
    /// </summary>
    public const string Dram_DRI = "DRI";
    public const string Dram_DRA = "DRA";
    public const string FluidOunce_OZI = "OZI";
    public const string FluidOunce_OZA = "OZA";
    public const string Foot = "FOT";
    public const string Gallon = "GLI";
    public const string Gill_GII = "GII";
    public const string Gill_GIA = "GIA";
    public const string Grain = "GRN";
    public const string Gram = "GRM";
    public const string Hour = "HUR";
    public const string Hundredweight = "INH";
    public const string Kilogram = "KGM";
    public const string Liter = "LTR";
    public const string Meter = "MTR";
    public const string Milliliter = "T";
    public const string Millimeter = "MMT";
    public const string Minute = "MIN";
    public const string Ounce = "ONZ";
    public const string Pint = "PTI";
    public const string Pound = "LBR";
    public const string Quart = "QTI";
    public const string Second = "SEC";
    public const string SquareFoot = "FTK";
    public const string SquareInch = "INK";
    public const string SquareMeter = "MTK";
    public const string SquareYard = "YDK";

    /// <summary>
    /// These are the same superscript characters used in the area and volume keys below, such as
    /// "m²".
    /// </summary>
    internal const string Squared = "²";
    internal const string Cubed = "³";

    /// <summary>
    /// Keys are all lower-case and map to the constant codes above.
    /// </summary>
    private static readonly Dictionary<string, string> _mapping = new()
    {
        { "m", "MTR" },
        { "mm", "MMT" },
        { "cm", "CMT" },
        { "ft", "FOT" },
        { "m²", "MTK" },
        { "in²", "INK" },
        { "ft²", "FTK" },
        { "yd²", "YDK" },
        { "m³", "MTQ" },
        { "l", "LTR" },
        { "ml", "T" },
        { "in³", "INQ" },
        { "ft³", "FTQ" },
        { "yd³", "YDQ" },
        { "fl oz", "OZA" },
        { "gill", "GIA" },
        { "pt", "PTI" },
        { "qt", "QTI" },
        { "gal", "GLI" },
        { "s", "SEC" },
        { "min", "MIN" },
        { "h", "HUR" },
        { "d", "DAY" },
        { "g", "GRM" },
        { "kg", "KGM" },
        { "gr", "GRN" },
        { "dr", "DRA" },
        { "oz", "ONZ" },
        { "lb", "LBR" },
        { "cwt", "INH" },
        { "dz", "DZN" },
    };

    internal static string MapUnitOfMeasure(string? basketUoM)
    {
        // Apostrophe occasionally ends with non-breakable spaces, these causes dictionary equality checks to fail, remove them
        // Also removing Unicode characters “Â” (00C2) and “NBSP” (00A0) that break the UoM translation
        basketUoM = (basketUoM ?? string.Empty).Replace("\u00A0", string.Empty).Replace("Â", string.Empty);
        // Because every key is lower-case, lowering the input makes lookup case-insensitive: "KG"
        // maps to "KGM". Surrounding ordinary spaces are not trimmed, so " kg" yields Each, as do
        // null, empty and unknown units such as "box".
        return _mapping.GetValueOrDefault(basketUoM.ToLower(), Each);
    }
}
