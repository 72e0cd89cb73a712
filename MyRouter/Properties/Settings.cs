/*
 * Application settings stored per user and read through one shared Default instance. Each property
 * maps to the indexer key of the same name, so the key and the property name must match. Every
 * value defaults to an empty string.
 */
using System.Configuration;

namespace MyRouter.Properties
{
    /// <summary>
    /// The user's settings of the hosted-network window, kept between starts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Name
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string NetworkCard
        {
            get { return (string)this["NetworkCard"]; }
            set { this["NetworkCard"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MaxPeers
        {
            // Kept as text, so a caller that needs a number must parse it. The empty default holds
            // no number.
            get { return (string)this["MaxPeers"]; }
            set { this["MaxPeers"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserFullName
        {
            get { return (string)this["UserFullName"]; }
            set { this["UserFullName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserEmailAddress
        {
            get { return (string)this["UserEmailAddress"]; }
            set { this["UserEmailAddress"] = value; }
        }
    }
}
