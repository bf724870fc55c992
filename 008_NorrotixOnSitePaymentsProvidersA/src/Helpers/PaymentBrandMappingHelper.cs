/*
 * Translates a payment brand name into a short card brand code by lowercasing it and testing a
 * fixed list of patterns from top to bottom, returning the code of the first match. Most patterns
 * are prefixes, so variants sharing a start map alike, while the rest need the whole string to
 * match. Blank input and anything unmatched give the shared unknown code. The class holds no
 * state, so every call is independent.
 */
namespace Norrotix.OnSitePayments.Providers.Adyen.Helpers;

/// <summary>
/// This class provides a mapping between paymentTypes from Adyen to PaymentCardBrandCode defined by ISO8583
/// </summary>
public static class PaymentBrandMappingHelper
{
    /// <summary>
    /// Fallback code shared by the blank-input check and the default arm, so both report an
    /// unrecognised brand the same way.
    /// </summary>
    private const string Unknown = "UN";
    
    /// <summary>
    /// The result depends only on the lowercased brand; for example "MC_Debit" becomes "mc_debit",
    /// matches the "mc" prefix arm and returns "MC".
    /// </summary>
    public static string MapPaymentBrandToCardBrand(string brand)
    {
        // Null, empty and whitespace-only input are caught here, before ToLower is called on the
        // string.
        if (string.IsNullOrWhiteSpace(brand))
        {
            return Unknown;
        }
        
        // Normalize the brand string by converting it to lowercase for consistent matching
        var normalizedBrand = brand.ToLower();

        // Match based on specific brand names
        switch (normalizedBrand)
        {
            // Arms run in order and the first true one returns; "var _ when" ignores the pattern
            // and matches whenever the prefix guard holds, so "abrapetite_x" still returns "ABP".
            // A short prefix added above a longer one would take its inputs.
            case var _ when normalizedBrand.StartsWith("abrapetite"):
                return "ABP";

            case var _ when normalizedBrand.StartsWith("accel"):
                return "ACL";

            case var _ when normalizedBrand.StartsWith("affirm"):
                return "AF";

            case var _ when normalizedBrand.StartsWith("afterpaytouch"):
                return "APT";

            case var _ when normalizedBrand.StartsWith("alelo"):
                return "ALE";

            case var _ when normalizedBrand.StartsWith("alipay"):
                return "AP";

            case var _ when normalizedBrand.StartsWith("amex"):
                return "AX";

            case var _ when normalizedBrand.StartsWith("banese"):
                return "BAN";

            case var _ when normalizedBrand.StartsWith("bankaxept"):
                return "BAX";

            case var _ when normalizedBrand.StartsWith("bcmc"):
                return "BCO";

            // Constant arms like this one need the whole lowercased string to equal the literal:
            // "BLIK" returns "BLK", but "blik_pl" falls through to the unknown code.
            case "blik":
                return "BLK";

            case "boleto":
                return "BOL";

            case "carnet":
                return "CA";

            case "cartebancaire":
                return "CAB";

            case "cellulant":
                return "CEL";

            case "clearpay":
                return "CPY";

            case var _ when normalizedBrand.StartsWith("credtodos"):
                return "CTD";

            case var _ when normalizedBrand.StartsWith("cup"):
                return "CU";

            case "dana":
                return "DAN";

            case var _ when normalizedBrand.StartsWith("dankort"):
                return "DK";

            case "directdebit_gb":
                return "BAC";

            case var _ when normalizedBrand.StartsWith("diners"):
                return "DC";

            case var _ when normalizedBrand.StartsWith("discover"):
                return "DI";

            case var _ when normalizedBrand.StartsWith("doku"):
                return "DKU";

            case var _ when normalizedBrand.StartsWith("dragonpay"):
                return "DRP";

            case "ebanking_fi":
                return "FIN";

            case var _ when normalizedBrand.StartsWith("econtext"):
                return "ECO";

            case var _ when normalizedBrand.StartsWith("eftpos_australia"):
                return "EFA";

            // Matches only strings that begin with "electron"; "visaelectron" misses here and
            // returns "VS" at the visa prefix arm below.
            case var _ when normalizedBrand.StartsWith("electron"):
                return "VE";

            case "elo":
                return "EL";

            case "eps":
                return "EPS";

            case "facilypay":
                return "3X4";

            case "gcash":
                return "GCP";

            case var _ when normalizedBrand.StartsWith("girocard"):
                return "GCA";

            case "googlepay":
                return "GOO";

            case "gopay_wallet":
                return "GOW";

            case var _ when normalizedBrand.StartsWith("grabpay"):
                return "GPA";

            case "hipercard":
                return "HC";

            case "ideal":
                return "ID";

            case var _ when normalizedBrand.StartsWith("interac"):
                return "IN";

            case var _ when normalizedBrand.StartsWith("jcb"):
                return "JC";

            case "kakaopay":
                return "KPY";

            case var _ when normalizedBrand.StartsWith("kcp"):
                return "KCP";

            case var _ when normalizedBrand.StartsWith("klarna"):
                return "KLA";

            case var _ when normalizedBrand.StartsWith("maestro"):
                return "MA";

            case "mbway":
                return "MBW";

            // Any brand starting with these two letters maps here, for example "mcstandarddebit"
            // gives "MC"; maestro and mbway are tested above and don't begin with "mc".
            case var _ when normalizedBrand.StartsWith("mc"):
                return "MC";

            case "mobilepay":
                return "MPY";

            case var _ when normalizedBrand.StartsWith("momo"):
                return "MOM";

            case var _ when normalizedBrand.StartsWith("molpay"):
                return "MOL";

            case "multibanco":
                return "MBN";

            case "nordea":
                return "NDE";

            case var _ when normalizedBrand.StartsWith("nyce"):
                return "NYC";

            case "onlinebanking_in":
                return "OBI";

            case "onlinebanking_pl":
                return "OBP";

            case "oxxo":
                return "OXX";

            case var _ when normalizedBrand.StartsWith("paymaya"):
                return "PMY";

            case var _ when normalizedBrand.StartsWith("paypal"):
                return "PP";

            case "paysafecard":
                return "PSC";

            case "paytm":
                return "PTM";
            
            case "pix":
                return "PIX";

            case var _ when normalizedBrand.StartsWith("pulse"):
                return "PUL";

            case var _ when normalizedBrand.StartsWith("romcard"):
                return "ROM";

            case "samsungpay":
                return "SAP";

            case "sepadirectdebit":
                return "SDD";

            case var _ when normalizedBrand.StartsWith("star"):
                return "STR";

            case "swish":
                return "SWH";

            case "trustly":
                return "TRU";

            case var _ when normalizedBrand.StartsWith("twint"):
                return "TWT";

            case var _ when normalizedBrand.StartsWith("upi"):
                return "UPI";

            case var _ when normalizedBrand.StartsWith("vale_refeicao"):
                return "VRF";

            case "vipps":
                return "VIP";

            // Covers every brand beginning with "visa", so "visa_debit" and "visaelectron" both
            // return "VS".
            case var _ when normalizedBrand.StartsWith("visa"):
                return "VS";

            // Exact "vpay" returns the same code as the visa prefix arm, so the two brands cannot
            // be told apart from the result.
            case "vpay":
                return "VS";

            case "wallet_in":
                return "WIN";

            case var _ when normalizedBrand.StartsWith("wechatpay"):
                return "WP";

            case var _ when normalizedBrand.StartsWith("zip"):
                return "ZIP";

            // Default to Unknown if no match
            default:
                // Also reached by brands that only extend an exact arm, such as "googlepay_x".
                return Unknown;
        }
    }
}
