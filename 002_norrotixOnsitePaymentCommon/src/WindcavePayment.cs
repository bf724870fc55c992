/*
 * Reads Windcave settings from the "Windcave:" configuration keys into public fields, and accepts
 * a null configuration.
 */
using Microsoft.Extensions.Configuration;

namespace norrotix.OnsitePaymentCommon
{
    public class WindcavePayment
    {
        public string APIURL;
        public string APIUser;
        public string APIKey;
        public int MaxStatusThreadSeconds;
        public string Station;
        public string Currency;
        public string DeviceId;
        public string POSName;
        public string VendorId;
        public string MerchantId;

        public WindcavePayment(IConfigurationRoot configurationRoot)
        {
            // Null-conditional lookups turn a missing key or a null configuration into an empty
            // string, so no string field is null after construction.
            APIURL = configurationRoot?.GetSection("Windcave:APIURL")?.Value ?? "";
            APIUser = configurationRoot?.GetSection("Windcave:APIUser")?.Value ?? "";
            APIKey = configurationRoot?.GetSection("Windcave:APIKey")?.Value ?? "";
            // Falls back to 120 when the key is absent or not an integer: "90s" gives 120, while
            // "90" gives 90.
            MaxStatusThreadSeconds = int.TryParse(configurationRoot?.GetSection("Windcave:MaxStatusThreadSeconds")?.Value, out var maxStatusThreadSeconds) ? maxStatusThreadSeconds : 120;
            Station = configurationRoot?.GetSection("Windcave:Station")?.Value ?? "";
            Currency = configurationRoot?.GetSection("Windcave:Currency")?.Value ?? "";
            DeviceId = configurationRoot?.GetSection("Windcave:DeviceId")?.Value ?? "";
            POSName = configurationRoot?.GetSection("Windcave:POSName")?.Value ?? "";
            VendorId = configurationRoot?.GetSection("Windcave:VendorId")?.Value ?? "";
            MerchantId = configurationRoot?.GetSection("Windcave:MerchantId")?.Value ?? "";
        }
    }
}
