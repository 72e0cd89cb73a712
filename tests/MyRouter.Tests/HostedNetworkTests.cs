/*
 * Drives the hosted Wi-Fi network end to end, through MyRouterHost and WlanManager and through the
 * main form, and checks what it changes in Windows. It checks internet connection sharing on the
 * chosen adapter, the Run registry value for the current user and the encrypted settings file. The
 * form tests set control values and invoke handlers through the Ui helpers. Starting and stopping
 * finish after the click returns, so they pump messages with Ui.PumpUntil until the status
 * changes. At least one sharable connection must exist, because First() throws otherwise.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MyRouter.Host;
using MyRouter.Wlan;
using Xunit;

namespace MyRouter.Tests
{
    public class HostedNetworkTests : TempFolder
    {
        /// <summary>
        /// Per-user autostart key: saving with the startup box checked must write a MyRouter value
        /// here, and unchecking must remove it.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void HostStartsTheNetworkSharingTheConnectionAndStopsIt()
        {
            var host = new MyRouterHost();
            var manager = new WlanManager();
            var started = new ManualResetEventSlim();
            var stopped = new ManualResetEventSlim();
            // The events are turned into wait handles because the WLAN notifications arrive after
            // Start and Stop return; each wait below allows 5000 ms.
            manager.HostedNetworkStarted += (sender, e) => started.Set();
            manager.HostedNetworkStopped += (sender, e) => stopped.Set();
            SharableConnection connection = host.GetSharableConnections().First();
            var sharing = new NETCONLib.NetSharingManager();
            // The NETCONLib entry is matched to the sharable connection by GUID, so that its
            // sharing configuration can be read during and after the run.
            var props = sharing.EnumEveryConnection.First(c => c.Guid == connection.Guid);

            // A start with an invented connection must fail and leave the host stopped; it runs
            // before any SSID or password is set.
            Assert.False(host.Start(new SharableConnection { Name = "none", Guid = "{00000000-0000-0000-0000-000000000000}" }));
            Assert.False(host.IsStarted());

            // Connection settings and the password are given before Start, which must then succeed
            // on the real connection.
            host.SetConnectionSettings("MyRouterTest", 5);
            host.SetPassword("password1");
            Assert.True(host.Start(connection));
            Assert.True(host.IsStarted());
            Assert.True(started.Wait(5000));
            // Sharing is read on the internet-side connection itself: it must be enabled while the
            // network runs and disabled again after Stop.
            Assert.True(sharing.get_INetSharingConfigurationForINetConnection(props).SharingEnabled);

            host.Stop();
            Assert.False(host.IsStarted());
            Assert.True(stopped.Wait(5000));
            Assert.False(sharing.get_INetSharingConfigurationForINetConnection(props).SharingEnabled);
        }

        [Fact]
        public void WindowConnectsAndDisconnectsTheHostedNetwork()
        {
            // The using block disposes the main window even when an assertion fails, so later
            // tests do not see it.
            using (var form = Ui.NewMainForm())
            {
                Ui.Get<TextBox>(form, "txtWiFiName").Text = "MyRouterWindow";
                Ui.Get<TextBox>(form, "txtPassword").Text = "password1";
                var status = Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelNetworkStatus");

                Ui.Click(form, "BtnConnectClick");
                // The status text changes only when the network reports that it started, so
                // messages are pumped until it does before asserting.
                Ui.PumpUntil(() => status.Text == "Connected to MyRouterWindow");
                Assert.Equal("Connected to MyRouterWindow", status.Text);
                // While the network runs, the SSID box is locked and the tray icon text shows the
                // running state.
                Assert.False(Ui.Get<TextBox>(form, "txtWiFiName").Enabled);
                Assert.Equal("MyRouter (Running)", Ui.Get<NotifyIcon>(form, "notifyIconMyRouter").Text);

                Ui.Click(form, "BtnDisconeectClick");
                // Disconnect counts as complete once the SSID box is enabled again; the hosted
                // network API must then report it stopped.
                Ui.PumpUntil(() => Ui.Get<TextBox>(form, "txtWiFiName").Enabled);
                Assert.True(Ui.Get<TextBox>(form, "txtWiFiName").Enabled);
                Assert.False(WlanHostedNetworkApi.WlanHostedNetwork.Started);
            }
        }

        [Fact]
        public void WrongFieldsAreRefusedWithTheWindowsMessages()
        {
            using (var form = Ui.NewMainForm())
            {
                // An empty SSID and a 5-character password are both wrong, and one click must
                // report both in its single message.
                Ui.Get<TextBox>(form, "txtWiFiName").Text = string.Empty;
                Ui.Get<TextBox>(form, "txtPassword").Text = "short";

                var messages = Ui.MessagesOf(() => Ui.Click(form, "BtnConnectClick"));
                Assert.Contains("Network Name (SSID) is required.", messages.Single());
                Assert.Contains("Password must be at least 8 characters.", messages.Single());

                // 33 characters is one past the 32 allowed for the SSID; the password is valid, so
                // only the length is refused.
                Ui.Get<TextBox>(form, "txtWiFiName").Text = new string('x', 33);
                Ui.Get<TextBox>(form, "txtPassword").Text = "password1";
                Assert.Contains("can not be longer than 32 characters", Ui.MessagesOf(() => Ui.Click(form, "BtnConnectClick")).Single());

                var internet = Ui.Get<ComboBox>(form, "cmbInternetName");
                // The no-sharing entry is added and selected, to check that it is refused as the
                // internet connection.
                internet.Items.Add("No Internet Sharing");
                internet.SelectedItem = "No Internet Sharing";
                Assert.Equal("Please choose a local internet connection", Ui.MessagesOf(() => Ui.Click(form, "BtnConnectClick")).Single());
                // None of the refused clicks may start the hosted network.
                Assert.False(WlanHostedNetworkApi.WlanHostedNetwork.Started);
            }
        }

        [Fact]
        public void SavedSettingsRewriteTheFileAndTheRunValue()
        {
            // A fresh settings file is created before the form loads, so that the save rewrites a
            // known file.
            SettingsClass.CreateXMLFileSettings();
            using (var form = Ui.NewMainForm())
            {
                var startup = Ui.Get<CheckBox>(form, "cboxEnableWindowsStartup");
                Ui.Get<CheckBox>(form, "cboxEnableLoggingMyRouter").Checked = false;
                startup.Checked = true;

                // Save reports success in exactly one message, and the Run value must then hold
                // this executable's path.
                Assert.Equal("Change Setting Successfully", Ui.MessagesOf(() => Ui.Click(form, "BtnSaveSettingClick")).Single());
                Assert.Equal(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("MyRouter"));
                // The saved file is read back decrypted: the logging box maps to EnableLoggingFile
                // and the startup box to EnableWindowsService.
                string settings = MyRouterTools.AESEncryption.SetDecryptData(File.ReadAllText("MyRouterApp.xml.enc"), "PASSPHRASE_PLACEHOLDER");
                Assert.Contains("<EnableLoggingFile>false</EnableLoggingFile>", settings);
                Assert.Contains("<EnableWindowsService>true</EnableWindowsService>", settings);

                // Saving again with startup unchecked must delete the Run value rather than leave
                // the old path.
                startup.Checked = false;
                Ui.MessagesOf(() => Ui.Click(form, "BtnSaveSettingClick"));
                Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("MyRouter"));
            }
        }

        [Fact]
        public void SpeedDisplayShowsTheTrafficOfTheFirstInterface()
        {
            using (var form = Ui.NewMainForm())
            using (var udp = new System.Net.Sockets.UdpClient())
            {
                // Two calls of the same handler: the first sets a baseline, and the second, after
                // 8000 bytes of UDP to port 9 on loopback and a 100 ms pause, computes the upload
                // figure.
                form.CalcBandwidthSpeed(null, EventArgs.Empty);
                udp.Send(new byte[8000], 8000, "127.0.0.1", 9);
                Thread.Sleep(100);
                form.CalcBandwidthSpeed(null, EventArgs.Empty);

                string upload = Ui.Get<Label>(form, "lbUploadData").Text;
                // Only the shape of the text is checked (a number with an optional fraction, then
                // Bytes or KB), because other traffic changes the value.
                Assert.Matches(@"^\d+(\.\d+)? (Bytes|KB)$", upload);
            }
        }

        [Fact]
        public void NetworkSettingsPersistIntoTheNextWindow()
        {
            using (var form = Ui.NewMainForm())
            {
                // Values typed into the first window must be saved when that window is disposed.
                Ui.Get<TextBox>(form, "txtWiFiName").Text = "RememberedName";
                Ui.Get<NumericUpDown>(form, "numMaxPeers").Value = 7;
            }
            // Reload drops the in-memory settings, so the second window can only see what was
            // stored.
            Properties.Settings.Default.Reload();
            using (var form = Ui.NewMainForm())
            {
                Assert.Equal("RememberedName", Ui.Get<TextBox>(form, "txtWiFiName").Text);
                // MaxPeers is kept as a string, so the 7 set on the up-down control is compared as
                // text.
                Assert.Equal("7", Properties.Settings.Default.MaxPeers);
            }
        }
    }
}
