// Stand-in for the Windows Firewall COM library (NetFwTypeLib), which this machine lacks: it keeps
// the list of authorized applications for this process.
using System.Collections.Generic;

namespace NetFwTypeLib
{
    public enum NET_FW_SCOPE_ { NET_FW_SCOPE_ALL = 0, NET_FW_SCOPE_LOCAL_SUBNET = 1, NET_FW_SCOPE_CUSTOM = 2 }

    public enum NET_FW_IP_VERSION_ { NET_FW_IP_VERSION_V4 = 0, NET_FW_IP_VERSION_V6 = 1, NET_FW_IP_VERSION_ANY = 2 }

    public class NetFwAuthorizedApplication
    {
        public string Name { get; set; }
        public string ProcessImageFileName { get; set; }
        public NET_FW_SCOPE_ Scope { get; set; }
        public NET_FW_IP_VERSION_ IpVersion { get; set; }
        public bool Enabled { get; set; }
    }

    public class NetFwMgr
    {
        private static readonly Dictionary<string, NetFwAuthorizedApplication> Applications = new Dictionary<string, NetFwAuthorizedApplication>();

        /// <summary>
        /// The authorized applications by image file name; adding one for the same file replaces it.
        /// </summary>
        public IDictionary<string, NetFwAuthorizedApplication> AuthorizedApplications
        {
            get { return Applications; }
        }
    }
}
