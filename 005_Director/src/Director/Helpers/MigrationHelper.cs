using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Director.Helpers
{
    /// <summary>The OPS V1 service's appSettings.json, as the /ops/config routes read and save it.</summary>
    public static class MigrationHelper
    {
        const string V1ConfigPath = @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json";

        public static JObject ReadV1Config()
        {
            return JObject.Parse(File.ReadAllText(V1ConfigPath));
        }

        /// <summary>Merges the posted values over the file's (sections merged key by key, arrays replaced) and saves it.</summary>
        public static void MergeAndSaveV1Config(JObject incoming)
        {
            var config = ReadV1Config();
            config.Merge(incoming, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
            File.WriteAllText(V1ConfigPath, config.ToString(Formatting.Indented));
        }
    }
}
