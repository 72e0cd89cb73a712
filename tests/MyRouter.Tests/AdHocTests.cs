using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NativeWifi;
using Xunit;

namespace MyRouter.Tests
{
    /// <summary>
    /// xUnit creates one instance per test, so each test gets its own StandIns and temporary
    /// folder.
    /// </summary>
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

        /// <summary>
        /// The window is returned already shown with its first ad loaded, so later asserts do not
        /// race the ad download. The caller must dispose it.
        /// </summary>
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
            // Single checks that there is exactly one simulated interface. That interface is
            // static and shared, so the handler is attached only for this test and removed in
            // finally.
            WlanClient.WlanInterface wlan = new WlanClient().Interfaces.Single();
            string connected = null, profileXml = null;
            WlanClient.WlanInterface.WlanConnectionNotificationEventHandler notified = (data, connection) =>
            {
                // connected holds the profile of the last ConnectionComplete, and any other code,
                // such as Disconnected, resets it to null. profileXml keeps the last XML that was
                // not null, because Disconnected carries none.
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

                    // With "Home" typed, the window connects a profile named MyRouter-adhoc. Its
                    // SSID hex is that of "MyRouter_Home", and it has no encryption.
                    Assert.Equal("MyRouter-adhoc", connected);
                    Assert.Contains("<hex>" + MyRouter.Wlan.WlanUtils.ConvertToHex("MyRouter_Home").ToUpper() + "</hex>", profileXml);
                    Assert.Contains("<encryption>none</encryption>", profileXml);
                    Assert.True(Ui.Get<Control>(form, "btnDisconnect").Visible);

                    Ui.Click(form, "BtnDisconnectClick");
                    Assert.Null(connected);
                    Assert.True(Ui.Get<Control>(form, "btnConnect").Visible);
                    // Connecting to that name afterwards fails with "Element not found", which
                    // shows that the window deleted the profile on disconnect.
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
            // In the free version the encryption box is disabled, the ad is shown and file
            // transfer is hidden. The test sets the encryption directly anyway, to reach each
            // password rule.
            using (var form = ShownAdHocWindow())
            {
                var encryption = Ui.Get<ComboBox>(form, "encryptionSettings");
                Assert.False(encryption.Enabled);
                Assert.True(Ui.Get<Control>(form, "adDisplay1").Visible);
                Assert.False(Ui.Get<Control>(form, "fileTransferBtn").Visible);

                Ui.Get<TextBox>(form, "txtWiFiName").Text = "Home";
                encryption.SelectedItem = "WEP";
                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "123456";
                // With WEP, a 6-character password is rejected with one message, and 5 characters
                // then pass ValidateFields with no message.
                Assert.Equal("Password must be exactly 5 or 13 characters long" + Environment.NewLine,
                    Ui.MessagesOf(() => Ui.Click(form, "BtnConnectClick")).Single());

                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "12345";
                Assert.Empty(Ui.MessagesOf(() => Ui.Call(form, "ValidateFields")));

                encryption.SelectedItem = "TKIP";
                Ui.Get<TextBox>(form, "txtWiFiPassword").Text = "1234567";
                // 33 characters is one over the 32-character name limit, and 7 is one under TKIP's
                // 8-character minimum. Both problems are reported in one message.
                Ui.Get<TextBox>(form, "txtWiFiName").Text = new string('x', 33);
                string message = Ui.MessagesOf(() => Ui.Call(form, "ValidateFields")).Single();
                Assert.Contains("The password must be at least 8 characters long.", message);
                Assert.Contains("not be longer than 32 characters", message);
                Ui.Click(form, "BtnDisconnectClick");
            }
        }

