/*
 * Checks for a newer release when the form loads, without blocking the UI thread. Load starts a
 * worker thread that sends each control change back to the UI thread through Invoke. It first
 * shows a loader view, then fetches the release data from UpdateChekerManagerRss. It then shows
 * either a no-update message, an update offer with the update button, or an error view. The two
 * string fields carry the version texts between the worker thread and the UI-thread handler
 * vLoaderResponseServer, and the update button disposes the form, exits the application and opens
 * the update page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using SendUser_Mail_DB;
using Logger_Handdler;


namespace MyRouter
{
    public class frmCheckUpdate : Form
    {

        #region Private variable declaration

        /// <summary>
        /// Signature used to run vLoaderResponseServer on the UI thread from the worker thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void CheckUpdateVersion(bool isVisible);
        private IContainer components;
        private Splitter splitterTitle;
        private Splitter splitter1;
        private PictureBox pLoaderImageCheckUpdate;
        private Label lbTitle;
        private Splitter splitter2;
        private Label lbCurrentVersionNumber;
        private Label lbCurrentVersion;
        private Label lbReleaseVersionNumber;
        private Label lbReleaseVersion;
        private Button btnUpdate;
        private Label lbUserMessages;
        private Label lbUserMessagesServerError;
        private PictureBox pictureBoxUpdateError;
        private Button btnClose;
        #endregion
       
        #region Global variable
           
       /// <summary>
       /// Written by the worker thread after the release data arrives and read on the UI thread by
       /// vLoaderResponseServer; it stays empty until then.
       /// </summary>
       string CurrentVersionNumber = string.Empty;
       /// <summary>
       /// Set only in the no-update branch, so in the update branch it keeps its earlier value.
       /// </summary>
       string sReleaseVersion = string.Empty;
                    
        #endregion

        #region Constructors

        public frmCheckUpdate()
        {
            InitializeComponent();            
        }
        #endregion

        #region Form Events

        private void frmCheckUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                // Load returns at once so the form can paint its loader while the check runs. This
                // catch only covers creating or starting the thread, because failures inside the
                // check are handled in vCheckUpdateVersion.
                System.Threading.Thread updateCheck = new System.Threading.Thread(vCheckUpdateVersion);
                updateCheck.Start();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmCheckUpdate:::frmCheckUpdate_Load", ex.Message, ex.StackTrace);
            }        
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {

            try
            {

                MethodInvoker closeCheckupdate = delegate
                {

                    this.Dispose();
                    System.Windows.Forms.Application.Exit();

                };

                // The click handler runs on the UI thread, so Invoke runs the delegate directly.
                // Application.Exit returns to its caller, so the next line still opens the update
                // page with the shell.
                Invoke(closeCheckupdate);
                System.Diagnostics.Process.Start("http://updates.example/");
              
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmCheckUpdate:::btnUpdate_Click", ex.Message, ex.StackTrace);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmCheckUpdate:::btnClose_Click", ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region function calls
       
        /// <summary>
        /// Runs on the worker thread. Any exception ends in the catch, which switches to the error
        /// view. This covers a bad version string, a list shorter than three entries, or a failure
        /// rethrown from vLoaderResponseServer.
        /// </summary>
        private void vCheckUpdateVersion()
        {

            try
            {
                ArrayList objArrayListXMLUpdateVersion = new ArrayList();
                // Invoke is synchronous, so the loader is shown before the fetch starts and hidden
                // again before the versions are compared.
                pLoaderImageCheckUpdate.Invoke(new CheckUpdateVersion(vLoaderResponseServer), true);
             
                UpdateChekerManagerRss xmlFileUpdate = new UpdateChekerManagerRss();
                objArrayListXMLUpdateVersion = xmlFileUpdate.GetXmlFileUpdate();
                pLoaderImageCheckUpdate.Invoke(new CheckUpdateVersion(vLoaderResponseServer), false);

                System.Version newVersion = new System.Version(System.Windows.Forms.Application.ProductVersion);
                CurrentVersionNumber = newVersion.ToString();

                // The versions are compared as versions, so only a higher release takes the update
                // branch; a release string that is no version lands in the error view.
                if (new System.Version(objArrayListXMLUpdateVersion[0].ToString()) <= newVersion)
                {

                    sReleaseVersion = objArrayListXMLUpdateVersion[0].ToString();
                    // From the worker thread InvokeRequired is true, so the labels are set on the
                    // UI thread before the message box appears.
                    if (lbCurrentVersion.InvokeRequired)
                    {
                        lbCurrentVersion.Invoke((MethodInvoker)delegate
                        {
                            lbCurrentVersion.Text = CurrentVersionNumber;
                            lbReleaseVersionNumber.Text = objArrayListXMLUpdateVersion[0].ToString();
                            btnClose.Visible = true;

                        });
                    }
                    System.Windows.Forms.MessageBox.Show("No update is available", "My Router update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                }
                else
                {

                    // Entry 2 holds a message that is shown before the labels and buttons appear;
                    // an empty string skips it.
                    if (!string.IsNullOrEmpty(objArrayListXMLUpdateVersion[2].ToString())) { System.Windows.Forms.MessageBox.Show(objArrayListXMLUpdateVersion[2].ToString(), "MyRouter-update message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); } 

                    if (lbCurrentVersion.InvokeRequired)
                    {
                        lbCurrentVersion.Invoke((MethodInvoker)delegate
                        {
                            lbCurrentVersion.Text = CurrentVersionNumber;
                            lbReleaseVersionNumber.Text = objArrayListXMLUpdateVersion[0].ToString();
                            btnUpdate.Visible = true;
                            btnClose.Visible = true;

                        });
                    }
                }

            }
            catch (Exception ex)
            {
                // If InvokeRequired is false, the error view is not shown and the failure is only
                // logged. The loader is hidden here as well, because an exception before the
                // second loader call leaves it visible.
                if (lbCurrentVersion.InvokeRequired)
                {
                    lbCurrentVersion.Invoke((MethodInvoker)delegate
                    {

                        lbCurrentVersion.Visible = false;
                        lbReleaseVersionNumber.Visible = false;
                        lbCurrentVersionNumber.Visible = false;
                        lbReleaseVersion.Visible = false;
                        pictureBoxUpdateError.Visible = true;
                        lbUserMessagesServerError.Visible = true;
                        lbUserMessagesServerError.Text = "Server error please try again later";
                        pLoaderImageCheckUpdate.Visible = false;
                        btnClose.Visible = true;

                    });
                }
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmCheckUpdate ++++ vCheckUpdateVersion() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Switches between the loader view and the version view. True shows the loader and
        /// splitter1 and hides the version labels and splitter2, and false does the reverse. On a
        /// first check both fields are still empty at the false call, so the delegates in
        /// vCheckUpdateVersion set the texts again.
        /// </summary>
        private void vLoaderResponseServer(bool isVisible)
        {
            try
            {
                pLoaderImageCheckUpdate.Visible = isVisible;
                splitter1.Visible = isVisible;
                splitter2.Visible = !isVisible;
                lbCurrentVersion.Visible = !isVisible;
                lbReleaseVersionNumber.Visible = !isVisible;
                lbCurrentVersionNumber.Visible = !isVisible;
                lbReleaseVersion.Visible = !isVisible;
                lbCurrentVersion.Text = CurrentVersionNumber;
                lbReleaseVersionNumber.Text = sReleaseVersion;
              
            }
            catch (Exception ex)
            {

                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmCheckUpdate ++++ vLoaderResponseServer() ++++", ex.Message, ex.StackTrace);
                // The exception is logged and then rethrown. Control.Invoke passes it on to the
                // worker thread, where the catch in vCheckUpdateVersion shows the error view.
                throw ex;

            }
        }

        #endregion

        // <summary>
        // Clean up any resources being used.
        // </summary>
        // <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The contained components are released only on an explicit Dispose call; base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckUpdate));
            this.splitterTitle = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pLoaderImageCheckUpdate = new System.Windows.Forms.PictureBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.lbCurrentVersionNumber = new System.Windows.Forms.Label();
            this.lbCurrentVersion = new System.Windows.Forms.Label();
            this.lbReleaseVersionNumber = new System.Windows.Forms.Label();
            this.lbReleaseVersion = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lbUserMessages = new System.Windows.Forms.Label();
            this.lbUserMessagesServerError = new System.Windows.Forms.Label();
            this.pictureBoxUpdateError = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateError)).BeginInit();
            this.SuspendLayout();
            // 
            // splitterTitle
            // 
            this.splitterTitle.BackColor = System.Drawing.Color.White;
            this.splitterTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitterTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterTitle.Location = new System.Drawing.Point(0, 0);
            this.splitterTitle.Name = "splitterTitle";
            this.splitterTitle.Size = new System.Drawing.Size(377, 39);
            this.splitterTitle.TabIndex = 2;
            this.splitterTitle.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 39);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(377, 91);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // pLoaderImageCheckUpdate
            // 
            this.pLoaderImageCheckUpdate.Image = ((System.Drawing.Image)(resources.GetObject("pLoaderImageCheckUpdate.Image")));
            this.pLoaderImageCheckUpdate.Location = new System.Drawing.Point(129, 68);
            this.pLoaderImageCheckUpdate.Name = "pLoaderImageCheckUpdate";
            this.pLoaderImageCheckUpdate.Size = new System.Drawing.Size(118, 29);
            this.pLoaderImageCheckUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pLoaderImageCheckUpdate.TabIndex = 4;
            this.pLoaderImageCheckUpdate.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.White;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(3, 5);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(278, 28);
            this.lbTitle.TabIndex = 5;
            this.lbTitle.Text = "Check Update wait in progress...";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 130);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(377, 91);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // lbCurrentVersionNumber
            // 
            this.lbCurrentVersionNumber.AutoSize = true;
            this.lbCurrentVersionNumber.Location = new System.Drawing.Point(27, 67);
            this.lbCurrentVersionNumber.Name = "lbCurrentVersionNumber";
            this.lbCurrentVersionNumber.Size = new System.Drawing.Size(82, 13);
            this.lbCurrentVersionNumber.TabIndex = 7;
            this.lbCurrentVersionNumber.Text = "Current Version:";
            this.lbCurrentVersionNumber.Visible = false;
            // 
            // lbCurrentVersion
            // 
            this.lbCurrentVersion.AutoSize = true;
            this.lbCurrentVersion.Location = new System.Drawing.Point(117, 67);
            this.lbCurrentVersion.Name = "lbCurrentVersion";
            this.lbCurrentVersion.Size = new System.Drawing.Size(13, 13);
            this.lbCurrentVersion.TabIndex = 8;
            this.lbCurrentVersion.Text = "0";
            this.lbCurrentVersion.Visible = false;
            // 
            // lbReleaseVersionNumber
            // 
            this.lbReleaseVersionNumber.AutoSize = true;
            this.lbReleaseVersionNumber.Location = new System.Drawing.Point(117, 85);
            this.lbReleaseVersionNumber.Name = "lbReleaseVersionNumber";
            this.lbReleaseVersionNumber.Size = new System.Drawing.Size(13, 13);
            this.lbReleaseVersionNumber.TabIndex = 10;
            this.lbReleaseVersionNumber.Text = "0";
            this.lbReleaseVersionNumber.Visible = false;
            // 
            // lbReleaseVersion
            // 
            this.lbReleaseVersion.AutoSize = true;
            this.lbReleaseVersion.Location = new System.Drawing.Point(27, 85);
            this.lbReleaseVersion.Name = "lbReleaseVersion";
            this.lbReleaseVersion.Size = new System.Drawing.Size(87, 13);
            this.lbReleaseVersion.TabIndex = 9;
            this.lbReleaseVersion.Text = "Release Version:";
            this.lbReleaseVersion.Visible = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(272, 96);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(93, 23);
            this.btnUpdate.TabIndex = 11;
            this.btnUpdate.Text = "Update Now!";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lbUserMessages
            // 
            this.lbUserMessages.AutoSize = true;
            this.lbUserMessages.Location = new System.Drawing.Point(31, 104);
            this.lbUserMessages.Name = "lbUserMessages";
            this.lbUserMessages.Size = new System.Drawing.Size(0, 13);
            this.lbUserMessages.TabIndex = 12;
            this.lbUserMessages.Visible = false;
            // 
            // lbUserMessagesServerError
            // 
            this.lbUserMessagesServerError.AutoSize = true;
            this.lbUserMessagesServerError.Location = new System.Drawing.Point(27, 104);
            this.lbUserMessagesServerError.Name = "lbUserMessagesServerError";
            this.lbUserMessagesServerError.Size = new System.Drawing.Size(0, 13);
            this.lbUserMessagesServerError.TabIndex = 13;
            this.lbUserMessagesServerError.Visible = false;
            // 
            // pictureBoxUpdateError
            // 
            this.pictureBoxUpdateError.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUpdateError.Image")));
            this.pictureBoxUpdateError.Location = new System.Drawing.Point(138, 51);
            this.pictureBoxUpdateError.Name = "pictureBoxUpdateError";
            this.pictureBoxUpdateError.Size = new System.Drawing.Size(100, 50);
            this.pictureBoxUpdateError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxUpdateError.TabIndex = 14;
            this.pictureBoxUpdateError.TabStop = false;
            this.pictureBoxUpdateError.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(273, 96);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 23);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCheckUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 131);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBoxUpdateError);
            this.Controls.Add(this.lbUserMessagesServerError);
            this.Controls.Add(this.lbUserMessages);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lbReleaseVersionNumber);
            this.Controls.Add(this.lbReleaseVersion);
            this.Controls.Add(this.lbCurrentVersion);
            this.Controls.Add(this.lbCurrentVersionNumber);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.pLoaderImageCheckUpdate);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.splitterTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check update";
            this.Load += new System.EventHandler(this.frmCheckUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
