/*
 * Exposes Director's application-scoped settings as read-only properties. Each property reads its
 * value by name from the ApplicationSettingsBase store, which uses the DefaultSettingValue when
 * App.config does not set that name.
 */
using System.Configuration;

namespace Director.Properties
{
    /// <summary>Director's application settings; App.config's applicationSettings section overrides the defaults.</summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Application-scoped settings have no setter here, so they change only through the config
        /// file.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("https://localhost:8888")]
        public string DirectorUrl => (string)this["DirectorUrl"];

        [ApplicationScopedSetting, DefaultSettingValue("Director web API for the ticketing site")]
        public string DirectorDescription => (string)this["DirectorDescription"];

        [ApplicationScopedSetting, DefaultSettingValue("Director")]
        public string DirectorDisplayName => (string)this["DirectorDisplayName"];

        [ApplicationScopedSetting, DefaultSettingValue("Director")]
        public string DirectorServiceName => (string)this["DirectorServiceName"];

        /// <summary>
        /// The defaults of the three header settings are the same as their setting names.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("DirectorAuthHeader")]
        public string DirectorAuthHeader => (string)this["DirectorAuthHeader"];

        [ApplicationScopedSetting, DefaultSettingValue("DirectorTimeStampHeader")]
        public string DirectorTimeStampHeader => (string)this["DirectorTimeStampHeader"];

        /// <summary>
        /// A custom DateTime format with a literal T. It gives a four-digit year, month and day,
        /// then 24-hour time to whole seconds, with no fraction or offset.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("yyyy-MM-ddTHH:mm:ss")]
        public string DirectorDateFormatString => (string)this["DirectorDateFormatString"];

        [ApplicationScopedSetting, DefaultSettingValue("DirectorUserHeader")]
        public string DirectorUserHeader => (string)this["DirectorUserHeader"];
    }
}
