/*
 * Wraps the WLAN hosted network and Windows connection sharing behind one start/stop pair. Start
 * first stops, then finds the chosen connection by Guid, starts the hosted network and shares that
 * connection as public. Stop later disables the shared configuration that Start keeps.
 */
using System.Collections.Generic;
using System.Linq;
using MyRouter.Wlan;
using NETCONLib;

namespace MyRouter.Host
{
    /// <summary>
    /// Starts the hosted network and shares the chosen connection with it (Internet Connection
    /// Sharing); Stop undoes both.
    /// </summary>
    public class MyRouterHost
    {
        private readonly WlanManager _wlanManager = new WlanManager();
        private readonly NetSharingManager _sharingManager = new NetSharingManager();
        private INetSharingConfiguration _sharedConnection;

        public bool IsStarted()
        {
            return _wlanManager.IsHostedNetworkStarted;
        }

        public IEnumerable<SharableConnection> GetSharableConnections()
        {
            // ToList takes a snapshot, so the connections are enumerated once, here.
            return _sharingManager.EnumEveryConnection.Select(connection => new SharableConnection
            {
                Name = connection.Name,
                DeviceName = connection.DeviceName,
                Guid = connection.Guid
            }).ToList();
        }

        public void SetConnectionSettings(string ssid, int maxPeers)
        {
            _wlanManager.SetConnectionSettings(ssid, maxPeers);
        }

        public void SetPassword(string password)
        {
            _wlanManager.SetSecondaryKey(password);
        }

        public bool Start(SharableConnection sharableConnection)
        {
            // Stopping first disables any sharing left from a previous Start, so at most one
            // connection is shared.
            Stop();
            INetConnectionProps connection = _sharingManager.EnumEveryConnection.FirstOrDefault(c => c.Guid == sharableConnection.Guid);
            // An unknown Guid returns false, with the hosted network already stopped by Stop.
            if (connection == null)
                return false;
            _wlanManager.StartHostedNetwork();
            _sharedConnection = _sharingManager.get_INetSharingConfigurationForINetConnection(connection);
            _sharedConnection.EnableSharing(tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PUBLIC);
            return true;
        }

        public void Stop()
        {
            if (_sharedConnection != null)
            {
                _sharedConnection.DisableSharing();
                // Cleared so that a second Stop does not disable sharing again.
                _sharedConnection = null;
            }
            _wlanManager.StopHostedNetwork();
        }
    }
}
