// Stand-in for the Windows WLAN hosted-network API (WlanHostedNetwork* of wlanapi.dll), which this
// machine lacks: it keeps the SSID, key, peer limit and state, and notifies every listener when
// the network starts or stops, on a thread of its own as the real API does. There is no radio, so
// no station ever joins: PeerStateChanged (a station's MAC address, joined or left) never fires.
using System;
using System.Threading;

namespace WlanHostedNetworkApi
{
    public static class WlanHostedNetwork
    {
        private static readonly object Sync = new object();

        private static string Ssid;
        private static int MaxNumberOfPeers;
        private static string SecondaryKey;
        public static bool Started { get; private set; }

        public static event EventHandler StateChanged;
        public static event Action<string, bool> PeerStateChanged;

        public static void SetConnectionSettings(string ssid, int maxNumberOfPeers)
        {
            if (string.IsNullOrEmpty(ssid) || ssid.Length > 32 || maxNumberOfPeers < 1 || maxNumberOfPeers > 100)
                throw new ArgumentException("The parameter is incorrect");
            lock (Sync)
            {
                Ssid = ssid;
                MaxNumberOfPeers = maxNumberOfPeers;
            }
        }

        public static void SetSecondaryKey(string key)
        {
            if (key == null || key.Length < 8 || key.Length > 64)
                throw new ArgumentException("The parameter is incorrect");
            SecondaryKey = key;
        }

        public static void StartUsing()
        {
            lock (Sync)
            {
                if (Ssid == null || SecondaryKey == null)
                    throw new InvalidOperationException("The hosted network is not configured");
                if (Started)
                    return;
                Started = true;
            }
            Notify(() => StateChanged?.Invoke(null, EventArgs.Empty));
        }

        public static void StopUsing()
        {
            lock (Sync)
            {
                if (!Started)
                    return;
                Started = false;
            }
            Notify(() => StateChanged?.Invoke(null, EventArgs.Empty));
        }

        private static void Notify(Action notification)
        {
            ThreadPool.QueueUserWorkItem(state => notification());
        }
    }
}
