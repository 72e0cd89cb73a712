/*
 * A borderless, topmost notification window that slides up from below the primary screen's working
 * area into its lower right corner and shows WiFi details and update status. OnLoad places the
 * form just under the working area and starts a 5 ms timer whose ticks raise it 5 pixels each
 * until it rests on the bottom edge. VCheckUpdateVersion compares the running product version with
 * a release version and, through Invoke calls on the UI controls, shows a no-update image, an
 * update button or an error image. The update button opens a download page and exits the process,
 * the link reopens MainForm, and the close button only closes this form.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Logger_Handdler;
using MyRouter.Host;
using MyRouter.Library;
using MyRouterTools;
using Timer = System.Windows.Forms.Timer;

namespace MyRouter
{
    public partial class popup : Form
    {
        /// <summary>
        /// Running product version as text, set in VCheckUpdateVersion and compared by plain string
        /// equality with the release version.
        /// </summary>
        private string _currentVersionNumber = string.Empty;
        private readonly MyRouterHost _host = new MyRouterHost();
        private readonly SharableConnection _sharableConnection = new SharableConnection();
        /// <summary>
        /// InitializeComponent declares timer but never assigns it, so it is created and its Tick
        /// hooked here; without this, OnLoad's timer.Start would fail and the popup would never
        /// slide in.
        /// </summary>
        public popup()
        {
            InitializeComponent();
            TopMost = true;
            ShowInTaskbar = false;
            timer = new Timer();
            timer.Interval = 5;
            timer.Tick += timer_Tick;
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup:::btnClose_Click", ex.Message, ex.StackTrace);
            }
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs the delegate synchronously on the UI thread, and Environment.Exit
                // ends the whole process rather than just this form; a failure in Process.Start
                // comes back out of Invoke and is logged below.
                Invoke((MethodInvoker)delegate
                {
                    Process.Start("iexplore", "http://download.example/");
                    Dispose();
                    Environment.Exit(0);
                });
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup ++++ btnUpdate_Click() ++++", ex.Message, ex.StackTrace);
            }
        }
        private void lnkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The shared ShowPopup flag is set before this form closes, and a new MainForm is
                // then created and shown.
                Library.Properties.ShowPopup =true;
                Close();
                MainForm frmMainForm = new MainForm();
                frmMainForm.Show();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup ++++ lnkButton_LinkClicked() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The loader image is shown through Invoke before any work and hidden again once the
        /// release data is in hand.
        /// </summary>
        private void VCheckUpdateVersion()
        {
            CheckUpdateManager objXmlFileOperation;
            try
            {
                pLoaderImageCheckUpdate.Invoke(new CheckUpdateVersion(VLoaderResponseServer), true);
                objXmlFileOperation = new CheckUpdateManager();
                CheckUpdate objCheckUpdate = new CheckUpdate();
                // GetXmlFileUpdate is called only when the new CheckUpdate has no VersionNumber
                // yet.
                if (string.IsNullOrEmpty(objCheckUpdate.VersionNumber))
                {
                    objXmlFileOperation.GetXmlFileUpdate();
                }
                pLoaderImageCheckUpdate.Invoke(new CheckUpdateVersion(VLoaderResponseServer), false);

                Version versionNumber = new Version(Application.ProductVersion);
                _currentVersionNumber = versionNumber.ToString();

                if (objCheckUpdate.VersionNumber == _currentVersionNumber)
                {
                    // The labels change only when InvokeRequired is true, that is, when this runs
                    // off the UI thread.
                    if (lbUpdateText.InvokeRequired)
                    {
                        
                        lbUpdateText.Invoke((MethodInvoker)delegate
                        {
                            lbUpdateText.Text = $@"current version is {_currentVersionNumber} and release version is {objCheckUpdate.VersionNumber}";
                            btnClose.Visible = true;
                            imgNoUpdate.Visible = true;
                            lbUpdateText.Text = @"No update is available";
                        });
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(objCheckUpdate.Description))
                    {
                        // This message box appears from the calling thread before the update
                        // controls are shown.
                        MessageBox.Show(objCheckUpdate.Description, "MyRouter-update message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (lbUpdateText.InvokeRequired)
                    {
                        lbUpdateText.Invoke((MethodInvoker)delegate
                        {
                            lbUpdateText.Text = $@"current version is {_currentVersionNumber} and release version is {objCheckUpdate.VersionNumber}";
                            btnUpdate.Visible = true;
                            btnClose.Visible = true;
                            img_Update.Visible = true;
                        });
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, including an unparsable ProductVersion, ends here and switches
                // the footer to the error image and text.
                if (lbUpdateText.InvokeRequired)
                {
                    lbUpdateText.Invoke((MethodInvoker)delegate
                    {
                        pictureBoxUpdateError.Visible = true;
                        lbUpdateText.Text = @"Server error please try again later";
                    });
                }
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmAboutUs ++++ VCheckUpdateVersion() ++++", ex.Message, ex.StackTrace);
            }
        }
        private delegate void CheckUpdateVersion(bool isVisible);
        /// <summary>
        /// Matches the CheckUpdateVersion delegate so it can be passed to Invoke; after logging it
        /// rethrows, so a failure reaches VCheckUpdateVersion's catch.
        /// </summary>
        private void VLoaderResponseServer(bool isVisible)
        {
            try
            {
                pLoaderImageCheckUpdate.Visible = isVisible;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmAboutUs ++++ VLoaderResponseServer() ++++", ex.Message, ex.StackTrace);
                throw;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // X uses only the working-area width, right-aligning the form when that area
                // starts at x 0; Y equals the working-area height, so the form begins fully below
                // the visible bottom edge.
                startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                startPosY = Screen.PrimaryScreen.WorkingArea.Height;
                SetDesktopLocation(startPosX, startPosY);
               
                // base.OnLoad runs before the timer starts, so Load handlers finish before the
                // slide begins.
                base.OnLoad(e);
                timer.Start();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup:::OnLoad", ex.Message, ex.StackTrace);
            }
        }

        private int startPosX;
        private int startPosY;
        private int timeOutTicks;
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The bound is checked before the move, so the step that crosses it puts the
                // window on the limit. With a working-area height of 1040 and a form height of
                // 172, the limit is 868: the tick that reaches 865 moves the window to 868 and
                // stops the timer.
                startPosY -= 5;
                if (startPosY < (Screen.PrimaryScreen.WorkingArea.Height - this.Height))
                {
                    SetDesktopLocation(startPosX, Screen.PrimaryScreen.WorkingArea.Height - this.Height);
                    timer.Stop();
                }
                else
                {
                    SetDesktopLocation(startPosX, startPosY);
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup:::timer_Tick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// With the designer's 1000 ms interval, the tenth tick comes after about ten seconds; the
        /// timer is then stopped, the count is reset to 0 and the error message is shown.
        /// </summary>
        private void timeOut_Tick(object sender, EventArgs e)
        {
            try
            {
                timeOutTicks++;
                if (timeOutTicks == 10)
                {
                    timeOut.Enabled = false;
                    timeOut.Stop();
                    timeOutTicks = 0;
                    MessageBox.Show("An error has occured while starting the MyRouter connection!");
                }
                
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "popup:::timeOut_Tick", ex.Message, ex.StackTrace);
            }
        }
    }
}
