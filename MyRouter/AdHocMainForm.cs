/*
 * Runs a borderless WinForms window that creates or leaves an ad-hoc (IBSS) WiFi network through
 * the NativeWifi wrapper and, once the license is valid, finds peers and exchanges files with
 * them. The constructor picks locked or unlocked features from the license and checks that a
 * wireless interface exists. Load then sets the culture and resource manager that every localized
 * string needs. Connect validates the SSID and key, builds a WLAN profile named MyRouter-adhoc,
 * stores it and connects; Disconnect and closing remove that profile again. Unlocking starts a UDP
 * listener on port 5050, which keeps the shared peers window in step with "Arrive: " and
 * "Disconnect" broadcasts, and a TCP listener on port 8090 that prompts for incoming files, while
 * F1 sends a chosen file to the one selected peer.
 */
namespace MyRouter
{
    using AdTest;
    using Logger_Handdler;
    using MyRouter.Controls;
    using MyRouter.Properties;
    using MyRouter.Wlan;
    using MyRouterTools;
    using NativeWifi;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class AdHocMainForm : Form
    {
        /// <summary>
        /// Windows message for a left-button press in a window's non-client area. Panel1MouseDown
        /// sends it with HT_CAPTION so that a press on the custom header drags the form.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        /// <summary>
        /// Hit-test code for the title bar, passed as wParam with WM_NCLBUTTONDOWN so that Windows
        /// handles the press as a caption drag.
        /// </summary>
        public const int HT_CAPTION = 2;
        /// <summary>
        /// Becomes true in the constructor when the WLAN client lists at least one interface. While
        /// it stays false the form shows InvalidNIC and disables Connect.
        /// </summary>
        private bool CompatibleWlanCard = false;
        /// <summary>
        /// One instance is kept for the life of the form. Receiver adds and removes its list rows,
        /// fileTransferBtn_Click shows it, and ProcessCmdKey reads its selected row to pick a
        /// file's receiver.
        /// </summary>
        private frmAvailablePeers fileSharingFrm = new frmAvailablePeers();
        /// <summary>
        /// Created in the constructor; every connect and disconnect path uses it to enumerate
        /// interfaces.
        /// </summary>
        private WlanClient client = null;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Starts as the thread's current culture and is replaced in Load from the settings. Every
        /// GetString call passes it, so lookups follow the chosen language even on background
        /// threads.
        /// </summary>
        private System.Globalization.CultureInfo _cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        /// <summary>
        /// Null until Load assigns it. ChangeLang, ValidateFields, the exit and minimize prompts
        /// and the update check all read it.
        /// </summary>
        private ResourceManager objResourceManager;
        /// <summary>
        /// Bound to UDP port 5050 by UnlockFeatures and read in a loop by Receiver. It stays null
        /// when features never unlock, and FormClosing checks that before broadcasting.
        /// </summary>
        public UdpClient receivingClient;

        /// <summary>
        /// Container that owns the ImageList, ToolTip, ContextMenuStrip and NotifyIcon created in
        /// InitializeComponent; Dispose releases them through it.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private TransparentLabel transparentLabel4;
        private TransparentLabel btnInformationMyRouter;
        private TransparentLabel btnMinmizeMyRouter;
        private TransparentLabel btnCloseMyRouter;
        private ImageList imgListComputerDevice;
        private Panel panel3;
        private Button btnConnect;
        private ComboBox encryptionSettings;
        private TransparentLabel btnFacebookMyRouter;
        private TransparentLabel btnTwiiterMyRouter;
        private TextBox txtWiFiName;
        private TransparentLabel btnGooglePlusMyRouter;
        private TransparentLabel transparentLabel14;
        private TransparentLabel transparentLabel12;
        private TransparentLabel transparentLabel5;
        private ToolStripMenuItem disconnectMyRouterToolStripMenuItem;
        private ToolTip toolTip1;
        private TransparentLabel btnFacebookInvitation;
        private TransparentLabel btnSendFeedbackMyRouter;
        private TransparentLabel btnCheckUpdateMyRouter;
        private TransparentLabel btnSettingsMyRouter;
        private ToolStripMenuItem aboutUsToolStripMenuItem;
        private ToolStripMenuItem myRouterToolStripMenuItem;
        private ToolStripMenuItem sendFeedbackToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private Panel panel2;
        private NotifyIcon notifyIconMyRouter;
        private TransparentLabel transparentLabel19;
        private TransparentLabel transparentLabel18;
        private TransparentLabel transparentLabel17;
        private Button btnDisconnect;
        private TransparentLabel AdHocLabel;
        private TransparentLabel fileTransferBtn;
        private TransparentLabel InvalidNIC;
        private TextBox txtWiFiPassword;
        private TransparentLabel transparentLabel1;
        private AdDisplay adDisplay1;
        private LinkLabel lnkActivateNow;

        /// <summary>
        /// Win32 SendMessage, called only by Panel1MouseDown. It shares its name with the instance
        /// SendMessage(string) that broadcasts UDP text, and the argument lists decide which one a
        /// call binds to.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Ends the mouse capture that the control took when the button went down, so the caption
        /// message that follows can start a window move.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Order matters here. The controls must exist before the license branch touches them, and
        /// the interface check runs after that branch. With no adapter, LockFeatures therefore runs
        /// last and hides file transfer whatever the license says.
        /// </summary>
        public AdHocMainForm()
        {
            this.InitializeComponent();
            // Program.MyLicense is read once here; a later activation goes through
            // lnkActivateNow_LinkClicked.
            if (Program.MyLicense.Licensed)
            {
                UnlockFeatures();
            }
            else
            {
                LockFeatures();
            }
            // Index 0 is "none" in the item list that InitializeComponent sets. Setting the index
            // in code does not raise SelectionChangeCommitted, which fires only for user choices,
            // so the password box keeps whatever LockFeatures or UnlockFeatures set.
            this.encryptionSettings.SelectedIndex = 0;
            client = new WlanClient();
            // The loop only tests whether the interface collection has any element: the first one
            // sets the flag and breaks, and the interface object itself is not used.
            foreach (WlanClient.WlanInterface wifiInterface in client.Interfaces)
            {
                this.CompatibleWlanCard = true;
                break;
            }
            if (!this.CompatibleWlanCard)
            {
                // Runs even for a licensed copy and overrides the unlocked state. Connect is
                // disabled separately because LockFeatures leaves that button alone.
                LockFeatures();
                this.InvalidNIC.Enabled = true;
                this.InvalidNIC.Visible = true;
                this.btnConnect.Enabled = false;
            }
            else
            {
                this.InvalidNIC.Enabled = false;
                this.InvalidNIC.Visible = false;
            }
        }

        /// <summary>
        /// Shows the ad panel and hides file transfer. The encryption choice and password are
        /// disabled, so an unlicensed user stays on the initially selected "none" and
        /// BtnConnectClick builds an open profile.
        /// </summary>
        private void LockFeatures()
        {
            adDisplay1.Enabled = true;
            adDisplay1.Visible = true;
            this.fileTransferBtn.Enabled = false;
            this.fileTransferBtn.Visible = false;
            this.encryptionSettings.Enabled = false;
            this.txtWiFiPassword.Enabled = false;
        }

        /// <summary>
        /// Call this at most once per process. Each call starts threads that bind TCP port 8090 and
        /// UDP port 5050.
        /// </summary>
        private void UnlockFeatures()
        {
            // These control changes mirror LockFeatures one for one; the rest of the method starts
            // the networking.
            adDisplay1.Enabled = false;
            adDisplay1.Visible = false;
            this.fileTransferBtn.Enabled = true;
            this.fileTransferBtn.Visible = true;
            this.encryptionSettings.Enabled = true;
            this.txtWiFiPassword.Enabled = true;
            // The file listener is a foreground thread that blocks in AcceptSocket for good, so it
            // keeps the process alive until Environment.Exit.
            Thread ReceiverThread = new Thread(new ThreadStart(HandleIncomingFile));
            ReceiverThread.Start();
            // Peer discovery: peers' messages arrive on UDP port 5050, and this host announces itself.
            this.receivingClient = new UdpClient(5050);
            // The socket is bound before Receiver starts, so its first Receive call never sees a
            // null client. A bind failure on port 5050 propagates to the caller, either the
            // constructor or the activation link handler.
            new Thread(new ThreadStart(Receiver)).Start();
            // Announces this host on the broadcast address. Peers already running Receiver add it
            // and answer with their own arrival, which fills this host's list.
            this.SendMessage("Arrive: " + HelpClass.GetLocalIPAddress());
        }

        /// <summary>
        /// Runs when the form first shows, after the constructor. Nothing in the constructor path
        /// needs localized text, so the resource manager can wait until here.
        /// </summary>
        private void AdHocMainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both branches of the conditional yield Language itself. An empty Language gives
                // the invariant culture. A null or unknown name throws, which skips everything
                // below and leaves objResourceManager null.
                _cultureInfo = CultureInfo.GetCultureInfo(SettingsClassEntity.Language == "en" ? "en" : SettingsClassEntity.Language);
                if (!string.IsNullOrEmpty(SettingsClassEntity.Language))
                {
                    // The thread cultures change only for a non-empty name and only on the UI
                    // thread, which is why _cultureInfo is passed explicitly to every lookup.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(SettingsClassEntity.Language);
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
                // Looks up the MainResource resources in the assembly that holds FrmMainSettings.
                this.objResourceManager = new ResourceManager("MyRouter.Resource.MainResource", typeof(FrmMainSettings).Assembly);
                // Must run after objResourceManager is assigned, because every GetString call
                // dereferences it; so must the update check, whose prompt reads it.
                this.ChangeLang();

                // The check runs on its own thread because it tests the connection and may fetch
                // update data; its prompt is also shown from that thread.
                if (SettingsClassEntity.AutoCheckUpdate == true)
                {
                    Thread updateCheckThread = new Thread(new ThreadStart(VCheckUpdateVersion));
                    updateCheckThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ FormLoad() ++++", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Repeats for each interface: validate, drop the current connection, store the profile and
        /// connect. The fields are validated inside the loop, once per interface.
        /// </summary>
        private void BtnConnectClick(object sender, EventArgs e)
        {
            try
            {
                foreach (WlanClient.WlanInterface wifiInterface in client.Interfaces)
                {
                    if (ValidateFields())
                    {
                        // Leaves any current network before the profile is replaced and the new
                        // connection is made.
                        wifiInterface.Disconnect();
                        // Subscribed once, however often Connect is pressed.
                        wifiInterface.WlanConnectionNotification -= new WlanClient.WlanInterface.WlanConnectionNotificationEventHandler(wlanIface_WlanConnectionNotification);
                        wifiInterface.WlanConnectionNotification += new WlanClient.WlanInterface.WlanConnectionNotificationEventHandler(wlanIface_WlanConnectionNotification);

                        string hexSSID;
                        // Unlicensed copies put an SSID that starts with "MyRouter_" into the hex
                        // form, while the name element below keeps the bare text. For the input
                        // "Lab" the hex encodes "MyRouter_Lab" and the name reads "Lab".
                        if (Program.MyLicense.Licensed)
                            hexSSID = WlanUtils.ConvertToHex(txtWiFiName.Text).ToUpper();
                        else
                            hexSSID = WlanUtils.ConvertToHex("MyRouter_" + txtWiFiName.Text).ToUpper();

                        // Stays empty when the selection matches none of the three strings, and
                        // then the profile has no security block.
                        string passXml = String.Empty;

                        // These comparisons use the exact item strings from InitializeComponent.
                        // Renaming an item there changes which branch runs, both here and in
                        // ValidateFields.
                        if ((string)encryptionSettings.SelectedItem == "none")
                        {
                            // Open authentication with no encryption, still wrapped in the MSM
                            // security block of the profile schema.
                            passXml = "<MSM><security><authEncryption><authentication>open</authentication><encryption>none</encryption><useOneX>false</useOneX></authEncryption></security></MSM>";
                        }
                        else if ((string)encryptionSettings.SelectedItem == "WEP")
                        {
                            // The item text "WEP" goes straight into the encryption element, and
                            // keyIndex 0 selects the first WEP key slot. Escape turns XML specials
                            // into entities, so a key such as "a<b&c" becomes "a&lt;b&amp;c" and
                            // the profile stays well-formed.
                            passXml = "<MSM><security><authEncryption><authentication>open</authentication><encryption>" + encryptionSettings.SelectedItem + "</encryption><useOneX>false</useOneX></authEncryption><sharedKey><keyType>networkKey</keyType><protected>false</protected><keyMaterial>" + System.Security.SecurityElement.Escape(txtWiFiPassword.Text) + "</keyMaterial></sharedKey><keyIndex>" + "0" + "</keyIndex></security></MSM>";
                        }
                        else if ((string)encryptionSettings.SelectedItem == "TKIP")
                        {
                            // TKIP is paired with WPAPSK authentication and a networkKey
                            // passphrase. Setting protected to false marks keyMaterial as the
                            // unencrypted key text.
                            passXml = "<MSM><security><authEncryption><authentication>WPAPSK</authentication><encryption>" + encryptionSettings.SelectedItem + "</encryption><useOneX>false</useOneX></authEncryption><sharedKey><keyType>networkKey</keyType><protected>false</protected><keyMaterial>" + System.Security.SecurityElement.Escape(txtWiFiPassword.Text) + "</keyMaterial></sharedKey><keyIndex>" + "0" + "</keyIndex></security></MSM>";
                        }

                        // connectionType IBSS makes this an ad-hoc network, and connectionMode
                        // auto lets Windows join it without asking. The profile name is fixed, so
                        // each Connect replaces the previous MyRouter-adhoc profile and
                        // DisconnectDelete can find it by name.
                        string profileXml = "<?xml version=\"1.0\"?><WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\"><name>MyRouter-adhoc</name><SSIDConfig><SSID><hex>" + hexSSID + "</hex><name>" + System.Security.SecurityElement.Escape(txtWiFiName.Text) + "</name></SSID></SSIDConfig><connectionType>IBSS</connectionType><connectionMode>auto</connectionMode>" + passXml + "</WLANProfile>";
                        // AllUser stores the profile for every user of the machine. The final true
                        // overwrites an existing profile of the same name instead of failing.
                        wifiInterface.SetProfile(NativeWifi.Wlan.WlanProfileFlags.AllUser, profileXml, true);
                        // Connects by profile name, so this string must match the name element
                        // above and the name that DisconnectDelete passes to DeleteProfile.
                        wifiInterface.Connect(NativeWifi.Wlan.WlanConnectionMode.Profile, NativeWifi.Wlan.Dot11BssType.Any, "MyRouter-adhoc");

                        // Both buttons sit at the same location, so toggling their visibility
                        // swaps them in place.
                        btnConnect.Visible = false;
                        btnDisconnect.Visible = true;
                        DisableOptions();
                    }
                    else
                    {
                        EnableOptions();
                    }
                }
            }
            catch (Exception ev)
            {
                // An exception whose message is exactly "Element not found" ends the handler
                // silently, with no box and no log entry, and the buttons stay as they were. Any
                // other failure is shown and then logged.
                if (ev.Message == "Element not found")
                    return;
                MessageBox.Show(ev.Message);
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::BtnCheckUpdateMyRouterMouseMove", ev.Message, ev.StackTrace);
            }
        }

        /// <summary>
        /// Gathers every failing rule into one message so the user sees all problems at once, and
        /// returns true only when that message is empty. The limits count characters: 1 to 32 for
        /// the SSID, 5 or 13 for WEP and 8 to 63 for TKIP, while "none" skips the password.
        /// </summary>
        private bool ValidateFields()
        {
            try
            {
                string errorMsg = string.Empty;

                if (txtWiFiName.Text.Length <= 0)
                {
                    errorMsg = errorMsg + this.objResourceManager.GetString("_SSID_3", this._cultureInfo) + Environment.NewLine;
                }

                // txtWiFiName.MaxLength is 50, so names of 33 to 50 characters reach this branch.
                if (txtWiFiName.Text.Length > 32)
                {
                    errorMsg = errorMsg + this.objResourceManager.GetString("_SSID_4", this._cultureInfo) + Environment.NewLine;
                }

                if ((string)encryptionSettings.SelectedItem != "none")
                {
                    if ((string)encryptionSettings.SelectedItem == "WEP")
                    {
                        // Five and thirteen characters are the ASCII forms of 40-bit and 104-bit
                        // WEP keys, so "abcd" and "abcdef" fail and "abcde" passes. This message
                        // is fixed English text, not a resource.
                        if ((txtWiFiPassword.Text.Length != 5) && (txtWiFiPassword.Text.Length != 13))
                        {
                            errorMsg = errorMsg + "Password must be exactly 5 or 13 characters long" + Environment.NewLine;
                        }
                    }
                    else if ((string)encryptionSettings.SelectedItem == "TKIP")
                    {
                        // WPA passphrases run from 8 to 63 characters; for example "secret1" (7)
                        // fails and "secret12" (8) passes.
                        if (txtWiFiPassword.Text.Length < 8)
                        {
                            errorMsg = errorMsg + this.objResourceManager.GetString("_SSID_5", this._cultureInfo) + Environment.NewLine;
                        }

                        if (txtWiFiPassword.Text.Length > 63)
                        {
                            errorMsg = errorMsg + this.objResourceManager.GetString("_SSID_6", this._cultureInfo) + Environment.NewLine;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(errorMsg))
                {
                    MessageBox.Show(errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, for example a null resource manager after a failed Load, is
                // logged and returns false, so BtnConnectClick takes its else branch.
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::ValidateFields()", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// BtnConnectClick subscribes this handler on each interface. It is raised on a
        /// notification thread, so any UI work placed here must be marshalled as in
        /// WlanIfaceWlanConnectionNotification.
        /// </summary>
        void wlanIface_WlanConnectionNotification(NativeWifi.Wlan.WlanNotificationData notifyData, NativeWifi.Wlan.WlanConnectionNotificationData connNotifyData)
        {
        }
        /// <summary>
        /// Called on a WLAN notification thread. Invoke runs the update on the UI
        /// thread and waits until it finishes.
        /// </summary>
        private void WlanIfaceWlanConnectionNotification(NativeWifi.Wlan.WlanNotificationData notifyData, NativeWifi.Wlan.WlanConnectionNotificationData connNotifyData)
        {
            try
            {
                MethodInvoker action = delegate
                {
                    // The name of the notification code's enum value becomes the title of the
                    // form's tooltips.
                    toolTip1.ToolTipTitle = notifyData.notificationCode.ToString();
                };
                // Invoke throws when the form's handle no longer exists, and the catch logs that
                // case.
                this.Invoke(action);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ WlanIfaceWlanConnectionNotification() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the stored profile before the form goes away, so a normal close leaves no
        /// MyRouter-adhoc profile behind. Exceptions are logged and closing goes on.
        /// </summary>
        private void AdHocMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // DisconnectDelete catches its own errors, so the broadcast below still runs when
                // there is no profile to delete.
                DisconnectDelete(true);
                // Peers that heard this host arrive (UnlockFeatures) hear it leave.
                if (this.receivingClient != null)
                    this.SendMessage("Disconnect");
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ AdHocMainForm_FormClosing() ++++", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Also deletes the profile, so the next Connect writes a fresh one.
        /// </summary>
        private void BtnDisconnectClick(object sender, EventArgs e)
        {
            try
            {
                DisconnectDelete(true);
                // The buttons swap back even when DisconnectDelete swallowed an error, because it
                // never rethrows.
                btnConnect.Visible = true;
                btnDisconnect.Visible = false;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnDisconnectClick() ++++", ex.Message, ex.StackTrace);
            }
        }
        private void BtnSettingsMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                // Shown modally, so the main form is blocked until the settings window closes.
                FrmMainSettings _FrmMainSettings = new FrmMainSettings();
                _FrmMainSettings.ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::BtnSettingsMyRouterClick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// This button opens the About form rather than calling VCheckUpdateVersion; the automatic
        /// check runs only from Load.
        /// </summary>
        private void BtnCheckUpdateMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                FrmAboutUs frmAboutUs = new FrmAboutUs();
                frmAboutUs.ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::BtnCheckUpdateMyRouterClick()", ex.Message, ex.StackTrace);
            }
        }

        private void BtnSendFeedbackMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the same feedback form as the tray menu's Send Feedback item.
                FrmMyRouterSendFeedback _FrmMyRouterSendFeedback = new FrmMyRouterSendFeedback();
                _FrmMyRouterSendFeedback.ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::BtnSendFeedbackMyRouterClick()", ex.Message, ex.StackTrace);
            }
        }

        private void BtnFacebookInvitationClick(object sender, EventArgs e)
        {
            // Send your facebook invitation
            try
            {
                new frmFacebookInvite().ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnFacebookInvitationClick() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void Panel1MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button starts a drag; other buttons reach the control as usual.
                if (e.Button == MouseButtons.Left)
                {
                    ReleaseCapture();
                    // ReleaseCapture drops the capture the control took on MouseDown. Sending
                    // WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the press as a
                    // title-bar drag, which moves the window. The header labels and the bottom
                    // panel route here too.
                    SendMessage(Handle, AdHocMainForm.WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ panel1_MouseDown() ++++", ex.Message, ex.StackTrace);
            }
        }

        #region Handel MouseOver & MouseLeave

        /// <summary>
        /// Each hover pair in this region swaps a button's image. MouseMove sets the hover image on
        /// every move, and MouseLeave restores the resting image that InitializeComponent also
        /// assigns.
        /// </summary>
        private void BtnSettingsMyRouterMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // settings1 is the hover image and settings3 is the resting one.
                this.btnSettingsMyRouter.Image = MyRouter.Properties.Resources.settings1;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnSettingsMyRouterMouseMove() ++++", ex.Message, ex.StackTrace);
            }
        }
        private void BtnSettingsMyRouterMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnSettingsMyRouter.Image = MyRouter.Properties.Resources.settings3;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnSettingsMyRouterMouseLeave() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnCheckUpdateMyRouterMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnCheckUpdateMyRouter.Image = MyRouter.Properties.Resources.AboutMyRouter;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnCheckUpdateMyRouterMouseLeave() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnCheckUpdateMyRouterMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // AboutMyRouter_hover is shown while the pointer is over the button, and
                // AboutMyRouter is restored on leave.
                this.btnCheckUpdateMyRouter.Image = MyRouter.Properties.Resources.AboutMyRouter_hover;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnCheckUpdateMyRouterMouseMove() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnSendFeedbackMyRouterMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnSendFeedbackMyRouter.Image = MyRouter.Properties.Resources.mail;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnSendFeedbackMyRouterMouseLeave() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnSendFeedbackMyRouterMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // mail1 is the hover image and mail the resting one.
                this.btnSendFeedbackMyRouter.Image = MyRouter.Properties.Resources.mail1;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnSendFeedbackMyRouterMouseMove() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnFacebookInvitationMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnFacebookInvitation.Image = MyRouter.Properties.Resources.facebook1;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnFacebookInvitationMouseLeave() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnFacebookInvitationMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // facebook_hover is the hover image and facebook1 the resting one.
                this.btnFacebookInvitation.Image = MyRouter.Properties.Resources.facebook_hover;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnFacebookInvitationMouseMove() ++++", ex.Message, ex.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// Show undoes the Hide done by the minimize button, and the state is then forced to Normal
        /// in case the window was minimized.
        /// </summary>
        private void MyRouterToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Show();
                WindowState = FormWindowState.Normal;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::MyRouterToolStripMenuItemClick()", ex.Message, ex.StackTrace);
            }
        }

        private void SendFeedbackToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                FrmMyRouterSendFeedback _FrmMyRouterSendFeedback = new FrmMyRouterSendFeedback();
                _FrmMyRouterSendFeedback.ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::SendFeedbackToolStripMenuItemClick()", ex.Message, ex.StackTrace);
            }
        }

        private void AboutUsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                FrmAboutUs frmAboutUs = new FrmAboutUs();
                frmAboutUs.ShowDialog();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::AboutUsToolStripMenuItemClick()", ex.Message, ex.StackTrace);
            }
        }

        private void DisconnectMyRouterToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Same prompt and steps as BtnCloseMyRouterClick; answering No leaves the window
                // and the network running.
                DialogResult _dialogResult = MessageBox.Show(this.objResourceManager.GetString("_CloseMyRouter", this._cultureInfo), this.objResourceManager.GetString("_ExitApplication", this._cultureInfo), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (_dialogResult == DialogResult.Yes)
                {
                    // Close raises FormClosing, which leaves the ad-hoc network. Environment.Exit
                    // also stops the foreground listener thread, which would otherwise keep the
                    // process running after the form is gone.
                    Close();
                    GC.Collect();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ DisconnectMyRouterToolStripMenuItemClick() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables the password box for WEP and TKIP and disables it for "none". Because this fires
        /// only on user choices, the licence-driven state set at start-up holds until the user
        /// picks an item.
        /// </summary>
        private void encryptionSettings_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (encryptionSettings.SelectedItem.ToString() == "none")
                {
                    txtWiFiPassword.Enabled = false;
                }
                else
                {
                    txtWiFiPassword.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ encryptionSettings_SelectionChangeCommitted() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void fileTransferBtn_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.fileTransferBtn.Image = MyRouter.Properties.Resources.FileTransfer;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ fileTransferBtn_MouseLeave() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// FileTransfer_hover_new is the hover image and FileTransfer the resting one.
        /// </summary>
        private void fileTransferBtn_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.fileTransferBtn.Image = MyRouter.Properties.Resources.FileTransfer_hover_new;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ fileTransferBtn_MouseMove() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Answering No keeps the form open and the network up.
        /// </summary>
        private void BtnCloseMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult _dialogResult = MessageBox.Show(this.objResourceManager.GetString("_CloseMyRouter", this._cultureInfo), this.objResourceManager.GetString("_ExitApplication", this._cultureInfo), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (_dialogResult == DialogResult.Yes)
                {
                    // Close raises FormClosing, which leaves the ad-hoc network. Environment.Exit
                    // also stops the foreground listener thread, which would otherwise keep the
                    // process running after the form is gone.
                    Close();
                    GC.Collect();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnCloseMyRouterClick() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The tray icon stays visible, so the balloon tells the user the program is still running.
        /// Hide removes the window from the taskbar without changing WindowState.
        /// </summary>
        private void BtnMinmizeMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                this.notifyIconMyRouter.ShowBalloonTip(10, "MyRouter", this.objResourceManager.GetString("_stillWorking", this._cultureInfo), ToolTipIcon.Info);
                Hide();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ BtnMinmizeMyRouterClick() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void BtnInformationMyRouterClick(object sender, EventArgs e)
        {
            try
            {
                // Starts the iexplore executable with the product page; if it fails to start, the
                // failure is logged.
                System.Diagnostics.Process.Start("iexplore", "http://router-homepage.example/");
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::BtnInformationMyRouterClick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The peers window is reused rather than recreated, so rows that Receiver added before it
        /// opens are already there.
        /// </summary>
        private void fileTransferBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.fileSharingFrm.Visible = true;
                this.fileSharingFrm.Parent = this;
                this.fileSharingFrm.StartPosition = FormStartPosition.CenterParent;
                this.fileSharingFrm.Show(this);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::fileTransferBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Disconnects every interface and, when delete is true, removes the stored profile
        /// "MyRouter-adhoc". An "Element not found" exception returns before EnableOptions.
        /// </summary>
        private void DisconnectDelete(bool delete)
        {
            // Works through every interface, not only the one Connect used. An exception stops the
            // loop at the failing interface, and later interfaces are not visited.
            try
            {
                foreach (WlanClient.WlanInterface wifiInterface in client.Interfaces)
                {
                    wifiInterface.Disconnect();
                    if (delete)
                    {
                        wifiInterface.DeleteProfile("MyRouter-adhoc");
                    }
                }
                EnableOptions();
            }
            catch (Exception ex)
            {
                if (ex.Message == "Element not found")
                    return;
                EnableOptions();
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::fileTransferBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void DisableOptions()
        {
        }

        private void EnableOptions()
        {
        }

        /// <summary>
        /// Runs on its own thread, started from Load. Compares the running product version with the
        /// version from the update data and, on any difference, offers to open the product page and
        /// quit.
        /// </summary>
        private void VCheckUpdateVersion()
        {
            try
            {
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    CheckUpdateManager checkUpdateManager = new CheckUpdateManager();
                    CheckUpdate _CheckUpdate = new CheckUpdate();
                    // GetXmlFileUpdate is called only when this new CheckUpdate reports no version
                    // number yet.
                    if (string.IsNullOrEmpty(_CheckUpdate.VersionNumber))
                    {
                        checkUpdateManager.GetXmlFileUpdate();
                    }

                    Version VersionMyRouter = new Version(Application.ProductVersion);
                    string XmlVersionNumber = _CheckUpdate.VersionNumber;

                    if (XmlVersionNumber == "Server Error")
                    {
                        XmlVersionNumber = String.Empty;
                    }
                    else
                    {
                        // new Version throws on a malformed string, such as an empty one, and that
                        // ends the check through the catch.
                        Version VersionXmlFile = new Version(XmlVersionNumber);
                        if (VersionMyRouter != VersionXmlFile)
                        {
                            // The prompt is shown from this background thread, not the UI thread,
                            // and blocks that thread until the user answers.
                            DialogResult _dialogResult = MessageBox.Show(this.objResourceManager.GetString("_firstUpdate", this._cultureInfo), this.objResourceManager.GetString("_UpdateVersion", this._cultureInfo), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (_dialogResult == DialogResult.Yes)
                            {
                                // Starting the browser and exiting happen on the UI thread.
                                // Environment.Exit ends the process before Invoke returns.
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    System.Diagnostics.Process.Start("iexplore", "http://router-homepage.example/");
                                    Environment.Exit(0);
                                }));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::VCheckUpdateVersion", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Only these six texts are localized; the other controls keep their designer text.
        /// GetString returns null for a missing key, which leaves that control's text empty.
        /// </summary>
        private void ChangeLang()
        {
            try
            {
                this.transparentLabel14.Text = this.objResourceManager.GetString("Encryption", this._cultureInfo);
                this.btnConnect.Text = this.objResourceManager.GetString("btnConnect", this._cultureInfo);
                this.btnDisconnect.Text = this.objResourceManager.GetString("btnDisconnect", this._cultureInfo);
                this.sendFeedbackToolStripMenuItem.Text = this.objResourceManager.GetString("sendFeedbackToolStripMenuItem", this._cultureInfo);
                this.disconnectMyRouterToolStripMenuItem.Text = this.objResourceManager.GetString("disconnectMyRouterToolStripMenuItem", this._cultureInfo);
                this.aboutUsToolStripMenuItem.Text = this.objResourceManager.GetString("aboutUsToolStripMenuItem", this._cultureInfo);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm ++++ ChangeLang() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// A double-click restores a minimized form and minimizes any other. It tests WindowState,
        /// which Hide does not change.
        /// </summary>
        private void NotifyIconMyRouterMouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::NotifyIconMyRouterMouseDoubleClick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs an endless loop on the thread that UnlockFeatures starts. Any exception, for
        /// example from a closed socket, is logged and ends the thread, and discovery stays stopped
        /// for the rest of the process.
        /// </summary>
        public void Receiver()
        {
            try
            {
                //Create an endpoint that we will receive the message. And we accept any address.
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, 5050);
                while (true)
                {
                    // Receive blocks until a datagram arrives and rewrites endPoint with the
                    // sender's address and port, so one variable serves every iteration.
                    byte[] bytes = this.receivingClient.Receive(ref endPoint);
                    // The bytes are decoded as ASCII, so any byte above 127 becomes '?'.
                    string message = Encoding.ASCII.GetString(bytes);
                    //Extract remote computer ip address.
                    string EndPointIP = endPoint.Address.ToString();
                    // Sometimes it broadcasts to itself and we don't want that.
                    if (!HelpClass.IsLocalIpAddress(EndPointIP))
                    {
                        // The list belongs to the UI thread, so all list work goes into this
                        // delegate. message and EndPointIP are captured fresh for each datagram.
                        MethodInvoker action = delegate
                        {
                            // Add the user into the list.
                            // EndPointIP is the IP address of A Computer that receives broadcast from a Computer.
                            if (message.StartsWith("Arrive: "))
                            {
                                string[] arr = message.Split(' ');
                                bool knownPeer = false;
                                // Known peers are matched on the sender's source address in the
                                // second column, not on the announced text, so a repeated
                                // announcement adds no row.
                                foreach (ListViewItem existing in this.fileSharingFrm.lstPeersConnectedExplorer.Items)
                                {
                                    if (existing.SubItems.Count > 1 && existing.SubItems[1].Text == EndPointIP)
                                        knownPeer = true;
                                }
                                if (!knownPeer)
                                {
                                    ListViewItem item = new ListViewItem();
                                    item.Text = arr[1];
                                    // This is the ip address of a remote computer
                                    item.SubItems.Add(EndPointIP);
                                    this.fileSharingFrm.lstPeersConnectedExplorer.Items.Add(item);
                                    // Replying only to a new peer ends the exchange. A announces;
                                    // B adds A and replies; A adds B and replies; B already lists
                                    // A and stays silent. Without the known-peer check, two hosts
                                    // would keep answering each other.
                                    this.SendMessage("Arrive: " + HelpClass.GetLocalIPAddress());
                                }
                            }
                            // Remove the user from the list.
                            else if (message == "Disconnect")
                            {
                                // Walks backwards so that RemoveAt does not shift rows still to be
                                // checked. Every row carrying the sender's address is removed,
                                // duplicates included.
                                for (int i = this.fileSharingFrm.lstPeersConnectedExplorer.Items.Count - 1; i >= 0; i--)
                                {
                                    // First index is remote scomputer name and second index is remote computer ip address.
                                    // Find the item that matchs this message, then remove it from the list.
                                    if (this.fileSharingFrm.lstPeersConnectedExplorer.Items[i].SubItems[1].Text == EndPointIP)
                                    {
                                        this.fileSharingFrm.lstPeersConnectedExplorer.Items.RemoveAt(i);
                                    }
                                }
                            }
                        };
                        //synchronizing
                        if (InvokeRequired)
                        {
                            // BeginInvoke posts the delegate without waiting, so the loop returns
                            // to Receive at once.
                            BeginInvoke(action);
                        }
                        else
                        {
                            //do it here
                            action();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::Receiver", ex.Message, ex.StackTrace);
            }
        }

        public void SendMessage(string message)
        {
            try
            {
                // Encoded with the system default code page while Receiver decodes as ASCII; plain
                // ASCII text such as "Disconnect" reads the same either way.
                Byte[] broadcastBytes = Encoding.Default.GetBytes(message);
                using (UdpClient senderClient = new UdpClient(AddressFamily.InterNetwork))
                {
                    //these are actualy constants.Value never chages.
                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Broadcast, 5050);
                    senderClient.Send(broadcastBytes, broadcastBytes.Length, endPoint);

                    senderClient.Close();
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::SendMessage", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Catches F1 before any control sees it and returns true so no one else handles it; other
        /// keys go to the base class. On an exception it logs and returns false, and the key counts
        /// as unhandled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //If user clicks F1 key, it will display openfiledialog. And it will alslo check if ip address is not null and send the file and details.
            try
            {
                if (keyData == (Keys.F1))
                {
                    //Who receives the file: the peer selected in the peers window.
                    ListView peers = this.fileSharingFrm.lstPeersConnectedExplorer;
                    // There is a receiver only when exactly one row is selected; otherwise peerIp
                    // is null and the chosen file is dropped after the dialog. SubItems[1] holds
                    // the source address that Receiver stored.
                    string peerIp = peers.SelectedItems.Count == 1 ? peers.SelectedItems[0].SubItems[1].Text : null;
                    //Select file which wants to be send.
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Title = "Browse..";
                    openFileDialog1.Filter = "All files (*.*)|*.*";
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.Multiselect = false;
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(peerIp))
                        {
                            //who will send it.
                            TcpClient TClient = new TcpClient(peerIp, 8090);
                            // The TcpClient constructor has already connected synchronously to
                            // port 8090, where the peer's HandleIncomingFile listens. A refused
                            // connection throws and lands in the catch. NoDelay false keeps
                            // Nagle's algorithm on.
                            TClient.Client.NoDelay = false;
                            // Continue becomes false only when the prompt returns Cancel or OK.
                            bool Continue = true;
                            while (Continue)
                            {
                                //Has peer accepted?
                                if (TClient.Client != null)
                                {
                                    if (TClient.Client.Connected)
                                    {
                                        // The prompt receives the connected client and the peer
                                        // address read from the socket's remote endpoint.
                                        using (PromptDialog PromptDialog = new PromptDialog(true, TClient, ((IPEndPoint)TClient.Client.RemoteEndPoint).Address.ToString()))
                                        {
                                            PromptDialog.BringToFront();
                                            DialogResult Res = PromptDialog.ShowDialog();
                                            if (Res == DialogResult.Cancel)
                                            {
                                                // On Cancel the text "CANCELED" is sent before the
                                                // client closes, and the socket reference is
                                                // cleared.
                                                TClient.Client.Send(System.Text.Encoding.ASCII.GetBytes("CANCELED"));
                                                TClient.Close();
                                                TClient.Client = null;
                                                Continue = false;
                                            }
                                            else if (Res == DialogResult.OK)
                                            {
                                                Continue = false;
                                                // The transfer window gets the client, the peer
                                                // address and the chosen file path. It runs modally
                                                // and blocks the UI thread until it closes.
                                                TProgress TProgress = new TProgress(true, TClient, ((IPEndPoint)TClient.Client.RemoteEndPoint).Address.ToString(), openFileDialog1.FileName);
                                                TProgress.ShowDialog();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // F1 is consumed whether or not a file was sent.
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::ProcessCmdKey", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Listens on every local address, TCP port 8090, and handles one sender at a time: while a
        /// prompt or transfer window is open, no further connection is accepted. Any exception is
        /// shown in a box and logged, and listening then ends for the life of the process.
        /// </summary>
        public void HandleIncomingFile()
        {
            try
            {
                //Start listening for TCP connections.
                TcpListener tcplistener = new TcpListener(IPAddress.Any, 8090);
                tcplistener.Server.NoDelay = false;
                // AllowNatTraversal has to be set before Start. A failure here is ignored so that
                // listening still starts.
                try { tcplistener.AllowNatTraversal(true); }
                catch { }
                tcplistener.Start();
                while (true)
                {
                    // Blocks until a peer connects.
                    Socket THandler = tcplistener.AcceptSocket();
                    // Check if it is connected.
                    if (THandler.Connected)
                    {
                        // Create a new dialog box.
                        using (PromptDialog PromptDialog = new PromptDialog(false, null, ((IPEndPoint)THandler.RemoteEndPoint).Address.ToString()))
                        {
                            // Show the dialog.
                            if (PromptDialog.ShowDialog() == DialogResult.OK)
                            {
                                // It has accepted. Set the handler to the socket and start sending and receiving. Read: TProgress class
                                TProgress TProgress = new TProgress(true, THandler, PromptDialog.SavePath);
                                // The transfer window receives into PromptDialog.SavePath over the
                                // accepted socket. Like the prompt, it is shown modally from this
                                // listener thread, not from the UI thread.
                                TProgress.ShowDialog();
                            }
                            else
                            {
                                // It has rejected. Send your decission to stop the socket.
                                THandler.Send(System.Text.Encoding.ASCII.GetBytes("REJECTED"));
                                // The text "REJECTED" goes to the sender before the socket closes.
                                THandler.Close();
                                THandler = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ev)
            {
                // This box is shown from the listener thread.
                MessageBox.Show(ev.Message);
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdHocMainForm:::HandleIncomingFile", ev.Message, ev.StackTrace);
            }
        }

        /// <summary>
        /// The activation dialog is disposed before the license is read again. Only a license that
        /// is now valid unlocks features and starts the listeners.
        /// </summary>
        private void lnkActivateNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmActivation frmActivate = new frmActivation();
            frmActivate.ShowDialog(this);
            frmActivate.Dispose();

            if (MyRouter.Program.MyLicense.Licensed)
            {
                UnlockFeatures();
            }
        }

        /// <summary>
        /// components holds only the items created with this.components in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three panels: the header (panel1) with the title, activation link and window
        /// buttons, the form fields (panel3) and the bottom toolbar (panel2). The header, its two
        /// title labels and panel2 send MouseDown to Panel1MouseDown for dragging. The encryption
        /// items are added in the order none, WEP, TKIP, which the constructor's index 0 and the
        /// string comparisons depend on. Connect and Disconnect share one location and swap by
        /// visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdHocMainForm));
            this.panel1 = new Panel();
            this.AdHocLabel = new TransparentLabel();
            this.transparentLabel4 = new TransparentLabel();
            this.btnInformationMyRouter = new TransparentLabel();
            this.btnMinmizeMyRouter = new TransparentLabel();
            this.btnCloseMyRouter = new TransparentLabel();
            this.imgListComputerDevice = new ImageList(this.components);
            this.panel3 = new Panel();
            this.txtWiFiPassword = new TextBox();
            this.transparentLabel1 = new TransparentLabel();
            this.InvalidNIC = new TransparentLabel();
            this.btnDisconnect = new Button();
            this.btnConnect = new Button();
            this.transparentLabel19 = new TransparentLabel();
            this.transparentLabel18 = new TransparentLabel();
            this.transparentLabel17 = new TransparentLabel();
            this.encryptionSettings = new ComboBox();
            this.btnFacebookMyRouter = new TransparentLabel();
            this.btnTwiiterMyRouter = new TransparentLabel();
            this.txtWiFiName = new TextBox();
            this.btnGooglePlusMyRouter = new TransparentLabel();
            this.transparentLabel14 = new TransparentLabel();
            this.transparentLabel12 = new TransparentLabel();
            this.transparentLabel5 = new TransparentLabel();
            this.disconnectMyRouterToolStripMenuItem = new ToolStripMenuItem();
            this.toolTip1 = new ToolTip(this.components);
            this.fileTransferBtn = new TransparentLabel();
            this.btnFacebookInvitation = new TransparentLabel();
            this.btnSendFeedbackMyRouter = new TransparentLabel();
            this.btnCheckUpdateMyRouter = new TransparentLabel();
            this.btnSettingsMyRouter = new TransparentLabel();
            this.aboutUsToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.myRouterToolStripMenuItem = new ToolStripMenuItem();
            this.sendFeedbackToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.panel2 = new Panel();
            this.adDisplay1 = new AdDisplay();
            this.notifyIconMyRouter = new NotifyIcon(this.components);
            this.lnkActivateNow = new LinkLabel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(53, 152, 254);
            this.panel1.Controls.Add(this.lnkActivateNow);
            this.panel1.Controls.Add(this.AdHocLabel);
            this.panel1.Controls.Add(this.transparentLabel4);
            this.panel1.Controls.Add(this.btnInformationMyRouter);
            this.panel1.Controls.Add(this.btnMinmizeMyRouter);
            this.panel1.Controls.Add(this.btnCloseMyRouter);
            this.panel1.Location = new Point(0, -11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(685, 68);
            this.panel1.TabIndex = 3;
            this.panel1.MouseDown += new MouseEventHandler(this.Panel1MouseDown);
            // 
            // AdHocLabel
            // 
            this.AdHocLabel.AutoSize = true;
            this.AdHocLabel.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AdHocLabel.ForeColor = SystemColors.ActiveCaptionText;
            this.AdHocLabel.Location = new Point(337, 25);
            this.AdHocLabel.Name = "AdHocLabel";
            this.AdHocLabel.Size = new Size(134, 25);
            this.AdHocLabel.TabIndex = 6;
            this.AdHocLabel.Text = "Ad-Hoc Mode";
            this.AdHocLabel.MouseDown += new MouseEventHandler(this.Panel1MouseDown);
            // 
            // transparentLabel4
            // 
            this.transparentLabel4.AutoSize = true;
            this.transparentLabel4.Font = new Font("Microsoft Sans Serif", 18F);
            this.transparentLabel4.ForeColor = Color.White;
            this.transparentLabel4.Location = new Point(3, 22);
            this.transparentLabel4.Name = "transparentLabel4";
            this.transparentLabel4.Size = new Size(338, 29);
            this.transparentLabel4.TabIndex = 5;
            this.transparentLabel4.Text = "MyRouter (Virtual WiFi Router)";
            this.transparentLabel4.MouseDown += new MouseEventHandler(this.Panel1MouseDown);
            // 
            // btnInformationMyRouter
            // 
            this.btnInformationMyRouter.Cursor = Cursors.Hand;
            this.btnInformationMyRouter.Image = ((Image)(resources.GetObject("btnInformationMyRouter.Image")));
            this.btnInformationMyRouter.Location = new Point(598, 19);
            this.btnInformationMyRouter.Name = "btnInformationMyRouter";
            this.btnInformationMyRouter.Size = new Size(27, 26);
            this.btnInformationMyRouter.TabIndex = 4;
            this.btnInformationMyRouter.Click += new EventHandler(this.BtnInformationMyRouterClick);
            // 
            // btnMinmizeMyRouter
            // 
            this.btnMinmizeMyRouter.Cursor = Cursors.Hand;
            this.btnMinmizeMyRouter.Image = ((Image)(resources.GetObject("btnMinmizeMyRouter.Image")));
            this.btnMinmizeMyRouter.Location = new Point(625, 19);
            this.btnMinmizeMyRouter.Name = "btnMinmizeMyRouter";
            this.btnMinmizeMyRouter.Size = new Size(27, 26);
            this.btnMinmizeMyRouter.TabIndex = 3;
            this.btnMinmizeMyRouter.Click += new EventHandler(this.BtnMinmizeMyRouterClick);
            // 
            // btnCloseMyRouter
            // 
            this.btnCloseMyRouter.Cursor = Cursors.Hand;
            this.btnCloseMyRouter.Image = ((Image)(resources.GetObject("btnCloseMyRouter.Image")));
            this.btnCloseMyRouter.Location = new Point(651, 19);
            this.btnCloseMyRouter.Name = "btnCloseMyRouter";
            this.btnCloseMyRouter.Size = new Size(27, 26);
            this.btnCloseMyRouter.TabIndex = 2;
            this.btnCloseMyRouter.Click += new EventHandler(this.BtnCloseMyRouterClick);
            // 
            // imgListComputerDevice
            // 
            this.imgListComputerDevice.ImageStream = ((ImageListStreamer)(resources.GetObject("imgListComputerDevice.ImageStream")));
            this.imgListComputerDevice.TransparentColor = Color.Transparent;
            this.imgListComputerDevice.Images.SetKeyName(0, "ComputerDevice.png");
            this.imgListComputerDevice.Images.SetKeyName(1, "windows_client.png");
            this.imgListComputerDevice.Images.SetKeyName(2, "mac_client.png");
            this.imgListComputerDevice.Images.SetKeyName(3, "linux_client.png");
            this.imgListComputerDevice.Images.SetKeyName(4, "android.png");
            this.imgListComputerDevice.Images.SetKeyName(5, "blackberry.png");
            this.imgListComputerDevice.Images.SetKeyName(6, "iphone.png");
            this.imgListComputerDevice.Images.SetKeyName(7, "windows.png");
            this.imgListComputerDevice.Images.SetKeyName(8, "ComputerConnected.png");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtWiFiPassword);
            this.panel3.Controls.Add(this.transparentLabel1);
            this.panel3.Controls.Add(this.InvalidNIC);
            this.panel3.Controls.Add(this.btnDisconnect);
            this.panel3.Controls.Add(this.btnConnect);
            this.panel3.Controls.Add(this.transparentLabel19);
            this.panel3.Controls.Add(this.transparentLabel18);
            this.panel3.Controls.Add(this.transparentLabel17);
            this.panel3.Controls.Add(this.encryptionSettings);
            this.panel3.Controls.Add(this.btnFacebookMyRouter);
            this.panel3.Controls.Add(this.btnTwiiterMyRouter);
            this.panel3.Controls.Add(this.txtWiFiName);
            this.panel3.Controls.Add(this.btnGooglePlusMyRouter);
            this.panel3.Controls.Add(this.transparentLabel14);
            this.panel3.Controls.Add(this.transparentLabel12);
            this.panel3.Controls.Add(this.transparentLabel5);
            this.panel3.Location = new Point(0, 58);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(685, 203);
            this.panel3.TabIndex = 5;
            // 
            // txtWiFiPassword
            // 
            this.txtWiFiPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtWiFiPassword.Enabled = false;
            this.txtWiFiPassword.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWiFiPassword.Location = new Point(167, 80);
            this.txtWiFiPassword.MaxLength = 50;
            this.txtWiFiPassword.Multiline = true;
            this.txtWiFiPassword.Name = "txtWiFiPassword";
            this.txtWiFiPassword.Size = new Size(272, 29);
            this.txtWiFiPassword.TabIndex = 45;
            // 
            // transparentLabel1
            // 
            this.transparentLabel1.AutoSize = true;
            this.transparentLabel1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.transparentLabel1.Location = new Point(52, 89);
            this.transparentLabel1.Name = "transparentLabel1";
            this.transparentLabel1.Size = new Size(82, 20);
            this.transparentLabel1.TabIndex = 44;
            this.transparentLabel1.Text = "Password:";
            // 
            // InvalidNIC
            // 
            this.InvalidNIC.AutoSize = true;
            this.InvalidNIC.Enabled = false;
            this.InvalidNIC.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.InvalidNIC.ForeColor = Color.Red;
            this.InvalidNIC.Location = new Point(163, 13);
            this.InvalidNIC.Name = "InvalidNIC";
            this.InvalidNIC.Size = new Size(392, 20);
            this.InvalidNIC.TabIndex = 42;
            this.InvalidNIC.Text = "ERROR: No wirless adapter found! - Ad-Hoc Disabled!";
            this.InvalidNIC.Visible = false;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.BackColor = Color.FromArgb(55, 151, 248);
            this.btnDisconnect.FlatAppearance.BorderSize = 0;
            this.btnDisconnect.FlatStyle = FlatStyle.Flat;
            this.btnDisconnect.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDisconnect.ForeColor = Color.White;
            this.btnDisconnect.Location = new Point(510, 153);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new Size(132, 32);
            this.btnDisconnect.TabIndex = 40;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Visible = false;
            this.btnDisconnect.Click += new EventHandler(this.BtnDisconnectClick);
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = Color.FromArgb(55, 151, 248);
            this.btnConnect.FlatAppearance.BorderSize = 0;
            this.btnConnect.FlatStyle = FlatStyle.Flat;
            this.btnConnect.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.ForeColor = Color.White;
            this.btnConnect.Location = new Point(510, 153);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new Size(132, 32);
            this.btnConnect.TabIndex = 38;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new EventHandler(this.BtnConnectClick);
            // 
            // transparentLabel19
            // 
            this.transparentLabel19.Cursor = Cursors.Default;
            this.transparentLabel19.Image = ((Image)(resources.GetObject("transparentLabel19.Image")));
            this.transparentLabel19.Location = new Point(12, 79);
            this.transparentLabel19.Name = "transparentLabel19";
            this.transparentLabel19.Size = new Size(31, 30);
            this.transparentLabel19.TabIndex = 35;
            // 
            // transparentLabel18
            // 
            this.transparentLabel18.Cursor = Cursors.Default;
            this.transparentLabel18.Image = ((Image)(resources.GetObject("transparentLabel18.Image")));
            this.transparentLabel18.Location = new Point(15, 42);
            this.transparentLabel18.Name = "transparentLabel18";
            this.transparentLabel18.Size = new Size(31, 30);
            this.transparentLabel18.TabIndex = 34;
            // 
            // transparentLabel17
            // 
            this.transparentLabel17.Cursor = Cursors.Default;
            this.transparentLabel17.Image = ((Image)(resources.GetObject("transparentLabel17.Image")));
            this.transparentLabel17.Location = new Point(12, 117);
            this.transparentLabel17.Name = "transparentLabel17";
            this.transparentLabel17.Size = new Size(31, 30);
            this.transparentLabel17.TabIndex = 33;
            // 
            // encryptionSettings
            // 
            this.encryptionSettings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.encryptionSettings.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.encryptionSettings.FormattingEnabled = true;
            this.encryptionSettings.Items.AddRange(new object[] {
            "none",
            "WEP",
            "TKIP"});
            this.encryptionSettings.Location = new Point(167, 121);
            this.encryptionSettings.Name = "encryptionSettings";
            this.encryptionSettings.Size = new Size(272, 32);
            this.encryptionSettings.TabIndex = 3;
            this.encryptionSettings.SelectionChangeCommitted += new EventHandler(this.encryptionSettings_SelectionChangeCommitted);
            // 
            // btnFacebookMyRouter
            // 
            this.btnFacebookMyRouter.Cursor = Cursors.Hand;
            this.btnFacebookMyRouter.Image = ((Image)(resources.GetObject("btnFacebookMyRouter.Image")));
            this.btnFacebookMyRouter.Location = new Point(640, 12);
            this.btnFacebookMyRouter.Name = "btnFacebookMyRouter";
            this.btnFacebookMyRouter.Size = new Size(31, 30);
            this.btnFacebookMyRouter.TabIndex = 21;
            // 
            // btnTwiiterMyRouter
            // 
            this.btnTwiiterMyRouter.Cursor = Cursors.Hand;
            this.btnTwiiterMyRouter.Image = ((Image)(resources.GetObject("btnTwiiterMyRouter.Image")));
            this.btnTwiiterMyRouter.Location = new Point(611, 12);
            this.btnTwiiterMyRouter.Name = "btnTwiiterMyRouter";
            this.btnTwiiterMyRouter.Size = new Size(31, 30);
            this.btnTwiiterMyRouter.TabIndex = 22;
            // 
            // txtWiFiName
            // 
            this.txtWiFiName.BorderStyle = BorderStyle.FixedSingle;
            this.txtWiFiName.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWiFiName.Location = new Point(167, 43);
            this.txtWiFiName.MaxLength = 50;
            this.txtWiFiName.Multiline = true;
            this.txtWiFiName.Name = "txtWiFiName";
            this.txtWiFiName.Size = new Size(272, 29);
            this.txtWiFiName.TabIndex = 0;
            // 
            // btnGooglePlusMyRouter
            // 
            this.btnGooglePlusMyRouter.Cursor = Cursors.Hand;
            this.btnGooglePlusMyRouter.Image = ((Image)(resources.GetObject("btnGooglePlusMyRouter.Image")));
            this.btnGooglePlusMyRouter.Location = new Point(582, 12);
            this.btnGooglePlusMyRouter.Name = "btnGooglePlusMyRouter";
            this.btnGooglePlusMyRouter.Size = new Size(31, 30);
            this.btnGooglePlusMyRouter.TabIndex = 23;
            // 
            // transparentLabel14
            // 
            this.transparentLabel14.AutoSize = true;
            this.transparentLabel14.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel14.ForeColor = Color.FromArgb(51, 51, 51);
            this.transparentLabel14.Location = new Point(52, 127);
            this.transparentLabel14.Name = "transparentLabel14";
            this.transparentLabel14.Size = new Size(88, 20);
            this.transparentLabel14.TabIndex = 26;
            this.transparentLabel14.Text = "Encryption:";
            // 
            // transparentLabel12
            // 
            this.transparentLabel12.AutoSize = true;
            this.transparentLabel12.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel12.ForeColor = Color.FromArgb(51, 51, 51);
            this.transparentLabel12.Location = new Point(52, 48);
            this.transparentLabel12.Name = "transparentLabel12";
            this.transparentLabel12.Size = new Size(52, 20);
            this.transparentLabel12.TabIndex = 24;
            this.transparentLabel12.Text = "SSID:";
            // 
            // transparentLabel5
            // 
            this.transparentLabel5.AutoSize = true;
            this.transparentLabel5.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel5.ForeColor = Color.FromArgb(51, 51, 51);
            this.transparentLabel5.Location = new Point(27, 13);
            this.transparentLabel5.Name = "transparentLabel5";
            this.transparentLabel5.Size = new Size(62, 29);
            this.transparentLabel5.TabIndex = 20;
            this.transparentLabel5.Text = "Start";
            // 
            // disconnectMyRouterToolStripMenuItem
            // 
            this.disconnectMyRouterToolStripMenuItem.Image = ((Image)(resources.GetObject("disconnectMyRouterToolStripMenuItem.Image")));
            this.disconnectMyRouterToolStripMenuItem.Name = "disconnectMyRouterToolStripMenuItem";
            this.disconnectMyRouterToolStripMenuItem.Size = new Size(177, 22);
            this.disconnectMyRouterToolStripMenuItem.Text = "Exit MyRouter";
            this.disconnectMyRouterToolStripMenuItem.Click += new EventHandler(this.DisconnectMyRouterToolStripMenuItemClick);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "MyRouter";
            // 
            // fileTransferBtn
            // 
            this.fileTransferBtn.Cursor = Cursors.Hand;
            this.fileTransferBtn.Enabled = false;
            this.fileTransferBtn.Image = MyRouter.Properties.Resources.FileTransfer;
            this.fileTransferBtn.Location = new Point(623, 5);
            this.fileTransferBtn.Name = "fileTransferBtn";
            this.fileTransferBtn.Size = new Size(48, 53);
            this.fileTransferBtn.TabIndex = 11;
            this.toolTip1.SetToolTip(this.fileTransferBtn, "View peers Available to Send/Recieve files");
            this.fileTransferBtn.Visible = false;
            this.fileTransferBtn.Click += new EventHandler(this.fileTransferBtn_Click);
            this.fileTransferBtn.MouseLeave += new EventHandler(this.fileTransferBtn_MouseLeave);
            this.fileTransferBtn.MouseMove += new MouseEventHandler(this.fileTransferBtn_MouseMove);
            // 
            // btnFacebookInvitation
            // 
            this.btnFacebookInvitation.Cursor = Cursors.Hand;
            this.btnFacebookInvitation.Image = MyRouter.Properties.Resources.facebook1;
            this.btnFacebookInvitation.Location = new Point(169, 6);
            this.btnFacebookInvitation.Name = "btnFacebookInvitation";
            this.btnFacebookInvitation.Size = new Size(48, 53);
            this.btnFacebookInvitation.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnFacebookInvitation, "Send facebook invitation for your friends");
            this.btnFacebookInvitation.Click += new EventHandler(this.BtnFacebookInvitationClick);
            this.btnFacebookInvitation.MouseLeave += new EventHandler(this.BtnFacebookInvitationMouseLeave);
            this.btnFacebookInvitation.MouseMove += new MouseEventHandler(this.BtnFacebookInvitationMouseMove);
            // 
            // btnSendFeedbackMyRouter
            // 
            this.btnSendFeedbackMyRouter.Cursor = Cursors.Hand;
            this.btnSendFeedbackMyRouter.Image = MyRouter.Properties.Resources.mail;
            this.btnSendFeedbackMyRouter.Location = new Point(115, 5);
            this.btnSendFeedbackMyRouter.Name = "btnSendFeedbackMyRouter";
            this.btnSendFeedbackMyRouter.Size = new Size(48, 53);
            this.btnSendFeedbackMyRouter.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnSendFeedbackMyRouter, "Send feedback or any suggestion for MyRouter team support");
            this.btnSendFeedbackMyRouter.Click += new EventHandler(this.BtnSendFeedbackMyRouterClick);
            this.btnSendFeedbackMyRouter.MouseLeave += new EventHandler(this.BtnSendFeedbackMyRouterMouseLeave);
            this.btnSendFeedbackMyRouter.MouseMove += new MouseEventHandler(this.BtnSendFeedbackMyRouterMouseMove);
            // 
            // btnCheckUpdateMyRouter
            // 
            this.btnCheckUpdateMyRouter.Cursor = Cursors.Hand;
            this.btnCheckUpdateMyRouter.Image = MyRouter.Properties.Resources.AboutMyRouter;
            this.btnCheckUpdateMyRouter.Location = new Point(62, 5);
            this.btnCheckUpdateMyRouter.Name = "btnCheckUpdateMyRouter";
            this.btnCheckUpdateMyRouter.Size = new Size(48, 53);
            this.btnCheckUpdateMyRouter.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnCheckUpdateMyRouter, "About MyRouter and check update");
            this.btnCheckUpdateMyRouter.Click += new EventHandler(this.BtnCheckUpdateMyRouterClick);
            this.btnCheckUpdateMyRouter.MouseLeave += new EventHandler(this.BtnCheckUpdateMyRouterMouseLeave);
            this.btnCheckUpdateMyRouter.MouseMove += new MouseEventHandler(this.BtnCheckUpdateMyRouterMouseMove);
            // 
            // btnSettingsMyRouter
            // 
            this.btnSettingsMyRouter.Cursor = Cursors.Hand;
            this.btnSettingsMyRouter.Image = MyRouter.Properties.Resources.settings3;
            this.btnSettingsMyRouter.Location = new Point(10, 5);
            this.btnSettingsMyRouter.Name = "btnSettingsMyRouter";
            this.btnSettingsMyRouter.Size = new Size(48, 53);
            this.btnSettingsMyRouter.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnSettingsMyRouter, "MyRouter Settings");
            this.btnSettingsMyRouter.Click += new EventHandler(this.BtnSettingsMyRouterClick);
            this.btnSettingsMyRouter.MouseLeave += new EventHandler(this.BtnSettingsMyRouterMouseLeave);
            this.btnSettingsMyRouter.MouseMove += new MouseEventHandler(this.BtnSettingsMyRouterMouseMove);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Image = ((Image)(resources.GetObject("aboutUsToolStripMenuItem.Image")));
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new Size(177, 22);
            this.aboutUsToolStripMenuItem.Text = "About MyRouter";
            this.aboutUsToolStripMenuItem.Click += new EventHandler(this.AboutUsToolStripMenuItemClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.myRouterToolStripMenuItem,
            this.sendFeedbackToolStripMenuItem,
            this.toolStripSeparator7,
            this.aboutUsToolStripMenuItem,
            this.disconnectMyRouterToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(178, 98);
            // 
            // myRouterToolStripMenuItem
            // 
            this.myRouterToolStripMenuItem.Image = ((Image)(resources.GetObject("myRouterToolStripMenuItem.Image")));
            this.myRouterToolStripMenuItem.Name = "myRouterToolStripMenuItem";
            this.myRouterToolStripMenuItem.Size = new Size(177, 22);
            this.myRouterToolStripMenuItem.Text = "MyRouter";
            this.myRouterToolStripMenuItem.Click += new EventHandler(this.MyRouterToolStripMenuItemClick);
            // 
            // sendFeedbackToolStripMenuItem
            // 
            this.sendFeedbackToolStripMenuItem.Image = ((Image)(resources.GetObject("sendFeedbackToolStripMenuItem.Image")));
            this.sendFeedbackToolStripMenuItem.Name = "sendFeedbackToolStripMenuItem";
            this.sendFeedbackToolStripMenuItem.Size = new Size(177, 22);
            this.sendFeedbackToolStripMenuItem.Text = "Send Feedback";
            this.sendFeedbackToolStripMenuItem.Click += new EventHandler(this.SendFeedbackToolStripMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(174, 6);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(57, 87, 121);
            this.panel2.Controls.Add(this.adDisplay1);
            this.panel2.Controls.Add(this.fileTransferBtn);
            this.panel2.Controls.Add(this.btnFacebookInvitation);
            this.panel2.Controls.Add(this.btnSendFeedbackMyRouter);
            this.panel2.Controls.Add(this.btnCheckUpdateMyRouter);
            this.panel2.Controls.Add(this.btnSettingsMyRouter);
            this.panel2.Location = new Point(0, 266);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(685, 67);
            this.panel2.TabIndex = 4;
            this.panel2.MouseDown += new MouseEventHandler(this.Panel1MouseDown);
            // 
            // adDisplay1
            // 
            this.adDisplay1.BorderStyle = BorderStyle.FixedSingle;
            this.adDisplay1.Location = new Point(245, 5);
            this.adDisplay1.Name = "adDisplay1";
            this.adDisplay1.Size = new Size(337, 49);
            this.adDisplay1.TabIndex = 12;
            // 
            // notifyIconMyRouter
            // 
            this.notifyIconMyRouter.BalloonTipIcon = ToolTipIcon.Warning;
            this.notifyIconMyRouter.BalloonTipText = "MyRouter";
            this.notifyIconMyRouter.BalloonTipTitle = "MyRouter";
            this.notifyIconMyRouter.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIconMyRouter.Icon = ((Icon)(resources.GetObject("notifyIconMyRouter.Icon")));
            this.notifyIconMyRouter.Text = "MyRouter (Not Running)";
            this.notifyIconMyRouter.Visible = true;
            this.notifyIconMyRouter.MouseDoubleClick += new MouseEventHandler(this.NotifyIconMyRouterMouseDoubleClick);
            // 
            // lnkActivateNow
            // 
            this.lnkActivateNow.AutoSize = true;
            this.lnkActivateNow.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lnkActivateNow.LinkColor = Color.White;
            this.lnkActivateNow.Location = new Point(485, 22);
            this.lnkActivateNow.Name = "lnkActivateNow";
            this.lnkActivateNow.Size = new Size(107, 21);
            this.lnkActivateNow.TabIndex = 48;
            this.lnkActivateNow.TabStop = true;
            this.lnkActivateNow.Text = "Activate Now!";
            this.lnkActivateNow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkActivateNow_LinkClicked);
            // 
            // AdHocMainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ClientSize = new Size(684, 326);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdHocMainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.AdHocMainForm_FormClosing);
            this.Load += new EventHandler(this.AdHocMainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
