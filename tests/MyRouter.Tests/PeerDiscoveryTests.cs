/*
 * Builds both namespaces and the veth link with the ip tool, keeps a handle to the test thread's
 * own network namespace, and moves threads between namespaces with setns. The peer socket is
 * created on a short-lived thread that joins mr-b, so only that thread changes namespace. The test
 * thread joins mr-a before building the window, so the window's sockets are bound there. Discovery
 * then runs on ASCII broadcasts on port 5050: the window announces itself, the test replies as
 * peer-b, and a Disconnect message must remove it. The outer finally returns the thread to its own
 * namespace before deleting both namespaces.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MyRouter.Tests
{
    /// <summary>
    /// Two hosts on a link of their own: network namespaces mr-a (10.199.0.1) and mr-b
    /// (10.199.0.2) joined by a veth pair, made and removed by the test, so that the broadcasts
    /// stay inside them. The ad-hoc window runs in mr-a on the test thread; the peer answers from
    /// a socket made in mr-b.
    /// </summary>
    public class PeerDiscoveryTests : TempFolder
    {
        /// <summary>
        /// libc's setns moves the calling thread only, so each namespace switch below is tied to
        /// the thread that makes it.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int setns(int fd, int nstype);

        /// <summary>
        /// Runs the ip tool, waits for it and fails the test with the exact arguments when it exits
        /// with a nonzero code.
        /// </summary>
        private static void Ip(string arguments)
        {
            using (var ip = Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false }))
            {
                ip.WaitForExit();
                Assert.True(ip.ExitCode == 0, "ip " + arguments);
            }
        }

        private static void Enter(string path)
        {
            // Opens the namespace file and joins it with the network namespace type; a nonzero
            // return fails the test.
            using (var ns = new FileStream(path, FileMode.Open, FileAccess.Read))
                Assert.Equal(0, setns(ns.SafeFileHandle.DangerousGetHandle().ToInt32(), 0x40000000));
        }

        private static UdpClient PeerSocketIn(string netns)
        {
            UdpClient peer = null;
            // The switch happens on a separate thread so the test thread stays where it is until
            // it joins mr-a itself.
            var thread = new Thread(() =>
            {
                Enter("/var/run/netns/" + netns);
                // The socket is created inside mr-b, so it stays bound there after the thread
                // ends; it binds port 5050, the port the broadcasts use.
                peer = new UdpClient(5050) { EnableBroadcast = true };
                // A 5000 ms receive timeout makes a missing broadcast fail the test instead of
                // hanging it.
                peer.Client.ReceiveTimeout = 5000;
            });
            thread.Start();
            thread.Join();
            // Join guarantees peer is assigned before it is returned.
            return peer;
        }

        private static string Receive(UdpClient socket)
        {
            IPEndPoint from = null;
            // Takes one datagram from any sender and decodes it as ASCII.
            return Encoding.ASCII.GetString(socket.Receive(ref from));
        }

        [Fact]
        public void PeersAreListedWhenTheyArriveAndRemovedWhenTheyLeave()
        {
            Ip("netns add mr-a");
            Ip("netns add mr-b");
            // The thread's own namespace is opened before anything changes, so the finally block
            // can return to it.
            var home = new FileStream("/proc/thread-self/ns/net", FileMode.Open, FileAccess.Read);
            try
            {
                // The veth pair starts in the current namespace; each end is then moved into its
                // own namespace.
                Ip("link add mr-a0 type veth peer name mr-b0");
                foreach (string side in new[] { "a", "b" })
                {
                    Ip("link set mr-" + side + "0 netns mr-" + side);
                    Ip("-n mr-" + side + " addr add 10.199.0." + (side == "a" ? 1 : 2) + "/24 dev mr-" + side + "0");
                    Ip("-n mr-" + side + " link set lo up");
                    Ip("-n mr-" + side + " link set mr-" + side + "0 up");
                    // A default route over the veth end is added in each namespace, alongside
                    // bringing lo and the link up.
                    Ip("-n mr-" + side + " route add default dev mr-" + side + "0");
                }
                using (UdpClient peer = PeerSocketIn("mr-b"))
                {
                    Enter("/var/run/netns/mr-a");
                    // The license flag and the update check are changed before the window is built
                    // and restored in the outer finally.
                    Program.MyLicense.Licensed = true;
                    // The update check at load has tests of its own.
                    SettingsClassEntity.AutoCheckUpdate = false;
                    var window = new AdHocMainForm();
                    try
                    {
                        window.Show();
                        var peersWindow = Ui.Get<frmAvailablePeers>(window, "fileSharingFrm");
                        ListView peers = peersWindow.lstPeersConnectedExplorer;
                        // The window announces itself with an Arrive broadcast as soon as it is
                        // shown.
                        Assert.StartsWith("Arrive: ", Receive(peer));

                        // 14 is the byte length of Arrive: peer-b, so the whole text is sent.
                        peer.Send(Encoding.ASCII.GetBytes("Arrive: peer-b"), 14, new IPEndPoint(IPAddress.Broadcast, 5050));
                        Ui.PumpUntil(() => peers.Items.Cast<ListViewItem>().Any(i => i.Text == "peer-b"));
                        ListViewItem listed = peers.Items.Cast<ListViewItem>().Single(i => i.Text == "peer-b");
                        // The second column of the listed peer must hold the sender's address in
                        // mr-b.
                        Assert.Equal("10.199.0.2", listed.SubItems[1].Text);
                        // The window answers the peer's arrival with another Arrive broadcast.
                        Assert.StartsWith("Arrive: ", Receive(peer));
                        // The peers window, where the peer that F1 sends to is chosen.
                        Assert.True(Ui.Get<Control>(window, "fileTransferBtn").Visible);
                        // Clicking the transfer button must show the peers window.
                        Ui.Click(window, "fileTransferBtn_Click");
                        Assert.True(peersWindow.Visible);

                        // 10 is the byte length of Disconnect; the peer must then leave the list.
                        peer.Send(Encoding.ASCII.GetBytes("Disconnect"), 10, new IPEndPoint(IPAddress.Broadcast, 5050));
                        Ui.PumpUntil(() => !peers.Items.Cast<ListViewItem>().Any(i => i.Text == "peer-b"));
                        Assert.DoesNotContain(peers.Items.Cast<ListViewItem>(), i => i.Text == "peer-b");
                    }
                    finally
                    {
                        // Both listeners of UnlockFeatures end only by an error.
                        window.receivingClient.Close();
                        // Stopping the listener on 8090 is expected to raise exactly one message,
                        // which is collected so it does not block the test.
                        Ui.MessagesOf(() => Ui.StopListening(8090), 1);
                        window.Dispose();
                    }
                }
            }
            finally
            {
                // Restored even on failure, so later tests in the same process see the defaults.
                Program.MyLicense.Licensed = false;
                SettingsClassEntity.AutoCheckUpdate = true;
                // The thread returns to its own namespace before ip is run again and before other
                // tests run on it.
                setns(home.SafeFileHandle.DangerousGetHandle().ToInt32(), 0x40000000);
                home.Dispose();
                // Deleting both namespaces also removes the veth pair that was moved into them.
                Ip("netns del mr-a");
                Ip("netns del mr-b");
            }
        }
    }
}
