using Newtonsoft.Json;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// The reply record sent back to the till: named values written out by ToJson as one JSON
    /// object, each value as Json.NET writes it (a response message becomes a nested object).
    /// </summary>
    public class CSiriusRecord : Dictionary<string, object>
    {
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
