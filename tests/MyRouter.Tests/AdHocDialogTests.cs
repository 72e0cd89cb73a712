/*
 * Drives two dialogs through their private controls and handlers via the Ui helper, inside a
 * temporary folder. The settings test writes the default settings file, then changes logging,
 * language and name and saves them. It clears the static SettingsClassEntity values and reloads
 * the file, which proves the save reached the file, and it checks that a log entry written with
 * logging off leaves no log file. The About test places an update file under the StandIns web
 * folder, shows FrmAboutUs, checks its update and licence labels, and opens and cancels the
 * activation dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Logger_Handdler;
using Xunit;

namespace MyRouter.Tests
{
    public class AdHocDialogTests : TempFolder
    {
        [Fact]
        public void SettingsDialogSavesWhatTheNextStartReads()
        {
            // The default file decides what the dialog first shows: logging on and language "en".
            SettingsClass.CreateXMLFileSettings();
            using (var settings = new FrmMainSettings())
            {
                Assert.True(Ui.Get<CheckBox>(settings, "_chkEnableLogging").Checked);
                Assert.Equal("en", Ui.Get<ComboBox>(settings, "_cmbLanguage").SelectedItem);

                Ui.Get<CheckBox>(settings, "_chkEnableLogging").Checked = false;
                Ui.Get<ComboBox>(settings, "_cmbLanguage").SelectedItem = "de";
                Ui.Get<TextBox>(settings, "_txtFullName").Text = "Ann Example";
                Ui.Click(settings, "BtnSaveClick");
            }

            // Clearing the static values first means the asserts below can pass only if
            // GetXMLFileSettings read the values back from the saved file.
            SettingsClassEntity.Language = SettingsClassEntity.UserFullName = string.Empty;
            SettingsClass.GetXMLFileSettings();
            Assert.Equal("de", SettingsClassEntity.Language);
            Assert.Equal("Ann Example", SettingsClassEntity.UserFullName);
            // Logging was saved as off, so writing an entry must not create LogFile.log.
            LogFile.WriteLog("Error", "AfterSettings", "title", "description");
            Assert.False(File.Exists("LogFile.log"));
        }

        [Fact]
        public void AboutShowsTheUpdateAndOpensTheActivation()
        {
            using (var standIns = new StandIns())
            {
                File.WriteAllText(Path.Combine(standIns.Www, "updates.example", "UpdateVersion.xml"),
                    "<U><VersionNumber>9.0.0</VersionNumber><WebsiteLink>http://download.example/</WebsiteLink><Description>New</Description><UpdatePriority>High</UpdatePriority></U>");
                // VersionNumber is set to null before the window opens, so the window's update
                // check starts without a version.
                new MyRouterTools.CheckUpdate().VersionNumber = null;
                using (var about = new FrmAboutUs())
                {
                    // The window is shown while its message boxes are collected, and one is
                    // expected: the feed's Description, "New".
                    var messages = Ui.MessagesOf(() => about.Show(), 1);
                    // The labels are read only after the update button becomes visible, so the
                    // message loop is pumped until then.
                    Ui.PumpUntil(() => Ui.Get<Button>(about, "_btnUpdate").Visible);

                    Assert.Equal(new[] { "New" }, messages);
                    // 1.2.9 is the program's own version, and 9.0.0 is the feed's VersionNumber
                    // written above.
                    Assert.Equal("current version is 1.2.9 and release version is 9.0.0", Ui.Get<Label>(about, "_lbUpdateText").Text);
                    Assert.Equal("Free version", Ui.Get<Label>(about, "_lbLicense").Text);

                    frmActivation opened = null;
                    using (var timer = new Timer { Interval = 50 })
                    {
                        // Closed once it has been open for a tick (see Ui.MessagesOf).
                        timer.Tick += (sender, e) =>
                        {
                            if (opened != null)
                                opened.DialogResult = DialogResult.Cancel;
                            opened = opened ?? Application.OpenForms.OfType<frmActivation>().FirstOrDefault();
                        };
                        timer.Start();
                        // Click blocks in the activation dialog's modal loop, where the timer
                        // still ticks, so the test goes on only after the timer has cancelled the
                        // dialog.
                        Ui.Click(about, "BtnActivationClick");
                    }
                    Assert.NotNull(opened);
                    // Cancelling activation must leave the program unlicensed.
                    Assert.False(Program.MyLicense.Licensed);
                }
            }
        }
    }
}