        [Fact]
        public void FeedbackMailsThisMachinesCardsAndGivesTheWindowBack()
        {
            // This machine's Ethernet cards, as Linux lists them.
            string[] cards = Directory.GetDirectories("/sys/class/net")
                .Where(c => File.ReadAllText(Path.Combine(c, "type")).Trim() == "1" && !Directory.Exists(Path.Combine(c, "wireless")))
                .Select(Path.GetFileName).ToArray();
            using (var smtp = new StandIns(web: false, smtp: true))
            using (var form = ShownAdHocWindow())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // The tick treats the existence of this folder as the sign that the mail was sent.
                string mail = Path.Combine(smtp.Folder, "mail");
                bool asked = false, buttonsBack = false;
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // In the dialog: "click here", then its close button once the mail is sent and the
                // buttons are back.
                timer.Tick += (sender, e) =>
                {
                    // The first tick that sees the dialog clicks its link. Later ticks close the
                    // dialog once the mail folder exists and btnClose is visible again, or after
                    // 20 s regardless, so a failed send cannot hang the test. buttonsBack records
                    // which of the two cases happened.
                    var feedback = Application.OpenForms.OfType<FrmMyRouterSendFeedback>().FirstOrDefault(f => f.Visible);
                    if (feedback != null && !asked)
                        Ui.Call(feedback, "linkLabel1_LinkClicked", feedback, null);
                    else if (feedback != null)
                    {
                        buttonsBack = Directory.Exists(mail) && Ui.Get<Control>(feedback, "btnClose").Visible;
                        if (buttonsBack || watch.ElapsedMilliseconds > 20000)
                            Ui.Click(feedback, "BtnCloseClick");
                    }
                    // This is set after the branches, so the link is clicked only on the first
                    // tick that sees the dialog.
                    asked |= feedback != null;
                };
                timer.Start();
                // The click opens the feedback dialog and blocks here while the timer's ticks
                // drive that dialog.
                Ui.Click(form, "BtnSendFeedbackMyRouterClick");

                // The body must name each Ethernet card found above, followed by <br />.
                string sent = smtp.Mails(1).Single();
                Assert.Contains("Operating System Details", sent);
                Assert.Contains("RAM:", sent);
                Assert.All(cards, card => Assert.Contains(card + "<br />", sent));
                Assert.True(buttonsBack);
                // The main window must be enabled again after the dialog closes.
                Assert.True(form.Enabled);
            }
        }

        // The two sides of a transfer run in two programs: each is tested against a peer that
        // speaks the other side's part, since Mono's windows break when two threads paint at once.
        private static readonly byte[] Photo = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
        /// <summary>
        /// The header is FILEDATA, the length 300000, the length 9 of "photo.bin", then the Base64
        /// of that name, each part followed by a colon.
        /// </summary>
        private static readonly string PhotoHeader = "FILEDATA:300000:9:" + Convert.ToBase64String(Encoding.UTF8.GetBytes("photo.bin")) + ":";

        /// <summary>
        /// This is a single Receive of up to 512 bytes, read as ASCII. Each side sends one short
        /// command and waits for the answer, so one read takes the whole message; a closed peer
        /// gives an empty string.
        /// </summary>
        private static string Read(Socket socket)
        {
            var buffer = new byte[512];
            return Encoding.ASCII.GetString(buffer, 0, socket.Receive(buffer));
        }

        /// <summary>
        /// Acts on the first window of type T that has been open for 50 ms and is ready, on its
        /// own thread, as its user would, without running this thread's message loop.
        /// </summary>
        private static void Answer<T>(Action<T> action, Func<T, bool> ready) where T : Form
        {
            // Each window is timed from the first pass that sees it, so the action only runs on a
            // window that has been shown for at least 50 ms. The loop polls every 10 ms for about
            // 10 s in all.
            var opened = new Dictionary<T, System.Diagnostics.Stopwatch>();
            for (int i = 0; i < 1000; i++, Thread.Sleep(10))
            {
                foreach (T window in Application.OpenForms.OfType<T>().Where(w => w.Visible).ToList())
                {
                    if (!opened.ContainsKey(window))
                        opened[window] = System.Diagnostics.Stopwatch.StartNew();
                    else if (opened[window].ElapsedMilliseconds >= 50 && ready(window))
                    {
                        // BeginInvoke queues the action on the window's own thread without waiting
                        // for it, so this method returns at once.
                        window.BeginInvoke((MethodInvoker)(() => action(window)));
                        return;
                    }
                }
            }
            Assert.Fail("no ready " + typeof(T).Name);
        }

        [Fact]
        public void FileSentToAPeerArrivesIntactAfterItIsAccepted()
        {
            string source = Path.Combine(Folder, "photo.bin");
            File.WriteAllBytes(source, Photo);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string header = null;
            var received = new MemoryStream();
            // The receiving side: it accepts, then asks for the header and for the data.
            var peer = new Thread(() =>
            {
                try
                {
                    using (Socket socket = listener.AcceptSocket())
                    {
                        socket.ReceiveTimeout = 10000;
                        socket.Send(Encoding.ASCII.GetBytes("SEND_FILE_DATA"));
                        header = Read(socket);
                        socket.Send(Encoding.ASCII.GetBytes("SEND_FILE"));
                        var buffer = new byte[65536];
                        // The loop reads until all 300000 bytes are in or the sender closes and
                        // Receive returns 0. The write runs after each read, so the last length,
                        // even zero, is written too.
                        for (int length = 1; received.Length < Photo.Length && length > 0; received.Write(buffer, 0, length))
                            length = socket.Receive(buffer);
                        socket.Send(Encoding.ASCII.GetBytes("COMPLETE"));
                    }
                }
                catch (SocketException) { }
            });
            peer.Start();

            // What F1 does once a file and a peer are chosen.
            List<string> errors;
            // This client stands for the connection F1 would have opened to the chosen peer, and
            // both dialogs are given it.
            using (var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The transfer window is closed once it says "Close", a tick after it was seen.
                var seen = new HashSet<TProgress>();
                // A TProgress is only recorded when it is first seen. On a later tick, if it shows
                // Close, it is given OK, which ends its ShowDialog.
                timer.Tick += (sender, e) =>
                {
                    foreach (TProgress progress in Application.OpenForms.OfType<TProgress>().ToList())
                        if (!seen.Add(progress) && Ui.Get<Button>(progress, "button1").Text == "Close")
                            progress.DialogResult = DialogResult.OK;
                };
                timer.Start();
                // Any message box during the prompt or the transfer counts as an error. The prompt
                // must close with OK before the transfer dialog opens.
                errors = Ui.MessagesOf(() =>
                {
                    using (var prompt = new PromptDialog(true, client, "127.0.0.1"))
                        Assert.Equal(DialogResult.OK, prompt.ShowDialog());
                    using (var progress = new TProgress(true, client, "127.0.0.1", source))
                        progress.ShowDialog();
                });
            }
            // The test waits up to 10 s for the peer to finish reading and send COMPLETE before
            // the header and bytes are checked.
            peer.Join(10000);
            listener.Stop();

            Assert.Empty(errors);
            Assert.Equal(PhotoHeader, header);
            Assert.Equal(Photo, received.ToArray());
        }

        /// <summary>
        /// The receiving side's socket of a transfer whose sender offers the photo, sends its first
        /// 1000 bytes, then does what follows.
        /// </summary>
        private static Socket PartlySendingPeer(Action<Socket> then)
        {
            // The caller gets the accepted socket as the receiving end, while a thread plays the
            // sender. The thread answers the first request with the header and the second with
            // 1000 of the 300000 bytes, then runs then.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 };
            sender.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(() =>
            {
                // Each Read waits, for up to the 10 s ReceiveTimeout, for the receiver's request
                // before anything is sent.
                Read(sender);
                sender.Send(Encoding.ASCII.GetBytes(PhotoHeader));
                Read(sender);
                sender.Send(Photo, 1000, SocketFlags.None);
                then(sender);
            }).Start();
            Socket accepted = listener.AcceptSocket();
            // Stopping the listener leaves the socket it already accepted open.
            listener.Stop();
            return accepted;
        }

        [Fact]
        public void FileCutShortByItsSenderEndsTheTransferWithAnError()
        {
            // The sender closes after 1000 bytes, so the transfer must end with exactly one
            // message that says so.
            using (var progress = new TProgress(true, PartlySendingPeer(sender => sender.Close()), Folder))
            {
                var errors = Ui.MessagesOf(progress.Show, 1);
                Assert.Contains("closed before the whole file arrived", errors.Single());
            }
        }

        [Fact]
        public void StoppedTransferClosesItsConnection()
        {
            // sending tells the test that the sender has sent its 1000 bytes, and done tells it
            // that the sender has finished waiting for the close.
            var sending = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            bool closed = false;
            using (var progress = new TProgress(true, PartlySendingPeer(sender =>
            {
                sending.Set();
                // A Receive of 0 bytes means the receiving side closed its socket. An exception
                // instead leaves closed false.
                try { closed = sender.Receive(new byte[16]) == 0; } catch (SocketException) { }
                sender.Close();
                done.Set();
            }), Folder))
            {
                progress.Show();
                Ui.PumpUntil(() => sending.IsSet);
                // Clicking button1 mid-transfer stops the transfer, and the sender must then see
                // the connection closed within 15 s.
                Ui.Click(progress, "button1_Click");
                Assert.True(done.Wait(15000));
            }
            Assert.True(closed);
        }

        [Fact]
        public void FileReceivedIsSavedIntactAfterItIsAccepted()
        {
            // The receiving form's folder prompt is pointed at this folder, and the file must
            // arrive there under its own name.
            string inbox = Directory.CreateDirectory(Path.Combine(Folder, "inbox")).FullName;
            using (var receiver = new AdHocMainForm())
            {
                // The listener that UnlockFeatures starts; its windows run on its thread.
                new Thread(receiver.HandleIncomingFile).Start();
                var sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 };
                // The connection is retried while the message loop is pumped, until the listener
                // on port 8090 accepts.
                Ui.PumpUntil(() =>
                {
                    try { sender.Connect(IPAddress.Loopback, 8090); } catch (SocketException) { }
                    return sender.Connected;
                });
                using (sender)
                {
                    // The prompt opens on the listener's thread. Once it has an AcceptButton, its
                    // one text box is given the inbox path and the prompt is accepted.
                    Answer<PromptDialog>(prompt =>
                    {
                        prompt.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single().Text = inbox;
                        ((Button)prompt.AcceptButton).PerformClick();
                    }, prompt => prompt.AcceptButton != null);
                    // From here the test plays the sender's part of the exchange, which ends with
                    // the receiver's COMPLETE.
                    Assert.Equal("SEND_FILE_DATA", Read(sender));
                    sender.Send(Encoding.ASCII.GetBytes(PhotoHeader));
                    Assert.Equal("SEND_FILE", Read(sender));
                    sender.Send(Photo);
                    Assert.Equal("COMPLETE", Read(sender));
                }
                // The progress window also runs on the listener's thread, and it is closed once
                // its button shows Close.
                Answer<TProgress>(progress => progress.DialogResult = DialogResult.OK, progress => Ui.Get<Button>(progress, "button1").Text == "Close");
                // The listener ends only by an error, which it shows.
                Ui.MessagesOf(() => Ui.StopListening(8090), 1);
            }
            // The saved file must match the sent bytes exactly.
            Assert.Equal(Photo, File.ReadAllBytes(Path.Combine(inbox, "photo.bin")));
        }
    }
}
