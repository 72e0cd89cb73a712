// Stand-in for the Windows WLAN client library (NativeWifi over wlanapi.dll), which this machine
// lacks: one simulated interface whose profiles are kept by name, as the real API keeps them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace NativeWifi
{
    public static class Wlan
    {
        public enum WlanProfileFlags { AllUser = 0, GroupPolicy = 1, User = 2 }

        public enum WlanConnectionMode { Profile = 0, TemporaryProfile, DiscoverySecure, DiscoveryUnsecure, Auto, Invalid }

        public enum Dot11BssType { Infrastructure = 1, Independent = 2, Any = 3 }

        public enum WlanNotificationCodeAcm { ConnectionComplete = 10, Disconnected = 21 }

        public struct WlanNotificationData
        {
            public WlanNotificationCodeAcm notificationCode;
        }

        public struct WlanConnectionNotificationData
        {
            public string profileName;
            public string profileXml;
        }
    }

    public class WlanClient
    {
        /// <summary>
        /// The array is static, so every WlanClient shares one interface and its profiles.
        /// </summary>
        private static readonly WlanInterface[] SimulatedInterfaces = { new WlanInterface() };

        public WlanInterface[] Interfaces
        {
            get { return SimulatedInterfaces; }
        }

        public class WlanInterface
        {
            public delegate void WlanConnectionNotificationEventHandler(Wlan.WlanNotificationData notifyData, Wlan.WlanConnectionNotificationData connNotifyData);

            public event WlanConnectionNotificationEventHandler WlanConnectionNotification;

            private readonly Dictionary<string, string> _profiles = new Dictionary<string, string>();

            private string _connectedProfile;

            /// <summary>
            /// The flags are ignored, and the XML is not validated beyond reading its name element.
            /// </summary>
            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                XmlDocument profile = new XmlDocument();
                profile.LoadXml(profileXml);
                string name = profile.DocumentElement["name"].InnerText;
                if (_profiles.ContainsKey(name) && !overwrite)
                    throw new Win32Exception(183, "Cannot create a file when that file already exists");
                _profiles[name] = profileXml;
            }

            public void Connect(Wlan.WlanConnectionMode connectionMode, Wlan.Dot11BssType bssType, string profile)
            {
                string profileXml;
                if (!_profiles.TryGetValue(profile, out profileXml))
                    throw new Win32Exception(1168, "Element not found");
                _connectedProfile = profile;
                // The notification is raised synchronously on the caller's thread before Connect
                // returns, whereas the real API reports it later on a thread of its own.
                Notify(Wlan.WlanNotificationCodeAcm.ConnectionComplete, profile, profileXml);
            }

            public void Disconnect()
            {
                if (_connectedProfile == null)
                    return;
                string profile = _connectedProfile;
                _connectedProfile = null;
                Notify(Wlan.WlanNotificationCodeAcm.Disconnected, profile, null);
            }

            public void DeleteProfile(string profileName)
            {
                if (!_profiles.Remove(profileName))
                    throw new Win32Exception(1168, "Element not found");
            }

            private void Notify(Wlan.WlanNotificationCodeAcm code, string profile, string profileXml)
            {
                WlanConnectionNotificationEventHandler handler = WlanConnectionNotification;
                if (handler != null)
                    handler(new Wlan.WlanNotificationData { notificationCode = code },
                            new Wlan.WlanConnectionNotificationData { profileName = profile, profileXml = profileXml });
            }
        }
    }
}
