namespace TeldaLin.Assist.Client.Properties
{
    /// <summary>
    /// The brand this build of the program serves.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Galbemex Administration")]
        public string BrandApplication
        {
            get { return (string)this["BrandApplication"]; }
        }

        /// <summary>
        /// The banner image beside the program, copied next to a saved report.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("reportbanner.jpg")]
        public string BrandBanner
        {
            get { return (string)this["BrandBanner"]; }
        }
    }
}
