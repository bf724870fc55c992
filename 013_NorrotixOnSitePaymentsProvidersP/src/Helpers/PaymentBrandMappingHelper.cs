/*
 * Translates a provider card scheme id into a short card brand code with one switch. The input is
 * lowercased first, so matching ignores case. Many ids share a brand code, and null, blank or
 * unlisted ids all give "UN".
 */
using System;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
public static class PaymentBrandMappingHelper
{
    public static string MapCardSchemeIdToCardBrand(string brand)
    {
        // Blank input returns the same "UN" that the default branch gives.
        if (string.IsNullOrWhiteSpace(brand))
        {
            return "UN";
        }
        // Lowercasing lets "VI" and "vi" both reach the "vi" case and give "VS".
        string text = brand.ToLower();
        string result;
        switch (text)
        {
            case "ax":
            case "a2":
                result = "AX";
                break;
            case "ap":
            case "au":
                result = "AP";
                break;
            case "ay":
                result = "APY";
                break;
            case "cd":
            case "cm":
                result = "CA";
                break;
            case "c9":
            case "cu":
                result = "CU";
                break;
            // This case and the following d2/dn/ds group both return "DC", while the input "dc"
            // itself maps to "DB".
            case "di":
                result = "DC";
                break;
            case "d2":
            case "dn":
            case "ds":
                result = "DC";
                break;
            case "dk":
            case "dp":
                result = "DK";
                break;
            case "dc":
                result = "DB";
                break;
            case "xg":
                result = "GP";
                break;
            case "gp":
                result = "GOO";
                break;
            case "xi":
                result = "ID";
                break;
            case "in":
                result = "IN";
                break;
            case "jc":
            case "j2":
                result = "JC";
                break;
            case "kl":
                result = "KLA";
                break;
            // There are two separate m-groups: these ids give "MA" and the next group gives "MC".
            case "ma":
            case "mh":
            case "mg":
            case "ms":
            case "mn":
            case "mx":
            case "um":
                result = "MA";
                break;
            case "m0":
            case "m1":
            case "m2":
            case "m4":
            case "mb":
            case "mc":
            case "md":
            case "mi":
            case "mm":
            case "mp":
            case "mq":
            case "mv":
                result = "MC";
                break;
            case "xp":
                result = "PP";
                break;
            case "xd":
                result = "SDD";
                break;
            case "xo":
                result = "SF";
                break;
            case "si":
                result = "SWH";
                break;
            case "v0":
            case "v1":
            case "v2":
            case "v4":
            case "v9":
            case "vb":
            case "vc":
            case "ve":
            case "vh":
            case "vi":
            case "vm":
            case "vp":
            case "vq":
            case "vs":
            case "vx":
            case "ud":
            // The inputs "ud" and "id" give "VS"; the output "ID" comes only from "xi".
            case "id":
                result = "VS";
                break;
            case "vd":
                result = "VE";
                break;
            case "vw":
                result = "VIP";
                break;
            case "wp":
                result = "WP";
                break;
            default:
                result = "UN";
                break;
        }
        return result;
    }
}
