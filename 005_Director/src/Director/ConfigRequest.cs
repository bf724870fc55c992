/*
 * Carries the pk value bound from a POST /configuration request body.
 */
namespace Director
{
    public class ConfigRequest
    {
        public string pk { get; set; }
    }
}
