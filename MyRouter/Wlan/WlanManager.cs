/*
 * Turns the static WlanHostedNetwork events into instance events and passes start, stop and
 * settings calls straight through. Each instance subscribes its own handlers in the constructor.
 */
using System;
using WlanHostedNetworkApi;

namespace MyRouter.Wlan
{
    /// <summary>
    /// Controls the WLAN hosted network and raises its start/stop and station events.
    /// </summary>
    public class WlanManager
    {
        public event EventHandler HostedNetworkStarted;
        public event EventHandler HostedNetworkStopped;
        public event EventHandler StationJoin;
        public event EventHandler StationLeave;

        public WlanManager()
        {
            WlanHostedNetwork.StateChanged += (sender, e) =>
            {
                // The Started state, read when the event fires, chooses which event is raised.
                EventHandler handler = WlanHostedNetwork.Started ? HostedNetworkStarted : HostedNetworkStopped;
                // Copying the handler to a local keeps it from changing between the null check and
                // the call.
                if (handler != null)
                    handler(this, EventArgs.Empty);
            };
            WlanHostedNetwork.PeerStateChanged += (macAddress, joined) =>
            {
                EventHandler handler = joined ? StationJoin : StationLeave;
                if (handler != null)
                    handler(new WlanStation(macAddress), EventArgs.Empty);
            };
        }

        public bool IsHostedNetworkStarted
        {
            get { return WlanHostedNetwork.Started; }
        }

        public void SetConnectionSettings(string ssid, int maxNumberOfPeers)
        {
            WlanHostedNetwork.SetConnectionSettings(ssid, maxNumberOfPeers);
        }

        public void SetSecondaryKey(string passKey)
        {
            WlanHostedNetwork.SetSecondaryKey(passKey);
        }

        public void StartHostedNetwork()
        {
            WlanHostedNetwork.StartUsing();
        }

        public void StopHostedNetwork()
        {
            WlanHostedNetwork.StopUsing();
        }
    }
}
