/*
 * Runs the network-facing windows against StandIns, which each test builds with its web and mail
 * parts switched on or off, and checks what they send and show. Files written under standIns.Www
 * are served as the update and ad feeds, and standIns.Mails(n) is asked for the n mails a test
 * expects. A test without StandIns checks the failure path. Sending runs on background threads, so
 * each test pumps messages with Ui.PumpUntil until it reaches a visible end state before
 * asserting.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Logger_Handdler;
using Xunit;

namespace MyRouter.Tests
{
    public class ServerTests : TempFolder
    {
        private static void ServeVersion(StandIns standIns, string version, string message)
        {
            // Writes the update feed for updates.example with the given version and description
            // and a High priority.
            File.WriteAllText(Path.Combine(standIns.Www, "updates.example", "UpdateVersion.xml"),
                "<MyRouterUpdate><VersionNumber>" + version + "</VersionNumber><WebsiteLink>http://download.example/</WebsiteLink>" +
                "<Description>" + message + "</Description><UpdatePriority>High</UpdatePriority></MyRouterUpdate>");
        }

        [Fact]
        public void UpdateWindowOffersANewerVersionAndReportsTheOthers()
        {
            using (var standIns = new StandIns())
            {
                // 9.0.0 is newer than the running version, so the window must offer the update.
                ServeVersion(standIns, "9.0.0", "Faster sharing");
                using (var check = new frmCheckUpdate())
                {
                    // Show must raise exactly one message, the feed's description, and the update
                    // button appears once the check finishes.
                    var messages = Ui.MessagesOf(check.Show, 1);
                    Ui.PumpUntil(() => Ui.Get<Control>(check, "btnUpdate").Visible);
                    Assert.Equal(new[] { "Faster sharing" }, messages);
                    Assert.Equal("9.0.0", Ui.Get<Control>(check, "lbReleaseVersionNumber").Text);
                }

                // 1.2.9 is the version also written to the mailing list below, so it counts as no
                // newer version.
                ServeVersion(standIns, "1.2.9", string.Empty);
                using (var check = new frmCheckUpdate())
                {
                    var messages = Ui.MessagesOf(() => check.Show(), 1);
                    // With no newer version, the single message says so and the update button
                    // stays hidden.
                    Assert.Equal(new[] { "No update is available" }, messages);
                    Assert.False(Ui.Get<Control>(check, "btnUpdate").Visible);
                }
            }
            // The feed's last answer is kept for the process (CheckUpdate's shared values); a new
            // start has none.
            new MyRouterTools.CheckUpdate().VersionNumber = null;
            // StandIns is disposed at this point, so the fetch fails and the server error label
            // must appear.
            using (var check = new frmCheckUpdate())
            {
                check.Show();
                Ui.PumpUntil(() => Ui.Get<Control>(check, "lbUserMessagesServerError").Visible);
                Assert.Equal("Server error please try again later", Ui.Get<Control>(check, "lbUserMessagesServerError").Text);
            }
        }

        [Fact]
        public void RegistrationMailsTheUserAndTheAdministrator()
        {
            // Only the mail part is started, since registration sends mail and nothing else.
            using (var standIns = new StandIns(web: false, smtp: true))
            {
                using (var form = Ui.NewMainForm())
                {
                    Ui.Get<TextBox>(form, "txtFullName").Text = "Ann Example";
                    Ui.Get<TextBox>(form, "txtEmailAddress").Text = "ann@example.org";
                    Ui.Click(form, "BtnRegisterNewUserClick");

                    // Two mails are expected: one to the user, naming them, and one to the support
                    // address, carrying the user's email.
                    string[] mails = standIns.Mails(2);
                    Assert.Single(mails, m => m.Contains("To: ann@example.org") && m.Contains("Ann Example"));
                    Assert.Single(mails, m => m.Contains("To: support@hotspot-app.example") && m.Contains("ann@example.org"));
                    // The sending thread ends by hiding the loader image.
                    Ui.PumpUntil(() => !Ui.Get<PictureBox>(form, "pImageBoxSendEmailLoader").Visible);
                    Assert.False(Ui.Get<PictureBox>(form, "pImageBoxSendEmailLoader").Visible);
                    // After registering, the email box is locked.
                    Assert.False(Ui.Get<TextBox>(form, "txtEmailAddress").Enabled);
                }
            }
        }

        /// <summary>
        /// Shows a feedback window with name, email and text already filled, for both feedback
        /// tests.
        /// </summary>
        private static FrmMyRouterSendFeedback FilledFeedbackWindow()
        {
            var feedback = new FrmMyRouterSendFeedback();
            feedback.Show();
            Ui.Get<TextBox>(feedback, "txtFullName").Text = "Bob Example";
            Ui.Get<TextBox>(feedback, "txtEmailAddress").Text = "bob@example.org";
            Ui.Get<TextBox>(feedback, "txtFeedback").Text = "Works well";
            return feedback;
        }

        [Fact]
        public void FeedbackIsMailedAndTheSenderSubscribed()
        {
            using (var standIns = new StandIns(web: true, smtp: true))
            using (var feedback = FilledFeedbackWindow())
            {
                // The click must raise exactly one message, the thank-you.
                var messages = Ui.MessagesOf(() => Ui.Click(feedback, "BtnSendFeedbackClick"), 1);
                // The sending thread ends by closing the window.
                Ui.PumpUntil(() => feedback.IsDisposed);

                Assert.Equal(new[] { "Thank you for your feedback." }, messages);
                Assert.True(feedback.IsDisposed);
                Assert.Contains("Works well", standIns.Mails(1).Single());
                // The subscriber line is tab-separated: email, full name, version.
                Assert.Equal("bob@example.org\tBob Example\t1.2.9", File.ReadAllText(Path.Combine(standIns.Folder, "maillist.txt")).Trim());
            }
        }

        [Fact]
        public void FeedbackAndMachineInformationThatCannotBeMailedAreNotReportedSent()
        {
            // No StandIns here, so there is no mail server and sending must fail.
            using (var feedback = FilledFeedbackWindow())
            {
                var messages = Ui.MessagesOf(() => Ui.Click(feedback, "BtnSendFeedbackClick"), 1);
                // The send button is enabled again when the failed attempt ends, and no thank-you
                // may have been shown.
                Ui.PumpUntil(() => Ui.Get<Control>(feedback, "btnSendFeedback").Enabled);
                Assert.DoesNotContain("Thank you for your feedback.", messages);

                // SendGatherInfo is called directly with the same name and email, and it fails the
                // same way.
                Ui.Call(feedback, "SendGatherInfo", "Bob Example", "bob@example.org");
                // On failure, the loader texts are hidden and only the Close button is left
                // visible.
                Assert.False(Ui.Get<Control>(feedback, "transparentLabel3").Visible);
                Assert.False(Ui.Get<Control>(feedback, "lbLoader").Visible);
                Assert.True(Ui.Get<Control>(feedback, "btnClose").Visible);
            }
        }

        [Fact]
        public void AdControlShowsTheServedAd()
        {
            using (var standIns = new StandIns())
            using (var ad = new AdTest.AdDisplay())
            {
                // Reading Handle creates the control's window, which its start of loading depends
                // on.
                IntPtr handle = ad.Handle;
                var picture = Ui.Get<PictureBox>(ad, "_adPicture");
                // The image loads asynchronously, so the wait here is longer, 10000 ms.
                Ui.PumpUntil(() => picture.Image != null, 10000);

                Assert.NotNull(picture.Image);
                Assert.Equal("http://router-homepage.example/", Ui.Get<AdTest.AdInfo>(ad, "_adInfo").AdLink);
                // The refresh timer is stopped so that it does not fire after the test ends.
                Ui.Get<AdTest.AdInfo>(ad, "_adInfo")._timer.Enabled = false;
            }
        }

        [Fact]
        public void AdWithoutAnImageIsAskedForAgainByTheTimer()
        {
            using (var standIns = new StandIns())
            {
                string feed = Path.Combine(standIns.Www, "ads.adserver.example", "xml.php");
                string served = File.ReadAllText(feed);
                // The feed is served without its image address, so the first fetch leaves the ad
                // without an image.
                File.WriteAllText(feed, served.Replace("http://ads.adserver.example/ad.png", string.Empty));
                var ad = new AdTest.AdInfo();
                // The timer is switched on when no image arrives, and the test waits for that
                // before restoring the feed.
                Ui.PumpUntil(() => ad._timer.Enabled);
                File.WriteAllText(feed, served);
                // A second's wait with the feed restored must not download the ad by itself.
                Thread.Sleep(1000);
                Assert.False(ad.AdDownloaded);

                // Calling the elapsed handler by hand runs the retry, which must now download the
                // ad.
                Ui.Call(ad, "_timer_Elapsed", null, null);
                Assert.True(ad.AdDownloaded);
                // Stops further retries after the test.
                ad._timer.Enabled = false;
            }
        }

        [Fact]
        public void LogFileIsMailed()
        {
            // A settings file is created first, because the log writer consults the settings
            // before writing.
            SettingsClass.CreateXMLFileSettings();
            LogFile.WriteLog("Error", "MailedForm", "mailed title", "description");
            using (var standIns = new StandIns(web: false, smtp: true))
            {
                // A successful send returns the Info code of WriteLoggerFile, as an int.
                Assert.Equal((int)ErrorCode.WriteLoggerFile.Info, LogFile.BSendErrorToEmail("1.2.9", "Ann", "ann@example.org"));
                string mail = standIns.Mails(1).Single();
                // The subject joins the version, name and email after the fixed Error Bug prefix,
                // and the body carries the logged title.
                Assert.Contains("Subject: Error Bug --- 1.2.9 Ann ann@example.org", mail);
                Assert.Contains("mailed title", mail);
            }
        }
    }
}
