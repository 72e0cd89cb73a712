/*
 * Main window of a desktop tool that shares a chosen internet connection over a Windows hosted
 * wireless network, and also runs a tray icon, a bandwidth readout, registration and support
 * links. The constructor builds the controls, subscribes to the started and stopped notifications
 * of _manager, fills the connection list and restores the saved name and password. Load then
 * starts the bandwidth timer, reads or creates the encrypted XML settings file and applies
 * defaults. Connecting validates the fields and hands the matching connection to _host; the
 * started and stopped handlers toggle the inputs, tray text and icon animation. Background threads
 * for update checks and mail reach the controls only through Invoke, and most handlers catch every
 * exception, stop the animation timer and write to LogFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using MyRouter.Host;
using MyRouter.Properties;
using MyRouter.Resource;
using SendUser_Mail_DB;
using MyRouter.Wlan;

using MyRouterTools;

using Logger_Handdler;

using Microsoft.Win32;

using MyRouter.Library.MyRouterHelper;

namespace MyRouter
{
    public class MainForm : Form
    {
        /// <summary>
        /// Used once, in the constructor, to authorize the running executable for every scope and
        /// IP version.
        /// </summary>
        private readonly FirewallAPI _firewall = new FirewallAPI();
        /// <summary>
        /// Lists the sharable connections and holds the network name, peer limit and password
        /// between SetConnectionSettings, SetPassword and Start. Stop is called from the disconnect
        /// button, from connect while already running, and from FormClosing.
        /// </summary>
        private readonly MyRouterHost _host = new MyRouterHost();
        /// <summary>
        /// Used only for its events: HostedNetworkStarted and HostedNetworkStopped are subscribed
        /// for the form's lifetime, while StationJoin and StationLeave are attached only while the
        /// network runs.
        /// </summary>
        private readonly WlanManager _manager = new WlanManager();
        /// <summary>
        /// Per-user Run key opened writable. Whether it holds a value named "MyRouter" decides the
        /// startup checkbox in the constructor, and BtnSaveSettingClick writes or deletes that
        /// value.
        /// </summary>
        private readonly RegistryKey _rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        /// <summary>
        /// One instance reused for every start: BtnConnectClick copies Name, DeviceName and Guid
        /// from the matching listed connection into it before passing it to _host.Start.
        /// </summary>
        private readonly SharableConnection _sharableConnection = new SharableConnection();
        private CultureInfo _cultureInfo = CultureInfo.CurrentCulture;
        /// <summary>
        /// A relative path, so File.Exists, StreamReader and StreamWriter resolve it against the
        /// process's current directory, not the executable folder used for the icon files. Its
        /// content is encrypted XML with a License root holding three boolean elements.
        /// </summary>
        private const string SXmlFileNameSetting = "MyRouterApp.xml.enc";

        /// <summary>
        /// Two animation frames alternated by AnimateIcon. If either file fails to load in the
        /// constructor it stays null and AnimateIcon does nothing.
        /// </summary>
        private readonly Icon _mIcon1;
        private readonly Icon _mIcon2;
        /// <summary>
        /// 500 ms timer that drives AnimateIcon. It is started by the hosted-network started
        /// handler and stopped by the stopped handler, by FormClosing and in the catch blocks of
        /// most handlers.
        /// </summary>
        private readonly System.Windows.Forms.Timer _mTimer;
        /// <summary>
        /// 1000 ms timer that drives CalcBandwidthSpeed. Load starts it before anything that can
        /// throw, and FormClosing stops it.
        /// </summary>
        private readonly System.Windows.Forms.Timer _mTimerbandwidth;
        /// <summary>
        /// Set from the AutoCheckUpdate element only when the settings file already exists. When
        /// Load has to create the file, this stays false, so no update check runs on that first
        /// start.
        /// </summary>
        private bool _bCheckAutoUpdate;
        /// <summary>
        /// Bytes sent and received during the last tick, computed as the current counter minus the
        /// stored one.
        /// </summary>
        private long _bytesReceivedSpeed;
        private long _bytesSentSpeed;
        /// <summary>
        /// Counter values seen at the previous successful tick. A received value of zero means no
        /// baseline yet, and CalcBandwidthSpeed then records one without showing a rate.
        /// </summary>
        private long _lastBytesReceivedSpeed;
        private long _lastBytesSentSpeed;
        /// <summary>
        /// True means the next animation tick shows _mIcon2; each tick flips it.
        /// </summary>
        private bool _mBIconFlag;

        /// <summary>
        /// Owns the timers, tray icon, context menu and tooltip created with it, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonAbout;
        private ToolStripSeparator toolStripSeparator1;
        private GroupBox groupBoxConfiguration;
        private GroupBox groupBoxSetting;
        private GroupBox GroupBoxRegister;
        private ToolStripButton toolStripButtonReportBug;
        private ToolStripButton toolStripButtonCheckUpdate;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonStartDescussion;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonFeedback;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonExitApplication;
        private Label lbWiFiName;
        private Label lbPassword;
        private Label lbInternet;
        private ToolStripStatusLabel toolStripStatusLabelNetworkStatus;
        private CheckBox cboxAutoCheckUpdate;
        private CheckBox cboxEnableLoggingMyRouter;
        private ComboBox cmbInternetName;
        private TextBox txtPassword;
        private TextBox txtWiFiName;
        private Button btnDisconeect;
        private Button btnConnect;
        private TextBox txtEmailAddress;
        private TextBox txtFullName;
        private Label lbEmailAddress;
        private Label lbFullName;
        private Button btnRegisterNewUser;
        private Button btnSaveSetting;
        private Label lbEmailLabel;
        private LinkLabel linkLabelEmailAddress;
        private CheckBox cboxEnableWindowsStartup;
        private PictureBox pictureBoxFacebook;
        private PictureBox pictureBoxTwitter;
        private ToolStripSplitButton toolStripSplitButtonAdvanceSetting;
        private ToolStripMenuItem addPortForwardingToolStripMenuItem;
        private ToolStripMenuItem viewEditRemovePortsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private PictureBox pImageBoxSendEmailLoader;
        private NotifyIcon notifyIconMyRouter;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem myRouterToolStripMenuItem;
        private ToolStripMenuItem sendFeedbackToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem checkUpdateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem aboutUsToolStripMenuItem;
        private ToolStripMenuItem disconnectMyRouterToolStripMenuItem;
        private LinkLabel ShowHidePassword;
        private NumericUpDown numMaxPeers;
        private Label lbMaxPeer;
        private ToolStripStatusLabel toolStripStatusLabelSendLogEmail;
        private ToolStripMenuItem sendLogFileByEmailToolStripMenuItem;
        private ToolStripMenuItem coneectionHistoryToolStripMenuItem;
        private Button btnRefrech;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem arabicToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem settingToolStripMenuItem;
        private PictureBox pictureBox2;
        private Label lbUploadData;
        private Label lbDownloadData;
        private PictureBox pictureBox3;
        private ToolTip toolTip1;
        private ToolStripStatusLabel toolStripStatusLabelConnectionStatus;
        private Splitter splitterTitle;
        private PictureBox pictureBox4;

        /// <summary>
        /// Matches SendUserEmailLoader so that method can be passed to Control.Invoke together with
        /// its bool argument from a worker thread.
        /// </summary>
        private delegate void SendUserEmail(bool isVisible);

        /// <summary>
        /// Order matters here: controls must exist before any handler or setting touches them, and
        /// the timers are created with components so they are disposed with the form.
        /// </summary>
        public MainForm()
        {
            _mBIconFlag = true;
            // Also wires the designer event handlers, so the TextChanged and SelectedIndexChanged
            // handlers are already live when the saved values are assigned below.
            InitializeComponent();

            _manager.HostedNetworkStarted += Manager_HostedNetworkStarted;
            _manager.HostedNetworkStopped += Manager_HostedNetworkStopped;
            // Both timers are only created here; neither starts until Load or the started handler
            // calls Start.
            _mTimer = new System.Windows.Forms.Timer(components);
            _mTimerbandwidth = new System.Windows.Forms.Timer(components);
            
            // Fills the connection list and reselects the saved card, falling back to the first
            // entry.
            SharableConnections();
            CreateToolTip();

            // Replaced further down by icon4.ico when that file loads.
            notifyIconMyRouter.Icon = Resources.img_NetworkNotification;
            // Assigning a changed Text raises TxtWiFiNameTextChanged and TxtPasswordTextChanged,
            // which write the same values back to Settings and save them.
            txtWiFiName.Text = Settings.Default.Name;
            txtPassword.Text = Settings.Default.Password;

            _firewall.AuthorizeApplication("MyRouter", Application.ExecutablePath, NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL, NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);

            // The checkbox shows whether the Run value exists, overriding the checked state set in
            // the designer.
            cboxEnableWindowsStartup.Checked = _rkApp.GetValue("MyRouter") != null;

            try
            {
                // Icons are read from the executable folder. If the first load throws, both fields
                // stay null; if only the second throws, _mIcon1 is set and _mIcon2 is null.
                _mIcon1 = new Icon(Application.StartupPath + "\\icon1.ico");
                _mIcon2 = new Icon(Application.StartupPath + "\\icon2.ico");
            }catch(Exception exception)
            {
                // Whichever button the user presses, construction continues.
                MessageBox.Show("Error " + exception.Message, "Animate Tray - Error", MessageBoxButtons.AbortRetryIgnore);
            }
            
            // icon4.ico is loaded after the timer intervals and Tick handlers are set, so the tray
            // animation and the speed display run even if it cannot be loaded; the error is logged.
            try
            {
                notifyIconMyRouter.Visible = true;
                _mTimer.Interval = 500;
                _mTimerbandwidth.Interval = 1000;

                // Only handlers are attached here; Load starts the bandwidth timer and the
                // hosted-network started handler starts the animation.
                _mTimer.Tick += AnimateIcon;
                _mTimerbandwidth.Tick += CalcBandwidthSpeed;
                notifyIconMyRouter.Icon = new Icon(Application.StartupPath + "\\icon4.ico");
            }
            catch (Exception exception)
            {
                // Only failures in this block reach the log; icon load errors above go to the
                // message box instead.
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::MainForm()", exception.Message, exception.StackTrace);
            }            
        }

        /// <summary>
        /// Reads the persisted flags, fills the configuration fields, shows any saved registration
        /// and may start a background update check. The bandwidth timer starts first, so it keeps
        /// running even if a later step throws; any exception skips every step after the failing
        /// one.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            { 
                // The update check after the settings block runs on a separate thread only when
                // _bCheckAutoUpdate was read as true.
                _mTimerbandwidth.Start();

                // When the file exists, its whole text is decrypted and parsed. A missing element
                // makes the indexer return null and the read throw, which jumps to the catch and
                // skips the defaults, registration fields and update check.
                if (File.Exists(SXmlFileNameSetting))
                {
                    using (StreamReader streamReader = new StreamReader(SXmlFileNameSetting))
                    {
                        // Decryption must use the same arguments as the two SetEncryptData calls
                        // in this form, or the text cannot be read back.
                        XmlDocument xmlDocument = new XmlDocument();
                        //decrypt text in file
                        string strDecrptedLoadXMLFile = AESEncryption.SetDecryptData(streamReader.ReadToEnd(), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER",
                                                                                      "SHA1", 2, "IV_PLACEHOLDER16", 256);
                        xmlDocument.LoadXml(strDecrptedLoadXMLFile);
                        // Selects only the document element, so the loop body runs at most once.
                        XmlNodeList nodeList = xmlDocument.SelectNodes("/License");

                        foreach (XmlNode node in nodeList)
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any case and throws
                            // FormatException for other text.
                            cboxEnableLoggingMyRouter.Checked = Convert.ToBoolean(node["EnableLoggingFile"].InnerText);
                            _bCheckAutoUpdate = Convert.ToBoolean(node["AutoCheckUpdate"].InnerText);
                            cboxAutoCheckUpdate.Checked = _bCheckAutoUpdate;
                        }
                    }
                }
                else
                {
                    //create new MyRouterApp.xml.enc if not exist
                    File.Create(SXmlFileNameSetting).Close(); 
                    // The fresh file gets all three flags true. EnableWindowsService is written
                    // but not read back by Load.
                    using (StreamWriter streamWriter = new StreamWriter(SXmlFileNameSetting))
                    {
                        string strXmlFileContent = "<?xml version='1.0' encoding='utf-8' ?>"
                             + "<License>"
                             + "<EnableLoggingFile>true</EnableLoggingFile>"
                             + "<AutoCheckUpdate>true</AutoCheckUpdate>"
                             + "<EnableWindowsService>true</EnableWindowsService>"
                             + "</License>";

                        //encrypt text in MyRouterApp.xml.enc file
                        string strEncrptedXmlFileContent = AESEncryption.SetEncryptData(strXmlFileContent, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1",
                                                                                        2, "IV_PLACEHOLDER16", 256);

                        // The StreamWriter is flushed and closed when the using block ends.
                        streamWriter.Write(strEncrptedXmlFileContent);
                    }
                }
 
                // Fills name, password, connection and peer count from Settings or from generated
                // defaults.
                VPutDefaultMyRouterSetting();

                //Load User Setting in Form
                if (!(Settings.Default.UserFullName == string.Empty && Settings.Default.UserEmailAddress == string.Empty))
                {
                    // Runs when at least one of the saved name or e-mail is non-empty:
                    // registration inputs are locked and show the saved values. When both are
                    // empty, Settings.Default.Reset restores every setting to its default instead.
                    txtFullName.Enabled = false;
                    txtEmailAddress.Enabled = false;
                    btnRegisterNewUser.Enabled = false;

                    txtFullName.Text = Settings.Default.UserFullName;
                    txtEmailAddress.Text = Settings.Default.UserEmailAddress;
                }
                else
                {
                    //reset program settings to their defaults
                    Settings.Default.Reset();
                }

                //Get Max Peers from Settings 
                if (!string.IsNullOrEmpty(Settings.Default.MaxPeers))
                {
                    // Convert.ToDecimal uses the current culture. A value outside the control's
                    // Minimum of 1 and its Maximum throws, which the catch logs; assigning a new
                    // Value also raises NumMaxPeersValueChanged, which saves it again.
                    numMaxPeers.Value = Convert.ToDecimal(Settings.Default.MaxPeers);
                }

                // Check Update Automatically
                if (_bCheckAutoUpdate)
                {
                    // check if a new version is available for download 
                    new Thread(VCheckUpdateVersion).Start();
                }
            }
            catch (Exception exceptionLoadApp)
            {
                // Only the animation timer is stopped; the bandwidth timer keeps running after a
                // failed load.
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::Form Load", exceptionLoadApp.Message, exceptionLoadApp.StackTrace);
            }
        }

        /// <summary>
        /// Stops both timers, removes the tray icon and stops the hosted network while the form
        /// closes; both exit paths reach here through Close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _mTimer.Stop();
                _mTimerbandwidth.Stop();
                // Disposing removes the icon from the notification area at once.
                notifyIconMyRouter.Dispose();
                _host.Stop();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonStartDescussion_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Like the other link handlers, it opens the page only when BTestInternetConnection returns
        /// true; otherwise it just shows a message.
        /// </summary>
        private void ToolStripButtonStartDescussionClick(object sender, EventArgs e)
        {
            // Same shape as the other online link handlers: test connectivity, then open the page
            // in the default browser through the shell.
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    Process.Start("http://www.hotspot-app.example/tutorials.php");
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonStartDescussion_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Opens the feedback dialog modally, and only when BTestInternetConnection returns true.
        /// </summary>
        private void ToolStripButtonFeedbackClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    new FrmMyRouterSendFeedback().ShowDialog();
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonFeedback_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Opens the bug tracker page in the default browser when connectivity is available.
        /// </summary>
        private void ToolStripButtonReportBugClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    Process.Start("http://bugs.hotspot-app.example/workitem/list/basic");
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonReportBug_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// The toolbar About button opens a contact page in the browser, unlike the tray About Us
        /// item, which shows a local message box.
        /// </summary>
        private void ToolStripButtonAboutClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    Process.Start("http://www.hotspot-app.example/contactus.php");
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonAbout_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Shows the update dialog modally after a connectivity check; the same flow as the tray
        /// menu item.
        /// </summary>
        private void ToolStripButtonCheckUpdateClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    frmCheckUpdate frmCheckUpdate = new frmCheckUpdate();
                    frmCheckUpdate.ShowDialog();
                }
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::toolStripButtonCheckUpdate_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Validates the name and e-mail on the UI thread, then sends the registration on a worker
        /// thread that marshals its own UI changes back.
        /// </summary>
        private void BtnRegisterNewUserClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    // Empty name or empty e-mail stops here; IsEmail is consulted only when both
                    // have text.
                    if (string.IsNullOrEmpty(txtFullName.Text) || string.IsNullOrEmpty(txtEmailAddress.Text))
                    {
                        MessageBox.Show("User fullname or password is reqired", "Register My Router", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (IsEmail(txtEmailAddress.Text))
                    {
                        // Text is copied into locals on the UI thread so the worker thread never
                        // reads the controls.
                        string sUserName = txtFullName.Text;
                        string sUserEmailAddress = txtEmailAddress.Text;
                        // The worker disables the inputs and shows the loader through Invoke once
                        // it starts.
                        new Thread(() => SendUserAndAdministratorEmail(sUserName, sUserEmailAddress)).Start();
                    }
                    else
                    {
                        MessageBox.Show("Please enter valid email address", "Register MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exceptionRegisterMyRouter)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), 
                    "MainForm ++++ btnRegisterNewUser_Click() ++++", exceptionRegisterMyRouter.Message, exceptionRegisterMyRouter.StackTrace);
            }
        }

        /// <summary>
        /// A mailto: URI passed to Process.Start opens the default mail client.
        /// </summary>
        private void LinkLabelEmailAddressLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("mailto:support@hotspot-app.example");
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm ++++ linkLabelEmailAddress_LinkClicked() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Opens the project's social media page after a connectivity check.
        /// </summary>
        private void PictureBoxFacebookClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    Process.Start("http://www.facebook.com/pages/HotspotApp/000000000000000");
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm ++++ pictureBoxFacebook_Click() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as the other social link: connectivity test, then the browser.
        /// </summary>
        private void PictureBoxTwitterClick(object sender , EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    Process.Start("https://twitter.com/#!/HotspotApp");
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ pictureBoxTwitter_Click() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Asks for confirmation, then closes the form and terminates the process.
        /// </summary>
        private void ToolStripButtonExitApplicationClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult result =
                    MessageBox.Show("Are you sure you want to close My Router?", "Exit Application", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    // Close raises FormClosing, which stops the hosted network.
                    Close();
                    // Threads created with new Thread are foreground by default and would keep the
                    // process alive after the window closes; Environment.Exit ends them along with
                    // the process.
                    Environment.Exit(0);
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ toolStripButtonExitApplication_Click() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Writes the three checkbox states into the encrypted settings file and applies the
        /// startup checkbox to the Run key, then confirms. The file is rewritten only if it already
        /// exists; otherwise only the registry changes.
        /// </summary>
        private void BtnSaveSettingClick(object sender, EventArgs e)
        {
            try
            {
                // ToLower yields "true" or "false", the same form as the defaults Load writes.
                string strXmlFileContent = "<?xml version='1.0' encoding='utf-8' ?>"
                                           + "<License>"
                                           + "<EnableLoggingFile>"
                                           + cboxEnableLoggingMyRouter.Checked.ToString().ToLower()
                                           + "</EnableLoggingFile>"
                                           + "<AutoCheckUpdate>"
                                           + cboxAutoCheckUpdate.Checked.ToString().ToLower()
                                           + "</AutoCheckUpdate>"
                                           + "<EnableWindowsService>"
                                           + cboxEnableWindowsStartup.Checked.ToString().ToLower()
                                           + "</EnableWindowsService>"
                                           + "</License>";

                if (File.Exists(SXmlFileNameSetting))
                {
                    // StreamWriter opened without the append flag replaces the file's contents.
                    using (StreamWriter streamWriter = new StreamWriter(SXmlFileNameSetting))
                    {
                       //encrypt text in MyRouterApp.xml.enc file
                        string strEncrptedXmlFileContent = AESEncryption.SetEncryptData(strXmlFileContent, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1",
                                                                                        2, "IV_PLACEHOLDER16", 256);
                        streamWriter.Write(strEncrptedXmlFileContent);
                        streamWriter.Flush();
                    }
                }

                if (cboxEnableWindowsStartup.Checked)
                {
                    // The value holds the full executable path so Windows starts this program at
                    // logon.
                    _rkApp.SetValue("MyRouter", Application.ExecutablePath);
                }
                else
                {
                    // Passing false means a missing value is not an error.
                    _rkApp.DeleteValue("MyRouter", false);
                }

                // Shown only when both the file write and the registry change succeeded.
                MessageBox.Show("Change Setting Successfully", "My Router Setting", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exceptionSaveSetting)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm ++++ btnSaveSetting_Click() ++++", exceptionSaveSetting.Message, exceptionSaveSetting.StackTrace);
            }
        }

        /// <summary>
        /// Opens the port forwarding form modeless, so the main window stays usable.
        /// </summary>
        private void AddPortForwardingToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                new Forms.PortForwarding().Show();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::addPortForwardingToolStripMenuItem_Click", exception.Message, exception.StackTrace);
            }
        }

        private void ViewEditRemovePortsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The forwarded-ports list opens modally.
                new Forms.CurrentForwardedPorts().ShowDialog();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::viewEditRemovePortsToolStripMenuItem_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// When the network is stopped, locks the inputs, copies the selected connection and starts
        /// the host with the current name, peer limit and password. When it is already running, the
        /// same button stops it instead.
        /// </summary>
        private void BtnConnectClick(object sender, EventArgs e)
        {
            try
            {
                // The literal is compared with the displayed text, so this only matches when that
                // exact string is shown in the combo.
                if (cmbInternetName.Text == "No Internet Sharing")
                {
                    MessageBox.Show("Please choose a local internet connection", "Internet Connection", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                else if (ValidateFields())
                {
                    // IsStarted decides whether this click starts or stops.
                    if (!_host.IsStarted())
                    {
                        // Connections are matched by display name against the selected item; if
                        // none matches, nothing is started and no message is shown. A null
                        // SelectedItem makes ToString throw, which the catch logs.
                        foreach (SharableConnection sharableConnection in _host.GetSharableConnections())
                        {
                            if (sharableConnection.Name == cmbInternetName.SelectedItem.ToString())
                            {
                                // Inputs are locked before the start call so they cannot change
                                // while the host is being configured.
                                txtWiFiName.Enabled = false;
                                txtPassword.Enabled = false;
                                numMaxPeers.Enabled = false;
                                btnRefrech.Enabled = false;
                                ShowHidePassword.Enabled = false;
                                cmbInternetName.Enabled = false;
                                numMaxPeers.Enabled = false;
                                btnDisconeect.Enabled = true;
                                btnConnect.Enabled = false;

                                //Coping SharableConnection to new instance _sharableConnection members
                                _sharableConnection.Name = sharableConnection.Name;
                                // Only these three members are copied into the reused instance.
                                _sharableConnection.DeviceName = sharableConnection.DeviceName;
                                _sharableConnection.Guid = sharableConnection.Guid;

                                // The decimal peer count becomes an int; the validated range keeps
                                // it positive.
                                _host.SetConnectionSettings(txtWiFiName.Text, Convert.ToInt32(numMaxPeers.Value));
                                _host.SetPassword(txtPassword.Text);
                                // Name and peer limit must be set before Start, since Start is
                                // given only the connection.
                                _host.Start(_sharableConnection);
                                // Each start adds one history entry with the network name and
                                // shared connection name.
                                new DBConnecter.DBDatabaseHelper().InsertNewHistory(txtWiFiName.Text, _sharableConnection.Name);
                            }
                        }
                    }
                    else
                    {
                        // Stop alone; the disconnect and connect buttons are toggled back by
                        // Manager_HostedNetworkStopped if _manager raises that event.
                        toolStripStatusLabelNetworkStatus.Text = @"Stopping Hosted Network then Starting MyRouter.";
                        txtWiFiName.Enabled = true;
                        numMaxPeers.Enabled = true;
                        txtPassword.Enabled = true;
                        btnRefrech.Enabled = true;
                        ShowHidePassword.Enabled = true;
                        cmbInternetName.Enabled = false;
                        _host.Stop();
                    }
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::btnConnect_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Minimizing hides the window entirely so only the tray icon remains; the tray
        /// double-click and the MyRouter menu item bring it back.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            try
            {
                if (FormWindowState.Minimized == WindowState)
                {
                    Hide();
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::MainForm_Resize", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Saves on every change, so each keystroke writes the user settings.
        /// </summary>
        private void TxtWiFiNameTextChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Name = txtWiFiName.Text;
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::txtWiFiName_TextChanged", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Like the name, each edit of the password is saved immediately.
        /// </summary>
        private void TxtPasswordTextChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Password = txtPassword.Text;
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::textBox2_TextChanged", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Stores the selected connection name, which SharableConnections and
        /// VPutDefaultMyRouterSetting use to reselect it later.
        /// </summary>
        private void CmbInternetNameSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.NetworkCard = cmbInternetName.SelectedItem.ToString();
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), 
                    "MainForm:::comboBox1_SelectedIndexChanged", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// The value is stored as a string; Load converts it back with Convert.ToDecimal.
        /// </summary>
        private void NumMaxPeersValueChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.MaxPeers = numMaxPeers.Value.ToString();
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::comboBox1_SelectedIndexChanged", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// The event can arrive off the UI thread, so the body is marshalled. Invoke makes the
        /// raising thread wait until the UI has been updated.
        /// </summary>
        private void Manager_HostedNetworkStarted(object sender, EventArgs e)
        {
            try

            {
                MethodInvoker action = () =>
                                       {
                                           // The animation runs only while the hosted network is
                                           // up.
                                           _mTimer.Start();

                                           // Peer notifications are attached per start and
                                           // detached in the stopped handler, so they fire only
                                           // while running.
                                           _manager.StationJoin += Manager_StationJoin;
                                           _manager.StationLeave += Manager_StationLeave;

                                           txtWiFiName.Enabled = false;
                                           numMaxPeers.Enabled = false;
                                           txtPassword.Enabled = false;
                                           cmbInternetName.Enabled = false;

                                           notifyIconMyRouter.Text = @"MyRouter (Running)";
                                           // The timeout argument is in milliseconds; Windows
                                           // applies its own limits to how long a balloon stays.
                                           notifyIconMyRouter.ShowBalloonTip(10, "MyRouter",
                                                                             "MyRouter successfully started",
                                                                             ToolTipIcon.Info);

                                           toolStripStatusLabelNetworkStatus.Image = Resources.ImgStockConnect;
                                           toolStripStatusLabelNetworkStatus.Text = @"Connected to " + txtWiFiName.Text;

                                       };
                // Any exception here, including one from Invoke, is swallowed without logging.
                Invoke(action);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reverses the started handler: detaches peer events, unlocks the inputs, swaps the button
        /// states, stops the animation and restores the idle tray icon and status text.
        /// </summary>
        private void Manager_HostedNetworkStopped(object sender, EventArgs e)
        {
            try
            {
                MethodInvoker action = () =>
                                       {
                                           // Removing a handler that is not attached does nothing,
                                           // so a stop without a matching start is harmless here.
                                           _manager.StationJoin -= Manager_StationJoin;
                                           _manager.StationLeave -= Manager_StationLeave;

                                           txtWiFiName.Enabled = true;
                                           numMaxPeers.Enabled = true;
                                           txtPassword.Enabled = true;
                                           cmbInternetName.Enabled = true;

                                           // Only here and in the connect path are the two buttons
                                           // swapped; disconnect itself leaves them to this
                                           // handler.
                                           btnDisconeect.Enabled = false;
                                           btnConnect.Enabled = true;
                                           toolStripStatusLabelNetworkStatus.Image = Resources.ImgConnectEstablished;

                                           _mTimer.Stop();
                                           toolStripStatusLabelNetworkStatus.Image = Resources.ImgConnectEstablished;
                                           toolStripStatusLabelNetworkStatus.Text = @"Disconnected";
                                           toolStripStatusLabelNetworkStatus.Text = @"Disconnected";
                                           notifyIconMyRouter.Text = @"MyRouter (Not Running)";
                                           Text = @"MyRouter";
                                           // The stopped icon is reloaded from disk, replacing
                                           // whichever animation frame was last shown.
                                           notifyIconMyRouter.Icon = new Icon(Application.StartupPath + "\\icon4.ico");
                                           notifyIconMyRouter.ShowBalloonTip(10, "MyRouter",
                                                                             "MyRouter has been stopped",
                                                                             ToolTipIcon.Info);
                                       };
                // Marshals the updates to the UI thread and waits until they are done.
                Invoke(action);
            }
            catch (Exception exception)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::Manager_HostedNetworkStopped()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Only asks the host to stop; the controls are reset by Manager_HostedNetworkStopped when
        /// that event arrives.
        /// </summary>
        private void BtnDisconeectClick(object sender, EventArgs e)
        {
            try
            {
                _host.Stop();

            }catch(Exception exception)
            {
                _mTimer.Stop();
                // Failures here are shown to the user as a balloon and by switching the tray icon
                // to the error icon.
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::btnDisconeect_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Show is needed because minimizing hid the window; restoring WindowState alone would
        /// leave it invisible.
        /// </summary>
        private void MyRouterToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Show();
                WindowState = FormWindowState.Normal;
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::myRouterToolStripMenuItem_Click()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Tray counterpart of the toolbar feedback button, with the tray error balloon on failure.
        /// </summary>
        private void SendFeedbackToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                    new FrmMyRouterSendFeedback().ShowDialog();
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), 
                    "MainForm:::sendFeedbackToolStripMenuItem_Click()", exception.Message, exception.StackTrace);
            }
        
        }

        /// <summary>
        /// Tray counterpart of the toolbar update check.
        /// </summary>
        private void CheckUpdateToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    frmCheckUpdate frmCheckUpdate = new frmCheckUpdate();
                    frmCheckUpdate.ShowDialog();
                }
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();

                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::checkUpdateToolStripMenuItem_Click()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Shows a fixed description text locally; no network access is needed.
        /// </summary>
        private void AboutUsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("MyRouter is a virtual WiFi Router it allows \r\nyou to connect to all WiFi enabled devices Blackberry, PS3, Xbox, Laptops/Desktops. \r\nto share your internet wirelessly and safely in your netowork\r\n", "MyRouter", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            catch(Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::checkUpdateToolStripMenuItem_Click()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Despite its field name, the item is labelled Exit MyRouter and behaves like the toolbar
        /// Exit button.
        /// </summary>
        private void DisconnectMyRouterToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult result =
                    MessageBox.Show("Are you sure you want to close My Router?", "Exit Application", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    // Close raises FormClosing, which stops the hosted network.
                    Close();
                    Environment.Exit(0);
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), 
                    "MainForm ++++ disconnectMyRouterToolStripMenuItem_Click() ++++", exception.Message, exception.StackTrace);
            }
        
        }

        /// <summary>
        /// The link text names the next action: while the password is masked it reads "Show". The
        /// designer starts it masked with the text "Show", matching this rule.
        /// </summary>
        private void ShowHidePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (txtPassword.UseSystemPasswordChar == false)
                {
                    ShowHidePassword.Text = "Show";
                    txtPassword.UseSystemPasswordChar = true;
                }
                else
                {
                    ShowHidePassword.Text = "Hide";
                    txtPassword.UseSystemPasswordChar = false;
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ ShowHidePassword_LinkClicked() ++++", exception.Message, exception.StackTrace);
            }

        }

        /// <summary>
        /// Shows the progress label, then sends the log on a worker thread after a connectivity
        /// check.
        /// </summary>
        private void SendLogFileByEmailToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    // Log sending runs on its own thread. The status label is shown before it
                    // starts and until that thread finishes.
                    MethodInvoker action = () =>
                    {
                        toolStripStatusLabelSendLogEmail.Visible = true;
                    };
                    // Called on the UI thread, so Invoke runs the action at once.
                    Invoke(action);
                    new Thread(VSendLogFileByEmail).Start();
                }
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ sendLogFileByEmailToolStripMenuItem_Click() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the connection list, for example after an adapter is added.
        /// </summary>
        private void BtnRefrechClick(object sender, EventArgs e)
        {
            try
            {
                SharableConnections();
            }
            catch (Exception exception)
            {
                _mTimer.Stop();

                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::btnRefrech_Click()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// The history dialog opens only when the connectivity test succeeds; its menu item is
        /// hidden in the designer.
        /// </summary>
        private void ConeectionHistoryToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    new frmConnectionHistory().ShowDialog();
                }
                else
                    MessageBox.Show("The Internet connection has been lost.", "Unable to connect to the Internet",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::coneectionHistoryToolStripMenuItem_Click", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Toggles the window: a minimized window is shown and restored; otherwise minimizing
        /// raises Resize, which hides it.
        /// </summary>
        private void NotifyIconMyRouterMouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::notifyIconMyRouter_MouseDoubleClick", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Shows a peer-connected balloon, marshalled to the UI thread.
        /// </summary>
        private void Manager_StationJoin(object sender, EventArgs e)
        {
            try
            {
                MethodInvoker action = () =>
                                       notifyIconMyRouter.ShowBalloonTip(10, "Peer Connected!",
                                                                         "A Peer has connected to MyRouter",
                                                                         ToolTipIcon.Info);
                Invoke(action);
            }
            catch (Exception exception)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::Manager_StationJoin", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Shows a peer-disconnected balloon; errors are logged without stopping the animation.
        /// </summary>
        private void Manager_StationLeave(object sender, EventArgs e)
        {
            try
            {
                notifyIconMyRouter.ShowBalloonTip(10, "Peer Disconnected!", "A Peer has disconnected from MyRouter",
                                                  ToolTipIcon.Info);
            }
            catch (Exception exception)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::Manager_StationLeave", exception.Message, exception.StackTrace);
            }
        }
        
        /// <summary>
        /// Swaps the two loaded frames on each 500 ms tick, so the icon changes twice a second and
        /// completes a cycle each second. With either frame missing it leaves the current icon.
        /// </summary>
        public void AnimateIcon(object sender, EventArgs e)
        {
            try
            {
                if (_mIcon1 != null && _mIcon2 != null)
                {
                    if (_mBIconFlag)
                    {
                        notifyIconMyRouter.Icon = _mIcon2;
                        _mBIconFlag = false;
                    }
                    else
                    {
                        notifyIconMyRouter.Icon = _mIcon1;
                        _mBIconFlag = true;
                    }
                }
            }
            catch (Exception exception)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::AnimateIcon()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Once a second, shows upload and download amounts since the previous tick, or hides the
        /// readout when the connectivity test fails.
        /// </summary>
        public void CalcBandwidthSpeed(object sender, EventArgs e)
        {
            try
            {
                // Statistics come from the first interface the system lists, not necessarily the
                // shared connection, and are read before the UI work.
                IPv4InterfaceStatistics interfaceStats = NetworkInterface.GetAllNetworkInterfaces()[0].GetIPv4Statistics();

                // Tick already runs on the UI thread, so this Invoke runs synchronously; the
                // connectivity test inside it also runs on the UI thread each second.
                MethodInvoker action = () =>
                {
                    if (CheckInternetConnection.BTestInternetConnection())
                    {
                        // Example: received 1,000,000 at the last tick and 1,250,000 now gives
                        // 250,000 bytes for this one-second interval.
                        _bytesSentSpeed = interfaceStats.BytesSent - _lastBytesSentSpeed;
                        _bytesReceivedSpeed = interfaceStats.BytesReceived - _lastBytesReceivedSpeed;

                        // On the first successful tick the stored counter is zero, so no rate is
                        // shown and only the baseline below is recorded.
                        if (_lastBytesReceivedSpeed != 0)
                        {
                            // A negative delta means the counters went backwards, such as after
                            // the interface was reset or the first interface changed; zero is
                            // shown rather than a negative amount.
                            if (_bytesSentSpeed < 0 || _bytesReceivedSpeed < 0)
                            {
                                lbUploadData.Text = "0";
                                lbDownloadData.Text = "0";

                            }
                            else
                            {
                                lbUploadData.Visible = true;
                                lbDownloadData.Visible = true;
                                pictureBox2.Visible = true;
                                pictureBox3.Visible = true;
                                toolStripStatusLabelConnectionStatus.Visible = true;
                                toolStripStatusLabelConnectionStatus.Image = Resources.img_Disconnect;
                                toolStripStatusLabelConnectionStatus.Text = @"You are not connected to the internet";

                                // The byte counts are passed to HelpClass.formatBytes for display.
                                lbUploadData.Text = HelpClass.formatBytes(_bytesSentSpeed);
                                lbDownloadData.Text = HelpClass.formatBytes(_bytesReceivedSpeed);
                            }

                            // Whenever a baseline exists and the test passes, the status ends as
                            // connected.
                            toolStripStatusLabelConnectionStatus.Image = Resources.img_Connect;
                            toolStripStatusLabelConnectionStatus.Text = @"You are connected to the internet";

                        }

                        // The baseline advances only while online, so the first delta after an
                        // offline period covers the whole gap.
                        _lastBytesSentSpeed = interfaceStats.BytesSent;
                        _lastBytesReceivedSpeed = interfaceStats.BytesReceived;
                    }
                    else
                    {
                        // While the test fails, the counters are not sampled and the readout is
                        // hidden.
                        lbUploadData.Visible = false;
                        lbDownloadData.Visible = false;
                        pictureBox2.Visible = false;
                        pictureBox3.Visible = false;
                        toolStripStatusLabelConnectionStatus.Image = Resources.img_Disconnect;
                        toolStripStatusLabelConnectionStatus.Text = @"You are not connected to the internet";
                    }
                };

                Invoke(action);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::CalcBandwidthSpeed()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Runs on a worker thread started by Load. If the server version string differs from the
        /// running one, asks the user, shows any administrator message, and on Yes opens the
        /// download page and exits.
        /// </summary>
        private void VCheckUpdateVersion()
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    UpdateChekerManagerRss getUpdateChekerManagerRss = new UpdateChekerManagerRss();
                    ArrayList getNewDetailsArrayList = getUpdateChekerManagerRss.GetXmlFileUpdate();

                    Version version = new Version(Application.ProductVersion);
                    string sVersionApplication = version.ToString();

                    //check if there is new version 'ex' localVersion!=newVersion i.e update application 
                    if (getNewDetailsArrayList[0].ToString() != "Server Error" && getNewDetailsArrayList[0].ToString() != sVersionApplication)
                    {
                        //index [0] for string OnlineVersion 
                        //index [1] for string OnlineUrlDownload 
                        //index [2] for string Message from Administrator
                        DialogResult result = MessageBox.Show("You have a new release do you want  to download it?", "Update version!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        // The administrator message appears after the question, whatever the
                        // answer was.
                        if (!string.IsNullOrEmpty(getNewDetailsArrayList[2].ToString()))
                            MessageBox.Show(getNewDetailsArrayList[2].ToString(), "MyRouter-update message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (result == DialogResult.Yes)
                        {
                            // The download page is opened before the process exits.
                            Process.Start("http://www.hotspot-app.example/download.php");
                            // Dispose must run on the UI thread that owns the form, so the exit is
                            // marshalled. Invoke keeps this thread waiting until it is done.
                            MethodInvoker action = () => { Dispose(); Environment.Exit(0); };
                            Invoke(action);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the loader's visibility; for both true and false it also disables the three
        /// registration inputs, so they stay disabled after sending ends.
        /// </summary>
        private void SendUserEmailLoader(bool isVisible)
        {
            try
            {
                pImageBoxSendEmailLoader.Visible = isVisible;
                btnRegisterNewUser.Enabled = false;
                txtEmailAddress.Enabled = false;
                txtFullName.Enabled = false;
            }catch(Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ SendUserEmailLoader() ++++", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Worker-thread body for registration: shows the loader, saves the name and e-mail to
        /// Settings, sends the mail, then locks the inputs and hides the loader through the UI
        /// thread.
        /// </summary>
        private void SendUserAndAdministratorEmail(string sUserName,string sUserEmailAddress)
        {
            try
            {
                // The picture box shares the form's UI thread, so invoking on it marshals the call
                // there.
                pImageBoxSendEmailLoader.Invoke(new SendUserEmail(SendUserEmailLoader), true);

                SendUserMail sendUserMailForm = new SendUserMail();

                // Settings are saved before the mail is sent, so the next Load treats the user as
                // registered even if sending fails.
                Settings.Default.UserFullName = sUserName;
                Settings.Default.UserEmailAddress = sUserEmailAddress;
                Settings.Default.Save();

                // The send runs on this worker thread, keeping the UI responsive while it is in
                // progress.
                sendUserMailForm.objRegisterNewUserSendEmailRegisterNewUser(sUserEmailAddress, sUserName, "support@hotspot-app.example", "<MAIL_ACCOUNT_PASSWORD>", "1.2.9");

                MethodInvoker action = () =>
                {
                    txtEmailAddress.Enabled = false;
                    txtFullName.Enabled = false;
                    btnRegisterNewUser.Enabled = false;
                };
                Invoke(action);

                // Hides the loader only after the mail call returned.
                pImageBoxSendEmailLoader.Invoke(new SendUserEmail(SendUserEmailLoader), false);
            }catch(Exception exceptionSendUserAndAdministratorEmail)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                // On failure the loader is hidden as well, and the inputs remain disabled.
                pImageBoxSendEmailLoader.Invoke(new SendUserEmail(SendUserEmailLoader), false);
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm ++++ SendUserAndAdministratorEmail() ++++", exceptionSendUserAndAdministratorEmail.Message, exceptionSendUserAndAdministratorEmail.StackTrace);
            }
        }

        /// <summary>
        /// Attaches balloon tooltips to the name, password, peer count and connection combo; the
        /// stated limits match the checks in ValidateFields.
        /// </summary>
        private void CreateToolTip()
        {
            try
            {
                ToolTip toolTipTxtWiFiName = new ToolTip
                {
                    IsBalloon = true,
                    ToolTipIcon = ToolTipIcon.None
                };

                toolTipTxtWiFiName.SetToolTip(txtWiFiName,
                    "Name (SSID) of your WIFI Hotspot" + Environment.NewLine + "(Maximum 32 Characters)");

                ToolTip toolTipTxtPassword = new ToolTip
                {
                    IsBalloon = true,
                    ToolTipIcon = ToolTipIcon.None
                };

                toolTipTxtPassword.SetToolTip(txtPassword,
                    "Security password to allow users to connect to your WIFI Hotspot" + Environment.NewLine +
                    "(Minimum 8 / Maximum 63 - Case Sensitive)");

                ToolTip toolTipNumMaxPeers = new ToolTip
                {
                    IsBalloon = true,
                    ToolTipIcon = ToolTipIcon.None
                };

                toolTipNumMaxPeers.SetToolTip(numMaxPeers,
                    "Maximum number of connected peers");

                ToolTip toolTipCmbSharableConnections = new ToolTip
                {
                    IsBalloon = true,
                    ToolTipIcon = ToolTipIcon.None
                };

                toolTipCmbSharableConnections.SetToolTip(cmbInternetName,
                    "Which internet connection to share");
            }
            catch(Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::CreateToolTip()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Collects every problem first and shows them in one warning, returning false. The name
        /// limit is 32 characters and the password limit is 8 to 63 characters, counted as string
        /// length.
        /// </summary>
        private bool ValidateFields()
        {
            // Example: an empty name and the password "abc" add two lines, one for the name and
            // one for the minimum, shown in one box, and the method returns false.
            try
            {
                string message = string.Empty;

                // Network name
                if (txtWiFiName.Text.Length <= 0)
                {
                    message += "Network Name (SSID) is required." + Environment.NewLine;
                }
                if (txtWiFiName.Text.Length > 32)
                {
                    message += "Network Name (SSID) can not be longer than 32 characters." + Environment.NewLine;
                }

                // Password
                if (txtPassword.Text.Length < 8)
                {
                    message += "Password must be at least 8 characters." + Environment.NewLine;
                }
                if (txtPassword.Text.Length > 63)
                {
                    message += "Password can not be longer than 63 characters." + Environment.NewLine;
                }
                // Zero or less would leave the network with no room for peers.
                if (numMaxPeers.Value <= 0)
                {
                    message += "Max Peers must be over \"0\" or no one can connect";
                }

                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(message, @"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::ValidateFields()", exception.Message, exception.StackTrace);
                // Any exception during validation counts as invalid, so connect does nothing.
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the connection combo from _host and reselects the saved card by exact name,
        /// else the first entry.
        /// </summary>
        private void SharableConnections()
        {
            try
            {
                // Clearing first keeps repeated refreshes from adding duplicate names.
                cmbInternetName.Items.Clear();

                bool isFound = false;

                foreach (SharableConnection sharableConnection in _host.GetSharableConnections())
                {
                    cmbInternetName.Items.Add(sharableConnection.Name);

                    if (sharableConnection.Name == Settings.Default.NetworkCard)
                    {
                        // Setting SelectedIndex raises CmbInternetNameSelectedIndexChanged, which
                        // saves the same name again.
                        cmbInternetName.SelectedIndex = cmbInternetName.FindStringExact(Settings.Default.NetworkCard);
                        isFound = true;
                    }
                }

                // The fallback selection also raises SelectedIndexChanged, so the saved card name
                // is overwritten with the first entry when it is missing. With an empty list,
                // Items[0] throws and the catch logs it.
                if (!isFound)
                    cmbInternetName.SelectedItem = cmbInternetName.Items[0];
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::SharableConnections()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// A message equal to NativeMethods.WM_SHOWME brings the window forward. Every message,
        /// including that one, still goes to base.WndProc, which must stay so normal processing
        /// continues.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == NativeMethods.WM_SHOWME)
                {
                    ShowMe();
                }

                // Skipping this call would stop the form from handling any window message.
                base.WndProc(ref m);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::WndProc()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Restores a minimized window and then toggles TopMost to raise it above other windows.
        /// </summary>
        private void ShowMe()
        {
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }

                // get our current "TopMost" value (ours will always be false though)
                bool top = TopMost;
                // make our form jump to the top of everything
                TopMost = true;
                // set it back to whatever it was
                TopMost = top;
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::ShowMe()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Worker-thread body that sends the log through LogFile and then hides the progress label.
        /// </summary>
        private void VSendLogFileByEmail()
        {
            try
            {
                LogFile.BSendErrorToEmail();
                // Hidden only on success; after an exception the label stays visible.
                Invoke((MethodInvoker)(() => toolStripStatusLabelSendLogEmail.Visible = false));
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MainForm:::vSendLogFileByEmail()", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Fills each input from Settings, using a generated default when the saved value is empty;
        /// each assignment raises its change handler, which saves the value.
        /// </summary>
        private void VPutDefaultMyRouterSetting()
        {
            try
            {
                // An empty saved name takes the entry at index 1 of the machine information array.
                txtWiFiName.Text = string.IsNullOrEmpty(Settings.Default.Name) ? MachineInformation.GetMachineInformation.ArrGeneralMachineInformation()[1].ToString() : Settings.Default.Name;
                // Example: a GUID like 3f2504e0-4f89-11d3-9a0c-0305e82c3301 loses its dashes to 32
                // hex digits, and the first 8, 3f2504e0, become the password, exactly the minimum
                // length ValidateFields accepts.
                txtPassword.Text = string.IsNullOrEmpty(Settings.Default.Password) ? Guid.NewGuid().ToString().Replace("-", String.Empty).Substring(0, 8) : Settings.Default.Password;

                // With no saved card the first entry is selected; an empty list makes this throw,
                // which the catch logs.
                if (string.IsNullOrEmpty(Settings.Default.NetworkCard))
                    cmbInternetName.SelectedIndex = 0;
                else
                    cmbInternetName.Text = Settings.Default.NetworkCard;

                // Ten peers unless a value was saved; Load then sets Value from the same setting.
                numMaxPeers.Text = string.IsNullOrEmpty(Settings.Default.MaxPeers) ? "10" : Settings.Default.MaxPeers;
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::vPutDefaultMyRouterSetting()", exception.Message, exception.StackTrace);
            }
        }

        private bool IsEmail(string inputEmail)
        {
            try
            {
                // The optional closing bracket lets the bracketed address form end with "]".
                const string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
                Regex re = new Regex(strRegex);

                return re.IsMatch(inputEmail);
            }
            catch (Exception exception)
            {
                _mTimer.Stop();
                notifyIconMyRouter.ShowBalloonTip(10, "Error!", "Oops... Something unexpected has happened. Please try again", ToolTipIcon.Error);
                notifyIconMyRouter.Icon = Resources.errorNotify;
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::isEmail()", exception.Message, exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Reads the framework setup subkeys, takes the last name returned, drops its first
        /// character and parses the rest invariantly. Example: "v3.5" gives 3.5, below 4, so the
        /// user is asked and false is returned; "v4" gives 4 and true. Any exception, including a
        /// name with two dots that cannot parse, also returns false.
        /// </summary>
        private static bool CheckDotNetFrameworkVersion()
        {
            try
            {
                RegistryKey regDotNetFramework = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
                string[] arrNdpSubKeyNames = regDotNetFramework.GetSubKeyNames();
                double dotNetVersion = Convert.ToDouble(arrNdpSubKeyNames[arrNdpSubKeyNames.Length - 1].Remove(0, 1), CultureInfo.InvariantCulture);

                if (dotNetVersion < 4)
                {
                    DialogResult result = MessageBox.Show(@"You have .NET Framework version " + dotNetVersion + @"and MyRouter shuold work in .NET Framework version 4 do you want to install it?", @"MyRouter WiFi",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    // The download page is opened only on Yes and with a working connection; false
                    // is returned either way.
                    if (result == DialogResult.Yes && CheckInternetConnection.BTestInternetConnection())
                        Process.Start("http://www.microsoft.com/download/en/details.aspx?id=17851");
         
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm:::CheckDotNetFrameworkVersion()", exception.Message, exception.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Disposing components releases the timers, tray icon, context menu and tooltip created
        /// with it before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, sets positions and defaults, and wires the event
        /// handlers. Notable defaults are the peer count of 10 with Minimum 1, all setting
        /// checkboxes checked, the disconnect button disabled, and the history item, settings item,
        /// language button and bandwidth readout hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            statusStrip1 = new StatusStrip();
            toolStripStatusLabelNetworkStatus = new ToolStripStatusLabel();
            toolStripStatusLabelSendLogEmail = new ToolStripStatusLabel();
            toolStripStatusLabelConnectionStatus = new ToolStripStatusLabel();
            toolStrip1 = new ToolStrip();
            toolStripButtonAbout = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButtonReportBug = new ToolStripButton();
            toolStripButtonCheckUpdate = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripButtonStartDescussion = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripButtonFeedback = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripSplitButtonAdvanceSetting = new ToolStripSplitButton();
            addPortForwardingToolStripMenuItem = new ToolStripMenuItem();
            viewEditRemovePortsToolStripMenuItem = new ToolStripMenuItem();
            sendLogFileByEmailToolStripMenuItem = new ToolStripMenuItem();
            coneectionHistoryToolStripMenuItem = new ToolStripMenuItem();
            settingToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripButtonExitApplication = new ToolStripButton();
            toolStripSplitButton2 = new ToolStripSplitButton();
            arabicToolStripMenuItem = new ToolStripMenuItem();
            englishToolStripMenuItem = new ToolStripMenuItem();
            groupBoxConfiguration = new GroupBox();
            btnRefrech = new Button();
            numMaxPeers = new NumericUpDown();
            lbMaxPeer = new Label();
            ShowHidePassword = new LinkLabel();
            btnDisconeect = new Button();
            btnConnect = new Button();
            cmbInternetName = new ComboBox();
            txtPassword = new TextBox();
            txtWiFiName = new TextBox();
            lbInternet = new Label();
            lbPassword = new Label();
            lbWiFiName = new Label();
            groupBoxSetting = new GroupBox();
            cboxEnableWindowsStartup = new CheckBox();
            btnSaveSetting = new Button();
            cboxAutoCheckUpdate = new CheckBox();
            cboxEnableLoggingMyRouter = new CheckBox();
            lbEmailLabel = new Label();
            linkLabelEmailAddress = new LinkLabel();
            GroupBoxRegister = new GroupBox();
            pImageBoxSendEmailLoader = new PictureBox();
            pictureBoxFacebook = new PictureBox();
            pictureBoxTwitter = new PictureBox();
            txtEmailAddress = new TextBox();
            txtFullName = new TextBox();
            lbEmailAddress = new Label();
            lbFullName = new Label();
            btnRegisterNewUser = new Button();
            notifyIconMyRouter = new NotifyIcon(components);
            contextMenuStrip = new ContextMenuStrip(components);
            myRouterToolStripMenuItem = new ToolStripMenuItem();
            sendFeedbackToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            checkUpdateToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            aboutUsToolStripMenuItem = new ToolStripMenuItem();
            disconnectMyRouterToolStripMenuItem = new ToolStripMenuItem();
            pictureBox2 = new PictureBox();
            lbUploadData = new Label();
            lbDownloadData = new Label();
            pictureBox3 = new PictureBox();
            toolTip1 = new ToolTip(components);
            splitterTitle = new Splitter();
            pictureBox4 = new PictureBox();
            statusStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            groupBoxConfiguration.SuspendLayout();
            ((ISupportInitialize)numMaxPeers).BeginInit();
            groupBoxSetting.SuspendLayout();
            GroupBoxRegister.SuspendLayout();
            ((ISupportInitialize)pImageBoxSendEmailLoader).BeginInit();
            ((ISupportInitialize)pictureBoxFacebook).BeginInit();
            ((ISupportInitialize)pictureBoxTwitter).BeginInit();
            contextMenuStrip.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox3).BeginInit();
            ((ISupportInitialize)pictureBox4).BeginInit();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripStatusLabelNetworkStatus,
                toolStripStatusLabelSendLogEmail,
                toolStripStatusLabelConnectionStatus});
            statusStrip1.Location = new Point(0, 346);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(710, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 0;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelNetworkStatus
            // 
            toolStripStatusLabelNetworkStatus.Image = Resources.ImgConnectEstablished;
            toolStripStatusLabelNetworkStatus.Name = "toolStripStatusLabelNetworkStatus";
            toolStripStatusLabelNetworkStatus.Padding = new Padding(20, 0, 0, 0);
            toolStripStatusLabelNetworkStatus.Size = new Size(115, 17);
            toolStripStatusLabelNetworkStatus.Text = "Disconnected";
            // 
            // toolStripStatusLabelSendLogEmail
            // 
            toolStripStatusLabelSendLogEmail.Image = (Image)resources.GetObject("toolStripStatusLabelSendLogEmail.Image");
            toolStripStatusLabelSendLogEmail.Name = "toolStripStatusLabelSendLogEmail";
            toolStripStatusLabelSendLogEmail.Size = new Size(166, 17);
            toolStripStatusLabelSendLogEmail.Text = "please wait while send log  ";
            toolStripStatusLabelSendLogEmail.Visible = false;
            // 
            // toolStripStatusLabelConnectionStatus
            // 
            toolStripStatusLabelConnectionStatus.Image = Resources.img_Connect;
            toolStripStatusLabelConnectionStatus.Name = "toolStripStatusLabelConnectionStatus";
            toolStripStatusLabelConnectionStatus.Size = new Size(16, 17);
            toolStripStatusLabelConnectionStatus.Visible = false;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripButtonAbout,
                toolStripSeparator1,
                toolStripButtonReportBug,
                toolStripButtonCheckUpdate,
                toolStripSeparator2,
                toolStripButtonStartDescussion,
                toolStripSeparator3,
                toolStripButtonFeedback,
                toolStripSeparator4,
                toolStripSplitButtonAdvanceSetting,
                toolStripSeparator5,
                toolStripButtonExitApplication,
                toolStripSplitButton2});
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Location = new Point(0, 74);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(710, 25);
            toolStrip1.TabIndex = 3;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAbout
            // 
            toolStripButtonAbout.Image = (Image)resources.GetObject("toolStripButtonAbout.Image");
            toolStripButtonAbout.ImageTransparentColor = Color.Magenta;
            toolStripButtonAbout.Name = "toolStripButtonAbout";
            toolStripButtonAbout.Size = new Size(60, 22);
            toolStripButtonAbout.Text = "About";
            toolStripButtonAbout.Click += ToolStripButtonAboutClick;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripButtonReportBug
            // 
            toolStripButtonReportBug.Image = (Image)resources.GetObject("toolStripButtonReportBug.Image");
            toolStripButtonReportBug.ImageTransparentColor = Color.Magenta;
            toolStripButtonReportBug.Name = "toolStripButtonReportBug";
            toolStripButtonReportBug.Size = new Size(86, 22);
            toolStripButtonReportBug.Text = "Report bug";
            toolStripButtonReportBug.Click += ToolStripButtonReportBugClick;
            // 
            // toolStripButtonCheckUpdate
            // 
            toolStripButtonCheckUpdate.Image = (Image)resources.GetObject("toolStripButtonCheckUpdate.Image");
            toolStripButtonCheckUpdate.ImageTransparentColor = Color.Magenta;
            toolStripButtonCheckUpdate.Name = "toolStripButtonCheckUpdate";
            toolStripButtonCheckUpdate.Size = new Size(100, 22);
            toolStripButtonCheckUpdate.Text = "Check update";
            toolStripButtonCheckUpdate.Click += ToolStripButtonCheckUpdateClick;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripButtonStartDescussion
            // 
            toolStripButtonStartDescussion.Image = (Image)resources.GetObject("toolStripButtonStartDescussion.Image");
            toolStripButtonStartDescussion.ImageTransparentColor = Color.Magenta;
            toolStripButtonStartDescussion.Name = "toolStripButtonStartDescussion";
            toolStripButtonStartDescussion.Size = new Size(109, 22);
            toolStripButtonStartDescussion.Text = "Start discussion";
            toolStripButtonStartDescussion.Click += ToolStripButtonStartDescussionClick;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolStripButtonFeedback
            // 
            toolStripButtonFeedback.Image = (Image)resources.GetObject("toolStripButtonFeedback.Image");
            toolStripButtonFeedback.ImageTransparentColor = Color.Magenta;
            toolStripButtonFeedback.Name = "toolStripButtonFeedback";
            toolStripButtonFeedback.Size = new Size(77, 22);
            toolStripButtonFeedback.Text = "Feedback";
            toolStripButtonFeedback.Click += ToolStripButtonFeedbackClick;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // toolStripSplitButtonAdvanceSetting
            // 
            toolStripSplitButtonAdvanceSetting.DropDownItems.AddRange(new ToolStripItem[] {
                addPortForwardingToolStripMenuItem,
                viewEditRemovePortsToolStripMenuItem,
                sendLogFileByEmailToolStripMenuItem,
                coneectionHistoryToolStripMenuItem,
                settingToolStripMenuItem});
            toolStripSplitButtonAdvanceSetting.Image = (Image)resources.GetObject("toolStripSplitButtonAdvanceSetting.Image");
            toolStripSplitButtonAdvanceSetting.ImageTransparentColor = Color.Magenta;
            toolStripSplitButtonAdvanceSetting.Name = "toolStripSplitButtonAdvanceSetting";
            toolStripSplitButtonAdvanceSetting.Size = new Size(125, 22);
            toolStripSplitButtonAdvanceSetting.Text = "Advance Setting";
            // 
            // addPortForwardingToolStripMenuItem
            // 
            addPortForwardingToolStripMenuItem.Image = (Image)resources.GetObject("addPortForwardingToolStripMenuItem.Image");
            addPortForwardingToolStripMenuItem.Name = "addPortForwardingToolStripMenuItem";
            addPortForwardingToolStripMenuItem.Size = new Size(202, 22);
            addPortForwardingToolStripMenuItem.Text = "Add Port Forwarding";
            addPortForwardingToolStripMenuItem.Click += AddPortForwardingToolStripMenuItemClick;
            // 
            // viewEditRemovePortsToolStripMenuItem
            // 
            viewEditRemovePortsToolStripMenuItem.Image = (Image)resources.GetObject("viewEditRemovePortsToolStripMenuItem.Image");
            viewEditRemovePortsToolStripMenuItem.Name = "viewEditRemovePortsToolStripMenuItem";
            viewEditRemovePortsToolStripMenuItem.Size = new Size(202, 22);
            viewEditRemovePortsToolStripMenuItem.Text = "View/Edit/Remove Ports";
            viewEditRemovePortsToolStripMenuItem.Click += ViewEditRemovePortsToolStripMenuItemClick;
            // 
            // sendLogFileByEmailToolStripMenuItem
            // 
            sendLogFileByEmailToolStripMenuItem.Image = (Image)resources.GetObject("sendLogFileByEmailToolStripMenuItem.Image");
            sendLogFileByEmailToolStripMenuItem.Name = "sendLogFileByEmailToolStripMenuItem";
            sendLogFileByEmailToolStripMenuItem.Size = new Size(202, 22);
            sendLogFileByEmailToolStripMenuItem.Text = "Send Log File By Email";
            sendLogFileByEmailToolStripMenuItem.Click += SendLogFileByEmailToolStripMenuItemClick;
            // 
            // coneectionHistoryToolStripMenuItem
            // 
            coneectionHistoryToolStripMenuItem.Image = Resources.img_ViewHistory;
            coneectionHistoryToolStripMenuItem.Name = "coneectionHistoryToolStripMenuItem";
            coneectionHistoryToolStripMenuItem.Size = new Size(202, 22);
            coneectionHistoryToolStripMenuItem.Text = "Connection History";
            coneectionHistoryToolStripMenuItem.Visible = false;
            coneectionHistoryToolStripMenuItem.Click += ConeectionHistoryToolStripMenuItemClick;
            // 
            // settingToolStripMenuItem
            // 
            settingToolStripMenuItem.Image = Resources.imgSettings;
            settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            settingToolStripMenuItem.Size = new Size(202, 22);
            settingToolStripMenuItem.Text = "MyRouter Setting";
            settingToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // toolStripButtonExitApplication
            // 
            toolStripButtonExitApplication.Image = (Image)resources.GetObject("toolStripButtonExitApplication.Image");
            toolStripButtonExitApplication.ImageTransparentColor = Color.Magenta;
            toolStripButtonExitApplication.Name = "toolStripButtonExitApplication";
            toolStripButtonExitApplication.Size = new Size(45, 22);
            toolStripButtonExitApplication.Text = "Exit";
            toolStripButtonExitApplication.Click += ToolStripButtonExitApplicationClick;
            // 
            // toolStripSplitButton2
            // 
            toolStripSplitButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripSplitButton2.DropDownItems.AddRange(new ToolStripItem[] {
                arabicToolStripMenuItem,
                englishToolStripMenuItem});
            toolStripSplitButton2.Image = (Image)resources.GetObject("toolStripSplitButton2.Image");
            toolStripSplitButton2.ImageTransparentColor = Color.Magenta;
            toolStripSplitButton2.Name = "toolStripSplitButton2";
            toolStripSplitButton2.Size = new Size(32, 22);
            toolStripSplitButton2.Text = "toolStripSplitButton2";
            toolStripSplitButton2.Visible = false;
            // 
            // arabicToolStripMenuItem
            // 
            arabicToolStripMenuItem.Name = "arabicToolStripMenuItem";
            arabicToolStripMenuItem.Size = new Size(112, 22);
            arabicToolStripMenuItem.Text = "Arabic";
            // 
            // englishToolStripMenuItem
            // 
            englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            englishToolStripMenuItem.Size = new Size(112, 22);
            englishToolStripMenuItem.Text = "English";
            // 
            // groupBoxConfiguration
            // 
            groupBoxConfiguration.Controls.Add(btnRefrech);
            groupBoxConfiguration.Controls.Add(numMaxPeers);
            groupBoxConfiguration.Controls.Add(lbMaxPeer);
            groupBoxConfiguration.Controls.Add(ShowHidePassword);
            groupBoxConfiguration.Controls.Add(btnDisconeect);
            groupBoxConfiguration.Controls.Add(btnConnect);
            groupBoxConfiguration.Controls.Add(cmbInternetName);
            groupBoxConfiguration.Controls.Add(txtPassword);
            groupBoxConfiguration.Controls.Add(txtWiFiName);
            groupBoxConfiguration.Controls.Add(lbInternet);
            groupBoxConfiguration.Controls.Add(lbPassword);
            groupBoxConfiguration.Controls.Add(lbWiFiName);
            groupBoxConfiguration.Location = new Point(12, 105);
            groupBoxConfiguration.Name = "groupBoxConfiguration";
            groupBoxConfiguration.Size = new Size(353, 153);
            groupBoxConfiguration.TabIndex = 4;
            groupBoxConfiguration.TabStop = false;
            groupBoxConfiguration.Text = "Configuration";
            // 
            // btnRefrech
            // 
            btnRefrech.Image = Resources.img_Refrech1;
            btnRefrech.Location = new Point(316, 82);
            btnRefrech.Name = "btnRefrech";
            btnRefrech.Size = new Size(26, 20);
            btnRefrech.TabIndex = 8;
            btnRefrech.UseVisualStyleBackColor = true;
            btnRefrech.Click += BtnRefrechClick;
            // 
            // numMaxPeers
            // 
            numMaxPeers.Location = new Point(94, 110);
            numMaxPeers.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numMaxPeers.Name = "numMaxPeers";
            numMaxPeers.Size = new Size(57, 20);
            numMaxPeers.TabIndex = 7;
            numMaxPeers.Value = new decimal(new int[] { 10, 0, 0, 0 });
            numMaxPeers.ValueChanged += NumMaxPeersValueChanged;
            // 
            // lbMaxPeer
            // 
            lbMaxPeer.AutoSize = true;
            lbMaxPeer.Location = new Point(23, 112);
            lbMaxPeer.Name = "lbMaxPeer";
            lbMaxPeer.Size = new Size(61, 13);
            lbMaxPeer.TabIndex = 6;
            lbMaxPeer.Text = "Max peers:";
            // 
            // ShowHidePassword
            // 
            ShowHidePassword.AutoSize = true;
            ShowHidePassword.Location = new Point(316, 60);
            ShowHidePassword.Name = "ShowHidePassword";
            ShowHidePassword.Size = new Size(33, 13);
            ShowHidePassword.TabIndex = 5;
            ShowHidePassword.TabStop = true;
            ShowHidePassword.Text = "Show";
            ShowHidePassword.VisitedLinkColor = Color.Blue;
            ShowHidePassword.LinkClicked += ShowHidePassword_LinkClicked;
            // 
            // btnDisconeect
            // 
            btnDisconeect.Enabled = false;
            btnDisconeect.Location = new Point(237, 109);
            btnDisconeect.Name = "btnDisconeect";
            btnDisconeect.Size = new Size(75, 23);
            btnDisconeect.TabIndex = 4;
            btnDisconeect.Text = "Disconnect";
            btnDisconeect.UseVisualStyleBackColor = true;
            btnDisconeect.Click += BtnDisconeectClick;
            // 
            // btnConnect
            // 
            btnConnect.Location = new Point(157, 109);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(75, 23);
            btnConnect.TabIndex = 3;
            btnConnect.Text = MainResource.btnConnect;
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += BtnConnectClick;
            // 
            // cmbInternetName
            // 
            cmbInternetName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbInternetName.FormattingEnabled = true;
            cmbInternetName.Location = new Point(94, 76);
            cmbInternetName.Name = "cmbInternetName";
            cmbInternetName.Size = new Size(218, 24);
            cmbInternetName.TabIndex = 2;
            cmbInternetName.SelectedIndexChanged += CmbInternetNameSelectedIndexChanged;
            // 
            // txtPassword
            // 
            txtPassword.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtPassword.Location = new Point(94, 51);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(218, 22);
            txtPassword.TabIndex = 1;
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.TextChanged += TxtPasswordTextChanged;
            // 
            // txtWiFiName
            // 
            txtWiFiName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWiFiName.Location = new Point(94, 26);
            txtWiFiName.Name = "txtWiFiName";
            txtWiFiName.Size = new Size(218, 22);
            txtWiFiName.TabIndex = 0;
            txtWiFiName.TextChanged += TxtWiFiNameTextChanged;
            // 
            // lbInternet
            // 
            lbInternet.AutoSize = true;
            lbInternet.Location = new Point(23, 81);
            lbInternet.Name = "lbInternet";
            lbInternet.Size = new Size(51, 13);
            lbInternet.TabIndex = 0;
            lbInternet.Text = "Internet:";
            // 
            // lbPassword
            // 
            lbPassword.AutoSize = true;
            lbPassword.Location = new Point(23, 56);
            lbPassword.Name = "lbPassword";
            lbPassword.Size = new Size(57, 13);
            lbPassword.TabIndex = 0;
            lbPassword.Text = "Password:";
            // 
            // lbWiFiName
            // 
            lbWiFiName.AutoSize = true;
            lbWiFiName.Location = new Point(23, 33);
            lbWiFiName.Name = "lbWiFiName";
            lbWiFiName.Size = new Size(61, 13);
            lbWiFiName.TabIndex = 0;
            lbWiFiName.Text = "WiFi Name:";
            // 
            // groupBoxSetting
            // 
            groupBoxSetting.Controls.Add(cboxEnableWindowsStartup);
            groupBoxSetting.Controls.Add(btnSaveSetting);
            groupBoxSetting.Controls.Add(cboxAutoCheckUpdate);
            groupBoxSetting.Controls.Add(cboxEnableLoggingMyRouter);
            groupBoxSetting.Location = new Point(371, 105);
            groupBoxSetting.Name = "groupBoxSetting";
            groupBoxSetting.Size = new Size(326, 153);
            groupBoxSetting.TabIndex = 5;
            groupBoxSetting.TabStop = false;
            groupBoxSetting.Text = "Setting";
            // 
            // cboxEnableWindowsStartup
            // 
            cboxEnableWindowsStartup.AutoSize = true;
            cboxEnableWindowsStartup.Checked = true;
            cboxEnableWindowsStartup.CheckState = CheckState.Checked;
            cboxEnableWindowsStartup.Location = new Point(39, 81);
            cboxEnableWindowsStartup.Name = "cboxEnableWindowsStartup";
            cboxEnableWindowsStartup.Size = new Size(201, 17);
            cboxEnableWindowsStartup.TabIndex = 3;
            cboxEnableWindowsStartup.Text = "Enable MyRouter in windows startup";
            cboxEnableWindowsStartup.UseVisualStyleBackColor = true;
            // 
            // btnSaveSetting
            // 
            btnSaveSetting.Location = new Point(207, 112);
            btnSaveSetting.Name = "btnSaveSetting";
            btnSaveSetting.Size = new Size(96, 23);
            btnSaveSetting.TabIndex = 2;
            btnSaveSetting.Text = "Save Setting";
            btnSaveSetting.UseVisualStyleBackColor = true;
            btnSaveSetting.Click += BtnSaveSettingClick;
            // 
            // cboxAutoCheckUpdate
            // 
            cboxAutoCheckUpdate.AutoSize = true;
            cboxAutoCheckUpdate.Checked = true;
            cboxAutoCheckUpdate.CheckState = CheckState.Checked;
            cboxAutoCheckUpdate.Location = new Point(39, 56);
            cboxAutoCheckUpdate.Name = "cboxAutoCheckUpdate";
            cboxAutoCheckUpdate.Size = new Size(225, 17);
            cboxAutoCheckUpdate.TabIndex = 1;
            cboxAutoCheckUpdate.Text = "Auto check update when start application";
            cboxAutoCheckUpdate.UseVisualStyleBackColor = true;
            // 
            // cboxEnableLoggingMyRouter
            // 
            cboxEnableLoggingMyRouter.AutoSize = true;
            cboxEnableLoggingMyRouter.Checked = true;
            cboxEnableLoggingMyRouter.CheckState = CheckState.Checked;
            cboxEnableLoggingMyRouter.Location = new Point(39, 33);
            cboxEnableLoggingMyRouter.Name = "cboxEnableLoggingMyRouter";
            cboxEnableLoggingMyRouter.Size = new Size(145, 17);
            cboxEnableLoggingMyRouter.TabIndex = 0;
            cboxEnableLoggingMyRouter.Text = "Enable logging MyRouter";
            cboxEnableLoggingMyRouter.UseVisualStyleBackColor = true;
            // 
            // lbEmailLabel
            // 
            lbEmailLabel.AutoSize = true;
            lbEmailLabel.Location = new Point(484, 46);
            lbEmailLabel.Name = "lbEmailLabel";
            lbEmailLabel.Size = new Size(35, 13);
            lbEmailLabel.TabIndex = 5;
            lbEmailLabel.Text = "Email:";
            // 
            // linkLabelEmailAddress
            // 
            linkLabelEmailAddress.AutoSize = true;
            linkLabelEmailAddress.Location = new Point(516, 46);
            linkLabelEmailAddress.Name = "linkLabelEmailAddress";
            linkLabelEmailAddress.Size = new Size(134, 13);
            linkLabelEmailAddress.TabIndex = 4;
            linkLabelEmailAddress.TabStop = true;
            linkLabelEmailAddress.Text = "support@hotspot-app.example";
            linkLabelEmailAddress.LinkClicked += LinkLabelEmailAddressLinkClicked;
            // 
            // GroupBoxRegister
            // 
            GroupBoxRegister.Controls.Add(pImageBoxSendEmailLoader);
            GroupBoxRegister.Controls.Add(lbEmailLabel);
            GroupBoxRegister.Controls.Add(pictureBoxFacebook);
            GroupBoxRegister.Controls.Add(linkLabelEmailAddress);
            GroupBoxRegister.Controls.Add(pictureBoxTwitter);
            GroupBoxRegister.Controls.Add(txtEmailAddress);
            GroupBoxRegister.Controls.Add(txtFullName);
            GroupBoxRegister.Controls.Add(lbEmailAddress);
            GroupBoxRegister.Controls.Add(lbFullName);
            GroupBoxRegister.Controls.Add(btnRegisterNewUser);
            GroupBoxRegister.Location = new Point(12, 264);
            GroupBoxRegister.Name = "GroupBoxRegister";
            GroupBoxRegister.Size = new Size(685, 73);
            GroupBoxRegister.TabIndex = 5;
            GroupBoxRegister.TabStop = false;
            GroupBoxRegister.Text = "Register for Notifications (Receive emails for Updates and News)";
            // 
            // pImageBoxSendEmailLoader
            // 
            pImageBoxSendEmailLoader.Image = (Image)resources.GetObject("pImageBoxSendEmailLoader.Image");
            pImageBoxSendEmailLoader.Location = new Point(386, 18);
            pImageBoxSendEmailLoader.Name = "pImageBoxSendEmailLoader";
            pImageBoxSendEmailLoader.Size = new Size(16, 16);
            pImageBoxSendEmailLoader.SizeMode = PictureBoxSizeMode.AutoSize;
            pImageBoxSendEmailLoader.TabIndex = 9;
            pImageBoxSendEmailLoader.TabStop = false;
            pImageBoxSendEmailLoader.Visible = false;
            // 
            // pictureBoxFacebook
            // 
            pictureBoxFacebook.Cursor = Cursors.Hand;
            pictureBoxFacebook.Image = (Image)resources.GetObject("pictureBoxFacebook.Image");
            pictureBoxFacebook.Location = new Point(608, 27);
            pictureBoxFacebook.Name = "pictureBoxFacebook";
            pictureBoxFacebook.Size = new Size(16, 16);
            pictureBoxFacebook.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxFacebook.TabIndex = 7;
            pictureBoxFacebook.TabStop = false;
            pictureBoxFacebook.Click += PictureBoxFacebookClick;
            // 
            // pictureBoxTwitter
            // 
            pictureBoxTwitter.Cursor = Cursors.Hand;
            pictureBoxTwitter.Image = (Image)resources.GetObject("pictureBoxTwitter.Image");
            pictureBoxTwitter.Location = new Point(631, 27);
            pictureBoxTwitter.Name = "pictureBoxTwitter";
            pictureBoxTwitter.Size = new Size(16, 16);
            pictureBoxTwitter.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxTwitter.TabIndex = 8;
            pictureBoxTwitter.TabStop = false;
            pictureBoxTwitter.Click += PictureBoxTwitterClick;
            // 
            // txtEmailAddress
            // 
            txtEmailAddress.Location = new Point(94, 42);
            txtEmailAddress.Name = "txtEmailAddress";
            txtEmailAddress.Size = new Size(285, 20);
            txtEmailAddress.TabIndex = 6;
            // 
            // txtFullName
            // 
            txtFullName.Location = new Point(94, 18);
            txtFullName.Name = "txtFullName";
            txtFullName.Size = new Size(285, 20);
            txtFullName.TabIndex = 5;
            // 
            // lbEmailAddress
            // 
            lbEmailAddress.AutoSize = true;
            lbEmailAddress.Location = new Point(14, 47);
            lbEmailAddress.Name = "lbEmailAddress";
            lbEmailAddress.Size = new Size(80, 13);
            lbEmailAddress.TabIndex = 2;
            lbEmailAddress.Text = "Email Address :";
            // 
            // lbFullName
            // 
            lbFullName.AutoSize = true;
            lbFullName.Location = new Point(14, 23);
            lbFullName.Name = "lbFullName";
            lbFullName.Size = new Size(60, 13);
            lbFullName.TabIndex = 1;
            lbFullName.Text = "Full Name :";
            // 
            // btnRegisterNewUser
            // 
            btnRegisterNewUser.Location = new Point(385, 40);
            btnRegisterNewUser.Name = "btnRegisterNewUser";
            btnRegisterNewUser.Size = new Size(75, 23);
            btnRegisterNewUser.TabIndex = 0;
            btnRegisterNewUser.Text = "Submit";
            btnRegisterNewUser.UseVisualStyleBackColor = true;
            btnRegisterNewUser.Click += BtnRegisterNewUserClick;
            // 
            // notifyIconMyRouter
            // 
            notifyIconMyRouter.BalloonTipIcon = ToolTipIcon.Warning;
            notifyIconMyRouter.BalloonTipText = "MyRouter";
            notifyIconMyRouter.BalloonTipTitle = "MyRouter";
            notifyIconMyRouter.ContextMenuStrip = contextMenuStrip;
            notifyIconMyRouter.Icon = (Icon)resources.GetObject("notifyIconMyRouter.Icon");
            notifyIconMyRouter.Text = "MyRouter (Not Running)";
            notifyIconMyRouter.Visible = true;
            notifyIconMyRouter.MouseDoubleClick += NotifyIconMyRouterMouseDoubleClick;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                myRouterToolStripMenuItem,
                sendFeedbackToolStripMenuItem,
                toolStripSeparator6,
                checkUpdateToolStripMenuItem,
                toolStripSeparator7,
                aboutUsToolStripMenuItem,
                disconnectMyRouterToolStripMenuItem});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(154, 126);
            // 
            // myRouterToolStripMenuItem
            // 
            myRouterToolStripMenuItem.Image = (Image)resources.GetObject("myRouterToolStripMenuItem.Image");
            myRouterToolStripMenuItem.Name = "myRouterToolStripMenuItem";
            myRouterToolStripMenuItem.Size = new Size(153, 22);
            myRouterToolStripMenuItem.Text = "MyRouter";
            myRouterToolStripMenuItem.Click += MyRouterToolStripMenuItemClick;
            // 
            // sendFeedbackToolStripMenuItem
            // 
            sendFeedbackToolStripMenuItem.Image = (Image)resources.GetObject("sendFeedbackToolStripMenuItem.Image");
            sendFeedbackToolStripMenuItem.Name = "sendFeedbackToolStripMenuItem";
            sendFeedbackToolStripMenuItem.Size = new Size(153, 22);
            sendFeedbackToolStripMenuItem.Text = "Send Feedback";
            sendFeedbackToolStripMenuItem.Click += SendFeedbackToolStripMenuItemClick;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(150, 6);
            // 
            // checkUpdateToolStripMenuItem
            // 
            checkUpdateToolStripMenuItem.Image = (Image)resources.GetObject("checkUpdateToolStripMenuItem.Image");
            checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            checkUpdateToolStripMenuItem.Size = new Size(153, 22);
            checkUpdateToolStripMenuItem.Text = "Check Update";
            checkUpdateToolStripMenuItem.Click += CheckUpdateToolStripMenuItemClick;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(150, 6);
            // 
            // aboutUsToolStripMenuItem
            // 
            aboutUsToolStripMenuItem.Image = (Image)resources.GetObject("aboutUsToolStripMenuItem.Image");
            aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            aboutUsToolStripMenuItem.Size = new Size(153, 22);
            aboutUsToolStripMenuItem.Text = "About Us";
            aboutUsToolStripMenuItem.Click += AboutUsToolStripMenuItemClick;
            // 
            // disconnectMyRouterToolStripMenuItem
            // 
            disconnectMyRouterToolStripMenuItem.Image = (Image)resources.GetObject("disconnectMyRouterToolStripMenuItem.Image");
            disconnectMyRouterToolStripMenuItem.Name = "disconnectMyRouterToolStripMenuItem";
            disconnectMyRouterToolStripMenuItem.Size = new Size(153, 22);
            disconnectMyRouterToolStripMenuItem.Text = "Exit MyRouter";
            disconnectMyRouterToolStripMenuItem.Click += DisconnectMyRouterToolStripMenuItemClick;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.img_ArrowUp1;
            pictureBox2.Location = new Point(563, 350);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(15, 14);
            pictureBox2.TabIndex = 11;
            pictureBox2.TabStop = false;
            toolTip1.SetToolTip(pictureBox2, "Upload data rate");
            pictureBox2.Visible = false;
            // 
            // lbUploadData
            // 
            lbUploadData.AutoSize = true;
            lbUploadData.Location = new Point(578, 351);
            lbUploadData.Name = "lbUploadData";
            lbUploadData.Size = new Size(13, 13);
            lbUploadData.TabIndex = 12;
            lbUploadData.Text = "0";
            lbUploadData.Visible = false;
            // 
            // lbDownloadData
            // 
            lbDownloadData.AutoSize = true;
            lbDownloadData.Location = new Point(653, 351);
            lbDownloadData.Name = "lbDownloadData";
            lbDownloadData.Size = new Size(13, 13);
            lbDownloadData.TabIndex = 14;
            lbDownloadData.Text = "0";
            lbDownloadData.Visible = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Image = Resources.img_ArrowDown1;
            pictureBox3.Location = new Point(637, 351);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(15, 14);
            pictureBox3.TabIndex = 13;
            pictureBox3.TabStop = false;
            toolTip1.SetToolTip(pictureBox3, "Download data rate");
            pictureBox3.Visible = false;
            // 
            // toolTip1
            // 
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.ToolTipTitle = "Upload/Download bandwidth";
            // 
            // splitterTitle
            // 
            splitterTitle.BackColor = Color.White;
            splitterTitle.Cursor = Cursors.PanWest;
            splitterTitle.Dock = DockStyle.Top;
            splitterTitle.Location = new Point(0, 0);
            splitterTitle.Name = "splitterTitle";
            splitterTitle.Size = new Size(710, 74);
            splitterTitle.TabIndex = 1;
            splitterTitle.TabStop = false;
            // 
            // pictureBox4
            // 
            pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            pictureBox4.Location = new Point(0, 1);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(711, 71);
            pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox4.TabIndex = 15;
            pictureBox4.TabStop = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(710, 368);
            Controls.Add(pictureBox4);
            Controls.Add(lbDownloadData);
            Controls.Add(pictureBox3);
            Controls.Add(lbUploadData);
            Controls.Add(pictureBox2);
            Controls.Add(GroupBoxRegister);
            Controls.Add(groupBoxSetting);
            Controls.Add(groupBoxConfiguration);
            Controls.Add(toolStrip1);
            Controls.Add(splitterTitle);
            Controls.Add(statusStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "MyRouter";
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            Resize += MainForm_Resize;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            groupBoxConfiguration.ResumeLayout(false);
            groupBoxConfiguration.PerformLayout();
            ((ISupportInitialize)numMaxPeers).EndInit();
            groupBoxSetting.ResumeLayout(false);
            groupBoxSetting.PerformLayout();
            GroupBoxRegister.ResumeLayout(false);
            GroupBoxRegister.PerformLayout();
            ((ISupportInitialize)pImageBoxSendEmailLoader).EndInit();
            ((ISupportInitialize)pictureBoxFacebook).EndInit();
            ((ISupportInitialize)pictureBoxTwitter).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox3).EndInit();
            ((ISupportInitialize)pictureBox4).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
