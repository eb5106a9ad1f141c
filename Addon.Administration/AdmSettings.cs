namespace Addon.Administration
{
    /// <summary>
    /// The product this add-on configures, as shipped with it.
    /// </summary>
    internal sealed class AdmSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static AdmSettings defaultInstance = (AdmSettings)Synchronized(new AdmSettings());

        public static AdmSettings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Galbemex Administration")]
        public string ProductName
        {
            get { return (string)this["ProductName"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2026.1")]
        public string ProductVersion
        {
            get { return (string)this["ProductVersion"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2610")]
        public string ProductBuildNumber
        {
            get { return (string)this["ProductBuildNumber"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool StandAlone
        {
            get { return (bool)this["StandAlone"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("ADM")]
        public string ProductType
        {
            get { return (string)this["ProductType"]; }
        }
    }
}
