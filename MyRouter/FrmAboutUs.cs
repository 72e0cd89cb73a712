/*
 * An About dialog that shows the product version and licence state, with an update check and an
 * activation dialog. The update check runs on a background thread. It is started by the Check
 * update button, and also by a simulated click when the form loads. It queries the update feed,
 * then posts the result text, and whether to show Download, back to the UI thread. Closing the
 * activation dialog refreshes the licence line.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Logger_Handdler;
using MyRouterTools;

namespace MyRouter
{
    /// <summary>
    /// About MyRouter: the version, the licence state, an update check against the update feed and
    /// the activation button.
    /// </summary>
    public class FrmAboutUs : Form
    {
        private readonly Label _lbLicense = new Label { AutoSize = true, Location = new Point(12, 36) };
        private readonly Label _lbUpdateText = new Label { AutoSize = true, Location = new Point(12, 60) };
        private readonly Button _btnUpdate = new Button { Text = "Download", Location = new Point(12, 90), Visible = false };
        private readonly string _currentVersionNumber = new Version(Application.ProductVersion).ToString();

        public FrmAboutUs()
        {
            Text = "About MyRouter";
            ClientSize = new Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { AutoSize = true, Location = new Point(12, 12), Text = "MyRouter " + _currentVersionNumber });
            Controls.Add(_lbLicense);
            Controls.Add(_lbUpdateText);
            Controls.Add(_btnUpdate);
            Button btnCheckUpdate = new Button { Text = "Check update", Location = new Point(120, 90), AutoSize = true };
            Button btnActivation = new Button { Text = "Activation", Location = new Point(230, 90), AutoSize = true };
            Controls.Add(btnCheckUpdate);
            Controls.Add(btnActivation);
            _btnUpdate.Click += (sender, e) => Process.Start("http://download.example/");
            // IsBackground lets the process exit while a check is still waiting on the server.
            btnCheckUpdate.Click += (sender, e) => new Thread(VCheckUpdateVersion) { IsBackground = true }.Start();
            btnActivation.Click += BtnActivationClick;
            Load += (sender, e) => btnCheckUpdate.PerformClick();
            ShowLicense();
        }

        private void ShowLicense()
        {
            // Reads Program.MyLicense on every call, so it reflects an activation done just
            // before.
            _lbLicense.Text = Program.MyLicense.Licensed ? "Licensed to " + Program.MyLicense.Email : "Free version";
        }

        private void BtnActivationClick(object sender, EventArgs e)
        {
            using (var activation = new frmActivation())
                activation.ShowDialog(this);
            // Re-read after the modal dialog closes, whether or not activation succeeded.
            ShowLicense();
        }

        private void VCheckUpdateVersion()
        {
            string sText;
            bool bNewVersion = false;
            try
            {
                // This runs on the worker thread, so every label change goes through BeginInvoke.
                // The handle exists because the first check starts from Load.
                BeginInvoke((MethodInvoker)(() => _lbUpdateText.Text = "Checking for updates..."));
                CheckUpdate objCheckUpdate = new CheckUpdateManager().GetXmlFileUpdate();
                // An empty version means the feed gave no usable answer. Versions are compared
                // only as strings for equality, so any different string counts as a new release
                // and shows Download.
                if (string.IsNullOrEmpty(objCheckUpdate.VersionNumber))
                    sText = "Server error please try again later";
                else if (objCheckUpdate.VersionNumber == _currentVersionNumber)
                    sText = "No update is available";
                else
                {
                    bNewVersion = true;
                    sText = "current version is " + _currentVersionNumber + " and release version is " + objCheckUpdate.VersionNumber;
                    // The release description, if any, appears in a message box shown from the
                    // worker thread, without an owner window.
                    if (!string.IsNullOrEmpty(objCheckUpdate.Description))
                        MessageBox.Show(objCheckUpdate.Description, "MyRouter-update message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the check ends in the same server-error text, plus a log
                // entry.
                sText = "Server error please try again later";
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmAboutUs ++++ VCheckUpdateVersion() ++++", ex.Message, ex.StackTrace);
            }
            BeginInvoke((MethodInvoker)(() =>
            {
                _lbUpdateText.Text = sText;
                _btnUpdate.Visible = bNewVersion;
            }));
        }
    }
}
