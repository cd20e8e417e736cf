/*
 * Exposes the user's view options, last-used folders and two service addresses as typed properties
 * over the .NET application-settings store. Every caller shares the one instance in Default. Each
 * property reads or writes the store through a string key that must match the property's name.
 * User-scoped values start from their DefaultSettingValue and can be changed; the two
 * application-scoped values have getters only.
 */
using System.Configuration;

namespace taldeLin.Properties
{
    // The user's settings, kept between runs by the .NET settings store.
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that calls from several threads are serialized.
        /// Because every caller goes through this one object, a value written anywhere is seen
        /// everywhere else.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool KeepAspectRatio
        {
            // The indexer returns object, so the cast depends on the stored value being a bool;
            // the "True" default gives one.
            get { return (bool)this["KeepAspectRatio"]; }
            // The setter changes the value only in memory; ApplicationSettingsBase keeps it
            // between runs only once Save is called on the settings.
            set { this["KeepAspectRatio"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool StartPage
        {
            get { return (bool)this["StartPage"]; }
            set { this["StartPage"] = value; }
        }

        /// <summary>
        /// The default is empty, so until a folder is stored the getter returns an empty string and
        /// never null.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestOutputFolder
        {
            get { return (string)this["LatestOutputFolder"]; }
            set { this["LatestOutputFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestPictureFolder
        {
            get { return (string)this["LatestPictureFolder"]; }
            set { this["LatestPictureFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestVideoFolder
        {
            get { return (string)this["LatestVideoFolder"]; }
            set { this["LatestVideoFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestFlashFolder
        {
            get { return (string)this["LatestFlashFolder"]; }
            set { this["LatestFlashFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestRtfFolder
        {
            get { return (string)this["LatestRtfFolder"]; }
            set { this["LatestRtfFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestGifFolder
        {
            get { return (string)this["LatestGifFolder"]; }
            set { this["LatestGifFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LatestProjectFolder
        {
            get { return (string)this["LatestProjectFolder"]; }
            set { this["LatestProjectFolder"] = value; }
        }

        // The licence server that the online licence check asks; it points at this machine
        // until a deployment sets it.
        [ApplicationScopedSetting, DefaultSettingValue("http://localhost/license-check")]
        public string LicenseCheckWebURL
        {
            // There is no setter, because application-scoped values come from the application's
            // configuration and cannot be changed per user.
            get { return (string)this["LicenseCheckWebURL"]; }
        }

        // The service that serves the module tiles' class icons; it points at this machine
        // until a deployment sets it.
        [ApplicationScopedSetting, DefaultSettingValue("http://localhost")]
        public string ServiceProviderSite
        {
            get { return (string)this["ServiceProviderSite"]; }
        }
    }
}
