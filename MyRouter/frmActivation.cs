/*
 * Runs the activation dialog: the user enters a product code and code password, and Activate Now
 * checks the connection, switches the form to a busy state and starts a worker thread that calls
 * Program.MyLicense.Activate. The result comes back through the license object's activateSuccess
 * and activateError events, which the constructor subscribes to. Their handlers run UI work
 * through Invoke: success marks the license active and closes the form, and error shows the
 * message and re-enables the buttons. The shared flag _bCloseForms is set when the user picks the
 * free version. Once it is set, the event handlers, VProductKey and VLoaderResponseServer return
 * without touching the controls. The free-version paths save the license file and close. The other
 * handlers swap hover images, clear the inputs, colour the product code as it is typed and open
 * web pages.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MyRouter.Controls;
using MyRouter.License;
using MyRouter.Properties;
using MyRouter.Resource;

namespace MyRouter
{
	public partial class frmActivation : Form
	{
	    /// <summary>
	    /// Set to true once the user chooses the free version. The license event handlers and the
	    /// activation helpers check it first and return early, so they stop updating a form that is
	    /// closing.
	    /// </summary>
	    private bool _bCloseForms = false;
		public frmActivation()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		    // The handlers below wrap their UI changes in Invoke, so they work whichever thread
		    // raises these events.
		    Program.MyLicense.activateSuccess += MyLicense_activateSuccess;
		    Program.MyLicense.activateError += MyLicense_activateError;
        }

        private void frmActivation_Load(object sender, EventArgs e)
        {
            try
            {
                // Centres the dialog over its owner, overriding the designer's CenterScreen
                // placement. For example, an owner at X 100 with width 800 and a dialog 700 wide
                // gives X = 100 + 400 - 350 = 150.
                if (Owner != null)
                    Location = new Point(Owner.Location.X + Owner.Width / 2 - Width / 2,
                        Owner.Location.Y + Owner.Height / 2 - Height / 2);
                // Only the text changes here. The designer leaves lbUpdateText hidden, so the
                // message is not visible until the label is shown.
                if (!MyRouterTools.CheckInternetConnection.BTestInternetConnection())
                {
                    pLoaderImageCheckUpdate.Visible = false;
                    lbUpdateText.Text = MainResource.NoInternetConnectionFound;
                }
            }
            catch (Exception exception)
            {
                // Load errors are logged and swallowed, so the dialog still opens.
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation:::frmActivation_Load",
                    exception.Message, exception.StackTrace);
            }
        }
		private void BtnCloseMouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnClose.Image = Resources.close;
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ BtnCloseMouseLeave() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// MouseMove sets the hover image and BtnCloseMouseLeave restores the normal one. The pair
        /// of handlers below does the same for btnUpdate.
        /// </summary>
        private void BtnCloseMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                btnClose.Image = Resources.close_hover;
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ BtnCloseMouseMove() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            try
            {
                // The flag is raised before the message box blocks. Any activation result that
                // arrives while the box is open is then ignored by the event handlers.
                _bCloseForms = true;
                MessageBox.Show(
                    "You are now using the free version of MyRouter 2.0!" + Environment.NewLine +
                    "To activate MyRouter later please use the activation button in the About window.",
                    "Thank you for using MyRouter!");
                Program.MyLicense.SaveLicenseXml(true);
                Close();
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation:::BtnCloseClick",
                    exception.Message, exception.StackTrace);
            }
        }

        private void BtnUpdateMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                btnUpdate.Image = Resources.refresh;
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ BtnUpdateMouseMove() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void BtnUpdateMouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnUpdate.Image = Resources.refresh2;
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ BtnUpdateMouseLeave() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
        }

        private void lbClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Clearing the code fires txtProductCode_TextChanged, which takes its empty
                // branch: white background and btnUpdate disabled.
                txtProductCode.Text = string.Empty;
                txtCodePassword.Text = string.Empty;
                txtProductCode.Focus();
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ lbClear_LinkClicked() ++++",
                    exception.Message, exception.StackTrace);
                // Unlike most handlers here, this one rethrows after logging, so the exception
                // reaches the Windows Forms event dispatch.
                throw;
            }
        }

        private void lblinkActivateHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Starts Internet Explorer by process name with the conditions page. If the
                // process fails to start, the error is only logged.
                Process.Start("iexplore", "http://license-portal.example/conditions.php");
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ lblinkActivateHelp_LinkClicked() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Colours the box as the user types. MaxLength is 19, the exact length of the
                // pattern, so a match means the whole text has the form. For example,
                // "abcd-1234-EFGH-5678" turns green because IgnoreCase is set, while "ABCD-1234"
                // turns red.
                if (txtProductCode.Text.Length > 0)
                {
                    var match = Regex.Match(txtProductCode.Text, @"[A-Z0-9]{4}-[A-Z0-9]{4}-[A-Z0-9]{4}-[A-Z0-9]{4}",
                        RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        txtProductCode.BackColor = Color.LightGreen;
                        btnUpdate.Enabled = true;
                    }
                    else
                    {
                        txtProductCode.BackColor = Color.FromArgb(224, 0, 0);
                        btnUpdate.Enabled = false;
                    }
                }
                else
                {
                    txtProductCode.BackColor = Color.White;
                    btnUpdate.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ txtProductCode_TextChanged() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void MyLicense_activateError(object sender, LicenseArgs data)
        {
            try {
                // Results that arrive after the user chose the free version are dropped.
                if (_bCloseForms)
                    return;
                var setActivateError = new MethodInvoker(() =>
                {
                    lbUpdateText.Text = data.Msg;
                    // A failure leaves Licensed false and shows the error icon. It also re-enables
                    // the two buttons that VLoaderResponseServer(true) disabled, so the user can
                    // retry or give up.
                    Program.MyLicense.Licensed = false;
                    pLoaderImageCheckUpdate.Image = Properties.Resources.img_Error;
                    btnActivateNow.Enabled = true;
                    btnActivateLater.Enabled = true;
                });
                // Invoke blocks the raising thread until the UI thread has run the delegate.
                Invoke(setActivateError);
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ MyLicense_activateError() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        void MyLicense_activateSuccess(object sender, LicenseArgs data)
        {
            try {
                // Same early exit as the error handler, so a late success does not close a form
                // already closing.
                if (_bCloseForms)
                    return; 
                var setActivateSuccess = new MethodInvoker(() =>
                {
                    Program.MyLicense.Licensed = true;
                    Close();
                });
                // If the form's window handle no longer exists, Invoke throws, and the exception
                // is logged below.
                Invoke(setActivateSuccess);
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ MyLicense_activateSuccess() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void lnkBuyNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("iexplore", "http://license-portal.example/downloadFull.php");
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation:::lnkBuyNow_LinkClicked", exception.Message, exception.StackTrace);
            }
        }
        private void VProductKey()
        {
            try
            {
                if (_bCloseForms)
                    return;
                // The thread is created with default settings, so it is a foreground thread. An
                // activation in progress keeps the process alive until Activate returns.
                var check = new Thread(x => ConnectToServerToCheckProductKey(txtProductCode.Text, txtCodePassword.Text));
                check.Start();
                txtProductCode.Enabled = true;
                txtCodePassword.Enabled = true;
                lbClear.Enabled = true;
            }
            catch (Exception exception)
            {
                // Reached when the worker thread cannot be created or started. The error is logged
                // unless the form is closing.
                if (_bCloseForms)
                    return;
                if (lbUpdateText.InvokeRequired)
                {
                    lbUpdateText.Invoke(new MethodInvoker(() =>
                    {
                        txtProductCode.Enabled = true;
                        txtCodePassword.Enabled = true;
                        lbClear.Enabled = true;
                        lbUpdateText.Text = MainResource.ServerErrorPleaseTryAgainLater;
                    }));
                }
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ VCheckUpdateVersion() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void VLoaderResponseServer(bool isVisible)
        {
            try
            {
                // With isVisible true, this shows the status label and spinner, sets the
                // contacting text and disables both buttons. The buttons stay disabled until
                // activateError re-enables them or activateSuccess closes the form. With false, it
                // only hides the label and spinner.
                if (_bCloseForms)
                    return;
                var setUi = new MethodInvoker(() =>
                {
                    lbUpdateText.Visible = isVisible;
                    pLoaderImageCheckUpdate.Visible = isVisible;
                    if (isVisible)
                    {
                        lbUpdateText.Text = MainResource.ContactingLicenseServer;
                        pLoaderImageCheckUpdate.Image = Properties.Resources.loading;
                        btnActivateNow.Enabled = false;
                        btnActivateLater.Enabled = false;
                    }
                });
                Invoke(setUi);
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ VLoaderResponseServer() ++++",
                    exception.Message, exception.StackTrace);
                // Rethrowing lets btnActivateNow_Click catch the error, so VProductKey is skipped
                // and no worker starts.
                throw;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks until the UI thread has disabled the inputs,
        /// and only then does Activate run. The outcome is reported through the license events, not
        /// the return value, which is 0 on both paths. Catching here keeps an exception from
        /// escaping the thread, which would end the process.
        /// </summary>
        private int ConnectToServerToCheckProductKey(string sProductKey, string sCodePassword)
        {
            try
            {
                var setUi = new MethodInvoker(() =>
                {
                    txtProductCode.Enabled = false;
                    txtCodePassword.Enabled = false;
                    lbClear.Enabled = false;
                });
                Invoke(setUi);
                Program.MyLicense.Activate(sProductKey, sCodePassword);
                return 0;
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ ConnectToServerToCheckProductKey() ++++",
                    exception.Message, exception.StackTrace);
                return 0;
            }
        }

        private void btnActivateNow_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection is tested before the fields are validated. Both fields only have
                // to be non-empty. The product code colour shown while typing is not enforced
                // here.
                if (MyRouterTools.CheckInternetConnection.BTestInternetConnection())
                {
                    if (string.IsNullOrEmpty(txtProductCode.Text) || string.IsNullOrEmpty(txtCodePassword.Text))
                    {
                        MessageBox.Show("Please fill product code and code password to \nMake the activation",
                            "MyRouter Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Order matters: the form enters the busy state on the UI thread before
                        // the worker starts. This way, a fast activateError cannot have its
                        // re-enabled buttons switched off again afterwards.
                        VLoaderResponseServer(true);
                        VProductKey();
                    }
                }
                else
                {
                    MessageBox.Show(MainResource.UnableDetectAnInternetConnection, "MyRouter Activation",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation ++++ lnkActivateNow_LinkClicked() ++++",
                    exception.Message, exception.StackTrace);
            }
        }

        private void btnActivateLater_Click(object sender, EventArgs e)
        {
            try
            {
                // Parses the application's product version for the message. A version string
                // Version cannot parse throws, and the error is logged with the form left open.
                var version = new Version(Application.ProductVersion);
                _bCloseForms = true;
                // Unlike BtnCloseClick, this path also clears Licensed before the license file is
                // saved.
                Program.MyLicense.Licensed = false;
                MessageBox.Show(
                    "You are now using the free version of MyRouter " + version.ToString() + Environment.NewLine +
                    "To activate MyRouter later please use the activation button in the About window.",
                    "Thank you for using MyRouter!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.MyLicense.SaveLicenseXml(true);
                Close();
            }
            catch (Exception exception)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(),
                    "frmActivation:::lnkActivateTrial_LinkClicked",
                    exception.Message, exception.StackTrace);
            }

        }

        private delegate void CheckActivation(bool isVisible);
    }
}
