namespace MyRouter
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Management;
  using System.Net.Mail;
  using System.Resources;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Windows.Forms;
  using System.Xml;

  using NETCONLib;

  using Logger_Handdler;

  using MyRouter.Controls;
  using MyRouter.Properties;

  using MyRouterTools;
  using MachineInformation;
  using SendUser_Mail_DB;

  /// <summary>
  /// Feedback dialog. It mails the user's name, address and text on a worker thread. The link sends
  /// this machine's details separately, also on a worker thread. Texts come from MainResource in
  /// the configured language.
  /// </summary>
  public class FrmMyRouterSendFeedback : Form
  {
    #region ==============================> const & protected Members <==============================

    #region SXmlFilePath

    /// <summary>
    /// Like the other file names here, this is relative to the current working directory, not the
    /// program folder.
    /// </summary>
    private const string SXmlFileNameSetting = "MyRouterApp.xml.enc";

    /// <summary>
    /// GatherInfo writes this file again on every send, so it holds only the latest machine report.
    /// </summary>
    private const string SXmlMyRouterSettings = "MyRouterSettings.xml.enc";

    /// <summary>
    /// The registration file is read by the link handler to fill in the name and address for the
    /// machine report.
    /// </summary>
    private const string SXmlFileMyRouterReg = "MyRouterReg.xml.enc";

    #endregion

    #region private Members

    private IContainer components;

    private Panel panel1;

    private PictureBox pImageBoxSendEmailLoader;

    private TextBox txtEmailAddress;

    private TextBox txtFullName;

    private Label lbFeedbackFeedbackText;

    private Label lbFeedbackEmailAddress;

    private Label lbFeedbackFullName;

    private Panel panel3;

    private TransparentLabel btnClose;

    private TransparentLabel btnSendFeedback;

    private TransparentLabel lblFormFeedbackTitle;

    private TextBox txtFeedback;

    private TransparentLabel transparentLabel2;

    private LinkLabel linkLabel1;

    private TransparentLabel transparentLabel1;

    private TransparentLabel lbLoader;

    private TransparentLabel transparentLabel3;

    private ResourceManager _objResourceManager;

    #endregion

    #region static readonly Members

    /// <summary>
    /// The OS version is read once per process and is shared by every instance.
    /// </summary>
    private static readonly OperatingSystem os = Environment.OSVersion;

    private static readonly Version Ver = os.Version;

    #endregion

    #region static Members

    /// <summary>
    /// This flag is static, so its value carries over between instances. It is set only on versions
    /// 5.1, 6.0, 6.1 and 6.2; on any other version it keeps its last value, which starts as false.
    /// </summary>
    private static bool _isAdHoc;

    #endregion

    #region delegate Members

    private delegate void SendUserEmail(bool isVisible);

    private delegate void ToSendMachineInformationToSupport(bool isVisible);

    #endregion

    #region private Member

    /// <summary>
    /// The _b close forms.
    /// </summary>
    private bool _bCloseForms;

    #endregion

    #endregion

    #region ==============================> Methods Abstract|Virtual <==============================

    /// <summary>
    /// Überschreibt eine vorhandene <see cref="Form.Dispose(bool)"/>-Methode, um die vom Benutzer
    /// verwendete Dispose-Methode zu finden und die Liste der Komponenten zu de|instanzieren.
    /// </summary>
    /// <param name="disposing">
    /// Die Dispose Methode wurde von dem Benutzer initiert!</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The init component.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMyRouterSendFeedback));
      this.panel1 = new Panel();
      this.lblFormFeedbackTitle = new TransparentLabel();
      this.pImageBoxSendEmailLoader = new PictureBox();
      this.txtEmailAddress = new TextBox();
      this.txtFullName = new TextBox();
      this.lbFeedbackFeedbackText = new Label();
      this.lbFeedbackEmailAddress = new Label();
      this.lbFeedbackFullName = new Label();
      this.panel3 = new Panel();
      this.transparentLabel3 = new TransparentLabel();
      this.lbLoader = new TransparentLabel();
      this.linkLabel1 = new LinkLabel();
      this.transparentLabel1 = new TransparentLabel();
      this.btnClose = new TransparentLabel();
      this.btnSendFeedback = new TransparentLabel();
      this.txtFeedback = new TextBox();
      this.transparentLabel2 = new TransparentLabel();
      this.panel1.SuspendLayout();
      ((ISupportInitialize)this.pImageBoxSendEmailLoader).BeginInit();
      this.panel3.SuspendLayout();
      this.SuspendLayout();

      this.panel1.BackColor = Color.FromArgb(53, 152, 254);
      this.panel1.Controls.Add(this.lblFormFeedbackTitle);
      this.panel1.Location = new Point(0, -1);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(685, 59);
      this.panel1.TabIndex = 1;

      this.lblFormFeedbackTitle.AutoSize = true;
      this.lblFormFeedbackTitle.Font = new Font("Segoe UI", 18F);
      this.lblFormFeedbackTitle.ForeColor = Color.White;
      this.lblFormFeedbackTitle.Location = new Point(5, 10);
      this.lblFormFeedbackTitle.Name = "lblFormFeedbackTitle";
      this.lblFormFeedbackTitle.Size = new Size(177, 32);
      this.lblFormFeedbackTitle.TabIndex = 6;
      this.lblFormFeedbackTitle.Text = "Send Feedback";

      this.pImageBoxSendEmailLoader.Image = ((Image)(resources.GetObject("pImageBoxSendEmailLoader.Image")));
      this.pImageBoxSendEmailLoader.Location = new Point(28, 233);
      this.pImageBoxSendEmailLoader.Name = "pImageBoxSendEmailLoader";
      this.pImageBoxSendEmailLoader.Size = new Size(16, 16);
      this.pImageBoxSendEmailLoader.SizeMode = PictureBoxSizeMode.AutoSize;
      this.pImageBoxSendEmailLoader.TabIndex = 29;
      this.pImageBoxSendEmailLoader.TabStop = false;
      this.pImageBoxSendEmailLoader.Visible = false;

      this.txtEmailAddress.BorderStyle = BorderStyle.FixedSingle;
      this.txtEmailAddress.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.txtEmailAddress.Location = new Point(163, 133);
      this.txtEmailAddress.Name = "txtEmailAddress";
      this.txtEmailAddress.Size = new Size(381, 29);
      this.txtEmailAddress.TabIndex = 25;

      this.txtFullName.BorderStyle = BorderStyle.FixedSingle;
      this.txtFullName.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.txtFullName.Location = new Point(163, 100);
      this.txtFullName.Name = "txtFullName";
      this.txtFullName.Size = new Size(381, 29);
      this.txtFullName.TabIndex = 24;

      this.lbFeedbackFeedbackText.AutoSize = true;
      this.lbFeedbackFeedbackText.Font = new Font("Segoe UI", 12F);
      this.lbFeedbackFeedbackText.ForeColor = Color.FromArgb(51, 51, 51);
      this.lbFeedbackFeedbackText.Location = new Point(23, 165);
      this.lbFeedbackFeedbackText.Name = "lbFeedbackFeedbackText";
      this.lbFeedbackFeedbackText.Size = new Size(78, 21);
      this.lbFeedbackFeedbackText.TabIndex = 23;
      this.lbFeedbackFeedbackText.Text = "Feedback:";

      this.lbFeedbackEmailAddress.AutoSize = true;
      this.lbFeedbackEmailAddress.Font = new Font("Segoe UI", 12F);
      this.lbFeedbackEmailAddress.ForeColor = Color.FromArgb(51, 51, 51);
      this.lbFeedbackEmailAddress.Location = new Point(23, 133);
      this.lbFeedbackEmailAddress.Name = "lbFeedbackEmailAddress";
      this.lbFeedbackEmailAddress.Size = new Size(111, 21);
      this.lbFeedbackEmailAddress.TabIndex = 22;
      this.lbFeedbackEmailAddress.Text = "Email Address:";

      this.lbFeedbackFullName.AutoSize = true;
      this.lbFeedbackFullName.Font = new Font("Segoe UI", 12F);
      this.lbFeedbackFullName.ForeColor = Color.FromArgb(51, 51, 51);
      this.lbFeedbackFullName.Location = new Point(23, 102);
      this.lbFeedbackFullName.Name = "lbFeedbackFullName";
      this.lbFeedbackFullName.Size = new Size(84, 21);
      this.lbFeedbackFullName.TabIndex = 21;
      this.lbFeedbackFullName.Text = "Full Name:";

      this.panel3.BackColor = Color.FromArgb(57, 87, 121);
      this.panel3.Controls.Add(this.transparentLabel3);
      this.panel3.Controls.Add(this.lbLoader);
      this.panel3.Controls.Add(this.linkLabel1);
      this.panel3.Controls.Add(this.transparentLabel1);
      this.panel3.Controls.Add(this.btnClose);
      this.panel3.Controls.Add(this.btnSendFeedback);
      this.panel3.Location = new Point(0, 274);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(685, 61);
      this.panel3.TabIndex = 30;

      this.transparentLabel3.AutoSize = true;
      this.transparentLabel3.BackColor = Color.White;
      this.transparentLabel3.Font = new Font("Segoe UI", 12F);
      this.transparentLabel3.ForeColor = Color.White;
      this.transparentLabel3.Location = new Point(25, 19);
      this.transparentLabel3.Name = "transparentLabel3";
      this.transparentLabel3.Size = new Size(280, 21);
      this.transparentLabel3.TabIndex = 35;
      this.transparentLabel3.Text = "send Machine information Successfully";
      this.transparentLabel3.Visible = false;

      this.lbLoader.Cursor = Cursors.Hand;
      this.lbLoader.Image = ((Image)(resources.GetObject("lbLoader.Image")));
      this.lbLoader.Location = new Point(26, 28);
      this.lbLoader.Name = "lbLoader";
      this.lbLoader.Size = new Size(68, 19);
      this.lbLoader.TabIndex = 34;
      this.lbLoader.Visible = false;

      this.linkLabel1.AutoSize = true;
      this.linkLabel1.Font = new Font("Segoe UI", 12F);
      this.linkLabel1.LinkColor = Color.White;
      this.linkLabel1.Location = new Point(25, 26);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new Size(80, 21);
      this.linkLabel1.TabIndex = 33;
      this.linkLabel1.TabStop = true;
      this.linkLabel1.Text = "Click Here";
      this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

      this.transparentLabel1.AutoSize = true;
      this.transparentLabel1.BackColor = Color.White;
      this.transparentLabel1.Font = new Font("Segoe UI", 12F);
      this.transparentLabel1.ForeColor = Color.White;
      this.transparentLabel1.Location = new Point(23, 5);
      this.transparentLabel1.Name = "transparentLabel1";
      this.transparentLabel1.Size = new Size(293, 21);
      this.transparentLabel1.TabIndex = 32;
      this.transparentLabel1.Text = "To send machine information to support ";

      this.btnClose.Cursor = Cursors.Hand;
      this.btnClose.Image = Resources.close;
      this.btnClose.Location = new Point(630, 3);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(48, 53);
      this.btnClose.TabIndex = 9;
      this.btnClose.Click += new EventHandler(this.BtnCloseClick);
      this.btnClose.MouseLeave += new EventHandler(this.BtnCloseMouseLeave);
      this.btnClose.MouseMove += new MouseEventHandler(this.BtnCloseMouseMove);

      this.btnSendFeedback.Cursor = Cursors.Hand;
      this.btnSendFeedback.Image = Resources.SendFeedback;
      this.btnSendFeedback.Location = new Point(565, 5);
      this.btnSendFeedback.Name = "btnSendFeedback";
      this.btnSendFeedback.Size = new Size(48, 53);
      this.btnSendFeedback.TabIndex = 8;
      this.btnSendFeedback.Visible = false;
      this.btnSendFeedback.Click += new EventHandler(this.BtnSendFeedbackClick);
      this.btnSendFeedback.MouseLeave += new EventHandler(this.BtnSendFeedbackMouseLeave);
      this.btnSendFeedback.MouseMove += new MouseEventHandler(this.BtnSendFeedbackMouseMove);

      this.txtFeedback.BorderStyle = BorderStyle.FixedSingle;
      this.txtFeedback.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.txtFeedback.Location = new Point(163, 165);
      this.txtFeedback.Multiline = true;
      this.txtFeedback.Name = "txtFeedback";
      this.txtFeedback.Size = new Size(381, 98);
      this.txtFeedback.TabIndex = 26;
      this.txtFeedback.TextChanged += new EventHandler(this.txtFeedback_TextChanged);

      this.transparentLabel2.AutoSize = true;
      this.transparentLabel2.Font = new Font("Segoe UI", 12F);
      this.transparentLabel2.ForeColor = Color.FromArgb(51, 51, 51);
      this.transparentLabel2.Location = new Point(169, 76);
      this.transparentLabel2.Name = "transparentLabel2";
      this.transparentLabel2.Size = new Size(364, 21);
      this.transparentLabel2.TabIndex = 31;
      this.transparentLabel2.Text = "Enter comments, complaints, or suggestions below:";

      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.BackColor = Color.White;
      this.ClientSize = new Size(685, 334);
      this.ControlBox = false;
      this.Controls.Add(this.transparentLabel2);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.pImageBoxSendEmailLoader);
      this.Controls.Add(this.txtFeedback);
      this.Controls.Add(this.txtEmailAddress);
      this.Controls.Add(this.txtFullName);
      this.Controls.Add(this.lbFeedbackFeedbackText);
      this.Controls.Add(this.lbFeedbackEmailAddress);
      this.Controls.Add(this.lbFeedbackFullName);
      this.Controls.Add(this.panel1);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FrmMyRouterSendFeedback";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Load += new EventHandler(this.FrmMyRouterSendFeedback_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((ISupportInitialize)this.pImageBoxSendEmailLoader).EndInit();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Any failure here is only logged. The designer's English texts then stay, and
    /// _objResourceManager may stay null, so later lookups throw into their handlers' catch blocks.
    /// </summary>
    private void FrmMyRouterSendFeedback_Load(object sender, EventArgs e)
    {
      try
      {
        // The culture used for every resource lookup on this form.
        this._cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(
          SettingsClassEntity.Language == "en" ? "en" : SettingsClassEntity.Language.ToString());

        if (!string.IsNullOrEmpty(SettingsClassEntity.Language))
        {
          // The UI thread's formatting and UI culture follow the setting as well. Worker threads
          // started later are not changed by this.
          System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(SettingsClassEntity.Language);

          System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        // Texts are looked up under MyRouter.Resource.MainResource in the main assembly.
        this._objResourceManager = new System.Resources.ResourceManager("MyRouter.Resource.MainResource", typeof(FrmMainSettings).Assembly);

        this.ChangeLang();

      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::FrmMyRouterSendFeedback_Load()", ex.Message, ex.StackTrace);
      }
    }

    #endregion

    #region ==============================> EventHandler <==============================
    /// <summary>
    /// This is replaced in Load. Until then, lookups use the culture that was current when the form
    /// was built.
    /// </summary>
    System.Globalization.CultureInfo _cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

    public FrmMyRouterSendFeedback()
    {
      this.InitializeComponent();
      // This replaces the designer's CenterScreen.
      this.StartPosition = FormStartPosition.CenterParent;
    }

    /// <summary>
    /// The btn close click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnCloseClick(object sender, EventArgs e)
    {
      try
      {
        // The flag is set before Close so the worker threads see that the form is going away and
        // stop calling into its controls.
        this._bCloseForms = true;
        this.Close();
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnCloseClick()", ex.Message, ex.StackTrace);
      }

    }

    /// <summary>
    /// The btn send feedback click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnSendFeedbackClick(object sender, EventArgs e)
    {
      try
      {
        // The connection is tested before the fields are checked, so without a connection the
        // fields are never looked at.
        if (CheckInternetConnection.BTestInternetConnection() == true)
        {
          // All three fields must be non-empty. Whitespace alone counts as filled in.
          if (string.IsNullOrEmpty(this.txtFullName.Text) || string.IsNullOrEmpty(this.txtEmailAddress.Text) || string.IsNullOrEmpty(this.txtFeedback.Text))
          {
            MessageBox.Show(this._objResourceManager.GetString("_AllDataIsReuqired", this._cultureInfo), @"MyRouter!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.txtFullName.Focus();
          }
          else
          {
            if (IsEmail(this.txtEmailAddress.Text) == false)
            {
              MessageBox.Show(this._objResourceManager.GetString("_PleaseEnterValidEmailAddress", this._cultureInfo), @"MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
              // The values are copied on the UI thread, because the worker must not read the
              // controls.
              string sFullName = this.txtFullName.Text;
              string sEmailAddress = this.txtEmailAddress.Text;
              string sFeedback = this.txtFeedback.Text;
              var version = new Version(Application.ProductVersion);
              string MyRouterVersion = version.ToString();

              // One sending at a time: the button comes back if it fails.
              this.btnSendFeedback.Enabled = false;
              // This is not a background thread, so a send in progress keeps the process running
              // until it finishes.
              new Thread(() =>
                {
                  this.SendUserFeedback(sFullName, sEmailAddress, sFeedback, MyRouterVersion);
                }).Start();
            }
          }
        }
        else
        {
          MessageBox.Show(this._objResourceManager.GetString("_NoInternetConnectionHasBeenLost", this._cultureInfo), @"MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          // Without a connection the dialog closes instead of waiting.
          this.Close();
        }
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnSendFeedbackClick()", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The btn send feedback mouse leave.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnSendFeedbackMouseLeave(object sender, EventArgs e)
    {
      try
      {
        this.btnSendFeedback.Image = Resources.SendFeedback;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnSendFeedbackMouseLeave()", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The btn send feedback mouse move.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnSendFeedbackMouseMove(object sender, MouseEventArgs e)
    {
      try
      {
        this.btnSendFeedback.Image = Resources.SendFeedback_hover;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnSendFeedbackMouseMove()", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The btn close mouse leave.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnCloseMouseLeave(object sender, EventArgs e)
    {
      try
      {
        this.btnClose.Image = Resources.close;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnCloseMouseLeave()", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The btn close mouse move.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void BtnCloseMouseMove(object sender, MouseEventArgs e)
    {
      try
      {
        this.btnClose.Image = Resources.close_hover;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::BtnCloseMouseMove()", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The link label 1_ link clicked.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        if (CheckInternetConnection.BTestInternetConnection() == true)
        {
          string sUserFullName = string.Empty;
          string sUserEmailAddress = string.Empty;
          // The name and address come from the registration file when it exists. Otherwise empty
          // strings are sent with the report.
          if (File.Exists(SXmlFileMyRouterReg) == true)
          {
            using (StreamReader objStreamReader = new StreamReader(SXmlFileMyRouterReg))
            {
              XmlDocument xDoc = new XmlDocument();
              // The file holds encrypted XML, which is decrypted in memory before it is parsed.
              string sRegData = AESEncryption.SetDecryptData(
                                        objStreamReader.ReadToEnd(),
                                        "PASSPHRASE_PLACEHOLDER",
                                        "SALT_PLACEHOLDER",
                                        "SHA1",
                                        2,
                                        "IV_PLACEHOLDER16",
                                        256);
              xDoc.LoadXml(sRegData);
              // Only the root element can match this path, so at most one node is read. A missing
              // child element throws and ends up in the catch below.
              XmlNodeList oNodeListSettings = xDoc.SelectNodes("/MyRouterReg");
              foreach (XmlNode oNode in oNodeListSettings)
              {
                sUserFullName = oNode["UserFullName"].InnerText;
                sUserEmailAddress = oNode["UserEmailAddress"].InnerText;
              }
            }
          }
          // The link is hidden before the thread starts, so it cannot start a second send.
          linkLabel1.Visible = false;
          transparentLabel1.Visible = false;
          new Thread(() =>
          {
            this.SendGatherInfo(sUserFullName, sUserEmailAddress);
          }).Start();
        }
        else
        {
          MessageBox.Show(Resource.MainResource._UnableToConnectToTheInternet, @"MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::linkLabel1_LinkClicked()", ex.Message,
                                       ex.StackTrace);
      }

    }

    /// <summary>
    /// The tx tfeedback_ text changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void txtFeedback_TextChanged(object sender, EventArgs e)
    {
      // The send button appears only after more than 10 characters: 10 keep it hidden, 11 show it.
      if (this.txtFeedback.Text.Length > 10)
      {
        this.btnSendFeedback.Visible = true;
      }
      else
      {
        this.btnSendFeedback.Visible = false;
      }
    }

    #endregion

    #region Overloaded Methods

    /// <summary>
    /// The send user feedback.
    /// </summary>
    /// <param name="sFullName">
    /// The s full name.
    /// </param>
    /// <param name="sEmailAddress">
    /// The s email address.
    /// </param>
    /// <param name="sFeedback">
    /// The s feedback.
    /// </param>
    /// <param name="sVersionNumber">
    /// The s version number.
    /// </param>
    private void SendUserFeedback(string sFullName, string sEmailAddress, string sFeedback, string sVersionNumber)
    {
      try
      {
        // Invoke blocks until the UI thread has shown the loader.
        this.pImageBoxSendEmailLoader.Invoke(new SendUserEmail(this.SendUserEmailLoader), true);

        SendUserMail objMail = new SendUserMail();
        // A false result is turned into an exception so that the catch restores the button and
        // tells the user.
        if (!objMail.objRegisterSendFeedback(sFullName, sEmailAddress, sFeedback))
          throw new InvalidOperationException("The feedback was not sent.");

        this.pImageBoxSendEmailLoader.Invoke(new SendUserEmail(this.SendUserEmailLoader), false);
        
        // Registration runs only after the mail has gone, and its result is not checked.
        UserRegisterationOnlineDB.bRegisterationUserInOnlineDB(sFullName,
                                                                                                                                      sEmailAddress,
                                                                                                                                      sVersionNumber,
                                                                                                                                      DateTime.Now.ToString());
        // This box is shown from the worker thread without an owner window. The form closes only
        // after the user dismisses it.
        MessageBox.Show(this._objResourceManager.GetString("_ThankYouSendFeedback", this._cultureInfo), @"MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Information);
        // Close has to run on the UI thread.
        this.Invoke(new MethodInvoker(this.Close));
      }
      catch (Exception ex)
      {
        // After the user has closed the form, its controls are gone, so nothing is restored and
        // only the log entry is written.
        if (this._bCloseForms == false)
        {
          MessageBox.Show(this._objResourceManager.GetString("_ErrorWhenSendFeedback", this._cultureInfo), @"MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          this.pImageBoxSendEmailLoader.Invoke(new SendUserEmail(this.SendUserEmailLoader), false);
          this.lbLoader.Invoke(new MethodInvoker(() => this.lbLoader.Visible = false));
          this.btnSendFeedback.Invoke(new MethodInvoker(() => this.btnSendFeedback.Enabled = true));
        }
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback ++++ SendUserFeedback() ++++", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The send gather info.
    /// </summary>
    /// <param name="sFullName">
    /// The s full name.
    /// </param>
    /// <param name="sEmailAddress">
    /// The s email address.
    /// </param>
    private void SendGatherInfo(string sFullName, string sEmailAddress)
    {
      try
      {
        // The flag is checked again after GatherInfo, which is slow, because the user may close
        // the form in the meantime.
        if (this._bCloseForms == true)
        {
          return;
        }
        this.Invoke(new MethodInvoker(() =>
        {
          this.btnSendFeedback.Visible = false;
          this.btnClose.Visible = false;
        }));

        // While the report is sent, the loader and the prompt show and the success text stays
        // hidden.
        this.lbLoader.Invoke(new ToSendMachineInformationToSupport(this.GatherInfoLoader), true);
        this.GatherInfo(sFullName, sEmailAddress);

        // This line is reached only when GatherInfo did not throw, so the success text appears
        // only after a send.
        this.lbLoader.Invoke(new ToSendMachineInformationToSupport(this.GatherInfoLoader), false);

        if (this._bCloseForms == true)
        {
          return;
        }
        this.Invoke(new MethodInvoker(() =>
        {
          this.btnSendFeedback.Visible = true;
          this.btnClose.Visible = true;
        }));
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback ++++ SendGatherInfo() ++++", ex.Message, ex.StackTrace);
        // Nothing was sent: the window comes back as it was before the link was clicked.
        if (this._bCloseForms == false)
          this.Invoke(new MethodInvoker(() =>
          {
            this.lbLoader.Visible = false;
            this.linkLabel1.Visible = this.transparentLabel1.Visible = true;
            this.btnSendFeedback.Visible = this.btnClose.Visible = true;
          }));
      }
    }

    /// <summary>
    /// The send user email loader.
    /// </summary>
    /// <param name="isVisible">
    /// The is visible.
    /// </param>
    private void SendUserEmailLoader(bool isVisible)
    {
      try
      {
        this.pImageBoxSendEmailLoader.Visible = isVisible;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback ++++ SendUserEmailLoader() ++++", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The gather info loader.
    /// </summary>
    /// <param name="isVisible">
    /// The is visible.
    /// </param>
    private void GatherInfoLoader(bool isVisible)
    {
      try
      {
        this.lbLoader.Visible = isVisible;
        // The success text is the inverse of the loader, so it shows once the loader hides.
        this.transparentLabel3.Visible = !isVisible;
        this.transparentLabel1.Visible = isVisible;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback ++++ SendUserEmailLoader() ++++", ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// The is email.
    /// </summary>
    /// <param name="inputEmail">
    /// The input email.
    /// </param>
    /// <returns>
    /// The System.Boolean.
    /// </returns>
    private static bool IsEmail(string inputEmail)
    {
      try
      {
        Regex rex = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" + @"([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$");
        if (rex.IsMatch(inputEmail))
        {
          return true;
        }

        return false;
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::isEmail()", ex.Message, ex.StackTrace);
        return false;
      }
    }

    /// <summary>
    /// The gather info.
    /// </summary>
    /// <param name="sUserFullName">
    /// The s user full name.
    /// </param>
    /// <param name="sUserEmailAddress">
    /// The s user email address.
    /// </param>
    private void GatherInfo(string sUserFullName, string sUserEmailAddress)
    {
      try
      {
        // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process on 64-bit Windows, so a 64-bit
        // process reports false here.
        bool is64Bit =
        (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")));

        // The ad hoc flag is raised on XP (5.1) with any service pack other than SP2, and on Vista
        // (6.0). It is cleared on 7 (6.1) and 8 (6.2).
        if (os.Version.ToString().StartsWith("5.1") || os.Version.ToString().StartsWith("6.0"))
        {              // Windows XP or Windows Vista
          if (!(os.Version.ToString().StartsWith("5.1") && os.ServicePack == @"Service Pack 2"))
          {          // Not Windows XP SP2
            _isAdHoc = true;
          }
        }
        else if (os.Version.ToString().StartsWith("6.1") || os.Version.ToString().StartsWith("6.2"))
        {          // Windows 7 or Windows 8
          _isAdHoc = false;
        }
        // An HTML fragment that is used both as the mail body and as the content of the encrypted
        // settings file.
        StringBuilder strMachineInfo = new StringBuilder();
        if (_isAdHoc)
        {
          strMachineInfo.AppendFormat(@"<center><b>(Ad Hoc Mode)</b></center><br />");
        }
        strMachineInfo.AppendFormat(@"<b>Operating System Details</b> <br />");
        strMachineInfo.AppendFormat(@"OS Version: " + os.Version + @"<br />");
        strMachineInfo.AppendFormat(@"Machain Paltform (Is 64bit): " + is64Bit + @"<br />");
        strMachineInfo.AppendFormat(@"OS Platform: " + os.Platform + @"<br />");
        strMachineInfo.AppendFormat(@"OS Service Pack: " + os.ServicePack + @"<br />");
        strMachineInfo.AppendFormat(@"OS Version String: " + os.VersionString + @"<br />");
        strMachineInfo.AppendFormat(@"Major version: " + Ver.Major + @"<br />");
        strMachineInfo.AppendFormat(@"Major Revision: " + Ver.MajorRevision + @"<br />");
        strMachineInfo.AppendFormat(@"Minor version: " + Ver.Minor + @"<br />");
        strMachineInfo.AppendFormat(@"Minor Revision: " + Ver.MinorRevision + @"<br />");
        strMachineInfo.AppendFormat(@"Build: " + Ver.Build + @"<br />");
        strMachineInfo.AppendFormat(@"<br /><b>Memory Details</b> <br />");
        strMachineInfo.AppendFormat(@"<b>RAM:</b> " + GetMachineInformation.GetTotalPhysicalMemory() + @"<br />");
        strMachineInfo.AppendFormat(@"<b>Virtual RAM:</b> " + GetMachineInformation.GetTotalVirtualMemory() + @"<br />");
        strMachineInfo.AppendFormat(@"<br /><b>Network Card Details</b> <br />");
        // Only adapters whose AdapterType is "Ethernet 802.3" are listed, one name per line.
        using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("select * from Win32_NetworkAdapter Where AdapterType='Ethernet 802.3'"))
        using (ManagementObjectCollection managementObjects = managementObjectSearcher.Get())
        foreach (ManagementObject managementObject in managementObjects)
        {
          strMachineInfo.AppendFormat(managementObject["Name"] + @"<br />");
        }

        // The connection is tested again here, because the gathering above takes time after the
        // click.
        if (MyRouterTools.CheckInternetConnection.BTestInternetConnection() == true)
        {
          // The file is created or emptied, then overwritten with the encrypted report before the
          // mail is sent.
          File.Create(SXmlMyRouterSettings).Close();
          using (StreamWriter streamWriter = new StreamWriter(SXmlMyRouterSettings))
          {
            var encData = AESEncryption.SetEncryptData(
                                                   strMachineInfo.ToString(),
                                                   "PASSPHRASE_PLACEHOLDER",
                                                   "SALT_PLACEHOLDER",
                                                   "SHA1",
                                                   2,
                                                   "IV_PLACEHOLDER16",
                                                   256);
            streamWriter.Write(encData);
            streamWriter.Flush();
          }
          var objMail = new SendUserMail();
          var version = new Version(Application.ProductVersion);
          // A false result is turned into an exception, just like a missing connection below.
          if (!objMail.objSendComputerInfo(version.ToString(), sUserFullName, sUserEmailAddress, strMachineInfo.ToString()))
            throw new InvalidOperationException("The machine information was not sent.");
        }
        else
          throw new InvalidOperationException("No internet connection: the machine information was not sent.");
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback ++++ GatherInfo() ++++", ex.Message, ex.StackTrace);
        // The exception is logged here and rethrown so that SendGatherInfo puts the window back;
        // SendGatherInfo logs it a second time.
        throw ex;
      }
    }

    #endregion

    #region Bof: Method for Change Language

    /// <summary>
    /// The change lang.
    /// </summary>
    private void ChangeLang()
    {
      // This sets only the labels and the link. A key missing from the resources yields null,
      // which leaves that label empty.
      try
      {
        this.lblFormFeedbackTitle.Text = this._objResourceManager.GetString("FeedbackTitleForms", this._cultureInfo);
        this.transparentLabel2.Text = this._objResourceManager.GetString("Feedback_Header", this._cultureInfo);
        this.lbFeedbackFullName.Text = this._objResourceManager.GetString("_FullName", this._cultureInfo);
        this.lbFeedbackEmailAddress.Text = this._objResourceManager.GetString("_EmailAddress", this._cultureInfo);
        this.lbFeedbackFeedbackText.Text = this._objResourceManager.GetString("_Feedback", this._cultureInfo);

        this.transparentLabel1.Text = this._objResourceManager.GetString("ToSendMachineInformation", this._cultureInfo);
        this.linkLabel1.Text = this._objResourceManager.GetString("ClickHere", this._cultureInfo);
        this.transparentLabel3.Text = this._objResourceManager.GetString("SendMachineInformationSuccessfully", this._cultureInfo);
      }
      catch (Exception ex)
      {
        LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMyRouterSendFeedback:::ChangeLang()", ex.Message, ex.StackTrace);
      }
    }
    #endregion
  }
}
