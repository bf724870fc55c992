/*
 * Maps a short brand code to a card brand code, ignoring case, and returns "UN" for blank or
 * unrecognised input.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Helpers
{
    public static class PaymentBrandMappingHelper
    {
        public static string MapBrandToCardBrand(string brand)
        {
            if (string.IsNullOrWhiteSpace(brand))
            {
                return "UN";
            }

            // Lowercasing first makes "VS" and "vs" both give "VS", while an unlisted code such as
            // "xx" falls through to "UN".
            return brand.ToLower() switch
            {
                "al" => "AP",
                "at" => "AT",
                "ax" => "AX",
                "bk" => "BLK",
                "db" => "DB",
                "dc" => "DC",
                "ds" => "DI",
                "gc" => "GC",
                "jc" => "JC",
                "mc" => "MC",
                "pl" => "PL",
                "up" => "CU",
                "vs" => "VS",
                "wc" => "WP",
                _ => "UN"
            };
        }
    }
}
