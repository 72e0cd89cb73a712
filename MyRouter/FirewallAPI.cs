/*
 * Registers a program with Windows Firewall through the NetFwMgr COM object. The entry is keyed by
 * the program path and enabled with the given name, scope and IP version.
 */
using NetFwTypeLib;

namespace MyRouter
{
    /// <summary>
    /// Lets an application through the Windows Firewall.
    /// </summary>
    public class FirewallAPI
    {
        private readonly NetFwMgr _firewallManager = new NetFwMgr();

        public void AuthorizeApplication(string title, string applicationPath, NET_FW_SCOPE_ scope, NET_FW_IP_VERSION_ ipVersion)
        {
            _firewallManager.AuthorizedApplications[applicationPath] = new NetFwAuthorizedApplication
            {
                Name = title,
                ProcessImageFileName = applicationPath,
                Scope = scope,
                IpVersion = ipVersion,
                Enabled = true
            };
        }
    }
}
