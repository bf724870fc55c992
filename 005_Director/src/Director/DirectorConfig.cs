/*
 * Holds Director's settings as one process-wide instance, copied from the application settings
 * when it is built. It also carries mutable fields that other code updates at run time, such as
 * the last logged-in user. PrivateKey starts empty rather than coming from settings.
 */
namespace Director
{
    public sealed class DirectorConfig
    {
        private static readonly DirectorConfig instance = new DirectorConfig();
        /// <summary>
        /// An explicit static constructor, even an empty one, stops the type being marked
        /// beforefieldinit, so the instance is built on first access to the class.
        /// </summary>
        static DirectorConfig()
        {

        }

        private DirectorConfig()
        {
            var settings = new Properties.Settings();

            PrivateKey = string.Empty;
            DirectorPort = settings.DirectorUrl;
            DirectorDescription = settings.DirectorDescription;
            DirectorDisplayName = settings.DirectorDisplayName;
            DirectorServiceName = settings.DirectorServiceName;
            DirectorAuthHeader = settings.DirectorAuthHeader;
            DirectorTimeStampHeader = settings.DirectorTimeStampHeader;
            DirectorDateFormatString = settings.DirectorDateFormatString;
            DirectorUserHeader = settings.DirectorUserHeader;
        }

        public static DirectorConfig Instance
        {
            get { return instance; }
        }

        public string PrivateKey { get; set; }
        public string DirectorDescription { get; set; }
        public string DirectorDisplayName { get; set; }
        public string DirectorServiceName { get; set; }
        public string DirectorPort { get; set; }
        public string DirectorAuthHeader { get; set; }
        public string DirectorTimeStampHeader { get; set; }
        public string DirectorDateFormatString { get; set; }
        public string DirectorUserHeader { get; set; }
        public string LastLoggedInUser { get; set; }
        public bool? LastOpsConfiguredStatus { get; set; }
        public bool? LastPinPadAvailableStatus { get; set; }
        public bool? LastOpsServiceRunningStatus { get; set; }
    }
}
