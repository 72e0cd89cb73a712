// Stand-in for the Internet Connection Sharing COM library (NETCONLib), which this machine lacks:
// it lists this machine's real network interfaces and keeps their sharing state for this process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace NETCONLib
{
    public enum tagSHARINGCONNECTIONTYPE { ICSSHARINGTYPE_PUBLIC = 0, ICSSHARINGTYPE_PRIVATE = 1 }

    public class INetConnectionProps
    {
        public string Guid { get; internal set; }
        public string Name { get; internal set; }
        public string DeviceName { get; internal set; }
    }

    public class INetSharingConfiguration
    {
        public bool SharingEnabled { get; private set; }

        public void EnableSharing(tagSHARINGCONNECTIONTYPE type)
        {
            // The type is ignored. Real Internet Connection Sharing allows only one public and one
            // private connection at a time, and this class does not enforce that.
            SharingEnabled = true;
        }

        public void DisableSharing()
        {
            SharingEnabled = false;
        }
    }

    public class NetSharingManager
    {
        private static readonly Dictionary<string, INetSharingConfiguration> Sharing = new Dictionary<string, INetSharingConfiguration>();

        /// <summary>
        /// This machine's network interfaces, with a GUID made from each interface's name.
        /// </summary>
        public IEnumerable<INetConnectionProps> EnumEveryConnection
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    return NetworkInterface.GetAllNetworkInterfaces().Select(nic => new INetConnectionProps
                    {
                        Name = nic.Name,
                        DeviceName = nic.Description,
                        Guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(nic.Id))).ToString("B").ToUpper()
                    }).ToList();
                }
            }
        }

        public INetSharingConfiguration get_INetSharingConfigurationForINetConnection(INetConnectionProps connection)
        {
            lock (Sharing)
            {
                INetSharingConfiguration configuration;
                if (!Sharing.TryGetValue(connection.Guid, out configuration))
                    Sharing[connection.Guid] = configuration = new INetSharingConfiguration();
                return configuration;
            }
        }
    }
}
