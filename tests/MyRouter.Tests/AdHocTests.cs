using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using NativeWifi;
using Xunit;

namespace MyRouter.Tests
{
    public class AdHocTests : TempFolder, IDisposable
    {
        // The free window downloads its ad until it has one, and checks for updates.
        private readonly StandIns _standIns = new StandIns();

        public new void Dispose()
        {
            _standIns.Dispose();
            SettingsClassEntity.AutoCheckUpdate = true;
            base.Dispose();
        }

        private static AdHocMainForm ShownAdHocWindow()
        {
            // The update check at load has tests of its own.
            SettingsClassEntity.AutoCheckUpdate = false;
            var form = new AdHocMainForm();
            form.Show();
            AdTest.AdDisplay ad = Ui.Get<AdTest.AdDisplay>(form, "adDisplay1");
            Ui.PumpUntil(() => Ui.Get<PictureBox>(ad, "_adPicture").Image != null);
            // No new ad after this test, when the ad server's stand-in has stopped.
            Ui.Get<AdTest.AdInfo>(ad, "_adInfo")._timer.Enabled = false;
            return form;
        }

        [Fact]
        public void WindowConnectsAndDisconnectsWithTheStoredProfile()
        {
            WlanClient.WlanInterface wlan = new WlanClient().Interfaces.Single();
            string connected = null, profileXml = null;
            WlanClient.WlanInterface.WlanConnectionNotificationEventHandler notified = (data, connection) =>
            {
                connected = data.notificationCode == NativeWifi.Wlan.WlanNotificationCodeAcm.ConnectionComplete ? connection.profileName : null;
                profileXml = connection.profileXml ?? profileXml;
            };
            wlan.WlanConnectionNotification += notified;
            try
            {
                using (var form = ShownAdHocWindow())
                {
                    Ui.Get<TextBox>(form, "txtWiFiName").Text = "Home";
                    Ui.Click(form, "BtnConnectClick");

                    Assert.Equal("MyRouter-adhoc", connected);
                    Assert.Contains("<hex>" + MyRouter.Wlan.WlanUtils.ConvertToHex("MyRouter_Home").ToUpper() + "</hex>", profileXml);
                    Assert.Contains("<encryption>none</encryption>", profileXml);
                    Assert.True(Ui.Get<Control>(form, "btnDisconnect").Visible);

                    Ui.Click(form, "BtnDisconnectClick");
                    Assert.Null(connected);
                    Assert.True(Ui.Get<Control>(form, "btnConnect").Visible);
                    var deleted = Assert.ThrowsAny<Exception>(() => wlan.Connect(NativeWifi.Wlan.WlanConnectionMode.Profile, NativeWifi.Wlan.Dot11BssType.Any, "MyRouter-adhoc"));
                    Assert.Equal("Element not found", deleted.Message);
                }
            }
            finally
            {
                wlan.WlanConnectionNotification -= notified;
            }
        }

        [Fact]
        public void FreeVersionIsLimitedAndPasswordsAreCheckedByEncryption()
        {
            using (var form = ShownAdHocWindow())
            {
                var encryption = Ui.Get<ComboBox>(form, "encryptionSettings");
                Assert.False(encryption.Enabled);
                Assert.True(Ui.Get<Control>(form, "adDisplay1").Visible);

                Ui.Get<TextBox>(form, "txtWiFiName").Text = "Home";
                encryption.SelectedItem = "WEP";
                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "123456";
                Assert.Equal("Password must be exactly 5 or 13 characters long" + Environment.NewLine,
                    Ui.MessagesOf(() => Ui.Click(form, "BtnConnectClick")).Single());

                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "12345";
                Assert.Empty(Ui.MessagesOf(() => Ui.Call(form, "ValidateFields")));

                encryption.SelectedItem = "TKIP";
                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "1234567";
                Ui.Get<TextBox>(form, "txtWiFiName").Text = new string('x', 33);
                string message = Ui.MessagesOf(() => Ui.Call(form, "ValidateFields")).Single();
                Assert.Contains("The password must be at least 8 characters long.", message);
                Assert.Contains("not be longer than 32 characters", message);
                Ui.Click(form, "BtnDisconnectClick");
            }
        }

        [Fact]
        public void FileSentToAPeerArrivesIntactAfterItIsAccepted()
        {
            string source = Path.Combine(Folder, "photo.bin");
            byte[] content = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(source, content);
            string inbox = Directory.CreateDirectory(Path.Combine(Folder, "inbox")).FullName;

            var errors = new System.Collections.Generic.List<string>();
            using (var receiver = new AdHocMainForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Windows are answered once, on their own thread, after a tick open (as in
                // Ui.MessagesOf); transfer windows left after 20 s (a broken transfer) are closed.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                var seen = new System.Collections.Generic.HashSet<Form>();
                var answered = new System.Collections.Generic.HashSet<Form>();
                // The receiving side: the listener that UnlockFeatures starts, answered like its user.
                new Thread(receiver.HandleIncomingFile).Start();
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !seen.Add(f) && f.Visible).ToList())
                    {
                        if (open is PromptDialog && open.AcceptButton != null && answered.Add(open))
                            open.BeginInvoke((MethodInvoker)(() =>
                            {
                                open.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single().Text = inbox;
                                ((Button)open.AcceptButton).PerformClick();
                            }));
                        else if (open is TProgress && (Ui.Get<Button>(open, "button1").Text == "Close" || watch.Elapsed.TotalSeconds > 20) && answered.Add(open))
                            open.BeginInvoke((MethodInvoker)(() => open.DialogResult = DialogResult.OK));
                    }
                };
                timer.Start();
                Thread.Sleep(200);

                // The sending side: what F1 does once a file and a peer are chosen.
                var client = new TcpClient("127.0.0.1", 8090);
                errors.AddRange(Ui.MessagesOf(() =>
                {
                    using (var prompt = new PromptDialog(true, client, "127.0.0.1"))
                        Assert.Equal(DialogResult.OK, prompt.ShowDialog());
                    using (var progress = new TProgress(true, client, "127.0.0.1", source))
                        progress.ShowDialog();
                    Ui.PumpUntil(() => File.Exists(Path.Combine(inbox, "photo.bin")) && new FileInfo(Path.Combine(inbox, "photo.bin")).Length == content.Length);
                    client.Close();
                }));
                // The listener ends only by an error, which it shows.
                Ui.MessagesOf(() => Ui.StopListening(8090), 1);
            }
            Assert.Empty(errors);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(inbox, "photo.bin")));
        }
    }
}
