using System.Windows.Forms;
using MyRouter.Controls;
namespace MyRouter
{
    public partial class frmFacebookInvite
    {
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacebookInvite));
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.panel3 = new System.Windows.Forms.Panel();
			this.cboxSelectAllUser = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.loadedFriendsNote = new Label();
			this.loadedFriends = new Label();
			this.imgGetFreindsList = new System.Windows.Forms.PictureBox();
			this.pictureBoxConnectionError = new System.Windows.Forms.PictureBox();
			this.pBoxSendUserInvitation = new System.Windows.Forms.PictureBox();
			this.imgSendFacebookUserInvitation = new MyRouter.Controls.TransparentLabel();
			this.imgSendLoader = new MyRouter.Controls.TransparentLabel();
			this.lbErrorMessage = new MyRouter.Controls.TransparentLabel();
			this.btnClose = new MyRouter.Controls.TransparentLabel();
			this.btnSendInvitation = new MyRouter.Controls.TransparentLabel();
			this.transparentLabel2 = new MyRouter.Controls.TransparentLabel();
			this.lstViewFacebookFreinds = new MyRouter.Controls.ListView_FlickerControl();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgGetFreindsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pBoxSendUserInvitation)).BeginInit();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(-2, 60);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(689, 256);
			this.webBrowser1.TabIndex = 3;
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.WebBrowser1Navigated);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(152)))), ((int)(((byte)(254)))));
			this.panel3.Controls.Add(this.cboxSelectAllUser);
			this.panel3.Controls.Add(this.transparentLabel2);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(685, 59);
			this.panel3.TabIndex = 5;
			// 
			// cboxSelectAllUser
			// 
			this.cboxSelectAllUser.AutoSize = true;
			this.cboxSelectAllUser.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboxSelectAllUser.ForeColor = System.Drawing.Color.White;
			this.cboxSelectAllUser.Location = new System.Drawing.Point(531, 17);
			this.cboxSelectAllUser.Name = "cboxSelectAllUser";
			this.cboxSelectAllUser.Size = new System.Drawing.Size(147, 25);
			this.cboxSelectAllUser.TabIndex = 7;
			this.cboxSelectAllUser.Text = "Select All Friends";
			this.cboxSelectAllUser.UseVisualStyleBackColor = true;
			this.cboxSelectAllUser.Visible = false;
			this.cboxSelectAllUser.CheckedChanged += new System.EventHandler(this.cboxSelectAllUser_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(87)))), ((int)(((byte)(121)))));
			this.panel1.Controls.Add(this.pBoxSendUserInvitation);
			this.panel1.Controls.Add(this.loadedFriendsNote);
			this.panel1.Controls.Add(this.loadedFriends);
			this.panel1.Controls.Add(this.imgGetFreindsList);
			this.panel1.Controls.Add(this.pictureBoxConnectionError);
			this.panel1.Controls.Add(this.lbErrorMessage);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnSendInvitation);
			this.panel1.Location = new System.Drawing.Point(0, 317);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(685, 61);
			this.panel1.TabIndex = 31;
			// 
			// loadedFriendsNote
			// 
			this.loadedFriendsNote.AutoSize = true;
			this.loadedFriendsNote.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.loadedFriendsNote.ForeColor = System.Drawing.Color.White;
			this.loadedFriendsNote.Location = new System.Drawing.Point(45, 29);
			this.loadedFriendsNote.Name = "loadedFriendsNote";
			this.loadedFriendsNote.Size = new System.Drawing.Size(498, 21);
			this.loadedFriendsNote.TabIndex = 44;
			this.loadedFriendsNote.Text = "Note: Not all friends may appear in the list due to their privacy settings";
			this.loadedFriendsNote.Visible = false;
			// 
			// loadedFriends
			// 
			this.loadedFriends.AutoSize = true;
			this.loadedFriends.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.loadedFriends.ForeColor = System.Drawing.Color.White;
			this.loadedFriends.Location = new System.Drawing.Point(45, 8);
			this.loadedFriends.Name = "loadedFriends";
			this.loadedFriends.Size = new System.Drawing.Size(119, 21);
			this.loadedFriends.TabIndex = 43;
			this.loadedFriends.Text = "Friends Loaded:";
			this.loadedFriends.Visible = false;
			// 
			// imgGetFreindsList
			// 
			this.imgGetFreindsList.Image = global::MyRouter.Properties.Resources.loading;
			this.imgGetFreindsList.Location = new System.Drawing.Point(11, 17);
			this.imgGetFreindsList.Name = "imgGetFreindsList";
			this.imgGetFreindsList.Size = new System.Drawing.Size(32, 31);
			this.imgGetFreindsList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imgGetFreindsList.TabIndex = 41;
			this.imgGetFreindsList.TabStop = false;
			this.imgGetFreindsList.Visible = false;
			// 
			// pictureBoxConnectionError
			// 
			this.pictureBoxConnectionError.Image = global::MyRouter.Properties.Resources.img_Error;
			this.pictureBoxConnectionError.Location = new System.Drawing.Point(10, 16);
			this.pictureBoxConnectionError.Name = "pictureBoxConnectionError";
			this.pictureBoxConnectionError.Size = new System.Drawing.Size(32, 31);
			this.pictureBoxConnectionError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxConnectionError.TabIndex = 40;
			this.pictureBoxConnectionError.TabStop = false;
			this.pictureBoxConnectionError.Visible = false;
			// 
			// pBoxSendUserInvitation
			// 
			this.pBoxSendUserInvitation.BackColor = System.Drawing.Color.Transparent;
			this.pBoxSendUserInvitation.Image = global::MyRouter.Properties.Resources.loading;
			this.pBoxSendUserInvitation.Location = new System.Drawing.Point(315, 1);
			this.pBoxSendUserInvitation.Name = "pBoxSendUserInvitation";
			this.pBoxSendUserInvitation.Size = new System.Drawing.Size(32, 31);
			this.pBoxSendUserInvitation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pBoxSendUserInvitation.TabIndex = 45;
			this.pBoxSendUserInvitation.TabStop = false;
			this.pBoxSendUserInvitation.Visible = false;
			// 
			// imgSendFacebookUserInvitation
			// 
			this.imgSendFacebookUserInvitation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.imgSendFacebookUserInvitation.Image = ((System.Drawing.Image)(resources.GetObject("imgSendFacebookUserInvitation.Image")));
			this.imgSendFacebookUserInvitation.Location = new System.Drawing.Point(296, 147);
			this.imgSendFacebookUserInvitation.Name = "imgSendFacebookUserInvitation";
			this.imgSendFacebookUserInvitation.Size = new System.Drawing.Size(77, 53);
			this.imgSendFacebookUserInvitation.TabIndex = 32;
			this.imgSendFacebookUserInvitation.Visible = false;
			// 
			// imgSendLoader
			// 
			this.imgSendLoader.Cursor = System.Windows.Forms.Cursors.Hand;
			this.imgSendLoader.Image = ((System.Drawing.Image)(resources.GetObject("imgSendLoader.Image")));
			this.imgSendLoader.Location = new System.Drawing.Point(119, 62);
			this.imgSendLoader.Name = "imgSendLoader";
			this.imgSendLoader.Size = new System.Drawing.Size(439, 128);
			this.imgSendLoader.TabIndex = 10;
			this.imgSendLoader.Visible = false;
			// 
			// lbErrorMessage
			// 
			this.lbErrorMessage.AutoSize = true;
			this.lbErrorMessage.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lbErrorMessage.ForeColor = System.Drawing.Color.White;
			this.lbErrorMessage.Location = new System.Drawing.Point(45, 22);
			this.lbErrorMessage.Name = "lbErrorMessage";
			this.lbErrorMessage.Size = new System.Drawing.Size(391, 21);
			this.lbErrorMessage.TabIndex = 11;
			this.lbErrorMessage.Text = "Note: You must have an internet connection to proceed";
			this.lbErrorMessage.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.Image = global::MyRouter.Properties.Resources.close;
			this.btnClose.Location = new System.Drawing.Point(630, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(48, 53);
			this.btnClose.TabIndex = 9;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			this.btnClose.MouseLeave += new System.EventHandler(this.BtnCloseMouseLeave);
			this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnCloseMouseMove);
			// 
			// btnSendInvitation
			// 
			this.btnSendInvitation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSendInvitation.Image = global::MyRouter.Properties.Resources.SendFeedback;
			this.btnSendInvitation.Location = new System.Drawing.Point(575, 5);
			this.btnSendInvitation.Name = "btnSendInvitation";
			this.btnSendInvitation.Size = new System.Drawing.Size(48, 53);
			this.btnSendInvitation.TabIndex = 8;
			this.btnSendInvitation.Visible = false;
			this.btnSendInvitation.Click += new System.EventHandler(this.BtnSendInvitationClick);
			this.btnSendInvitation.MouseLeave += new System.EventHandler(this.BtnSendInvitationMouseLeave);
			this.btnSendInvitation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnSendInvitationMouseMove);
			// 
			// transparentLabel2
			// 
			this.transparentLabel2.AutoSize = true;
			this.transparentLabel2.Font = new System.Drawing.Font("Segoe UI", 18F);
			this.transparentLabel2.ForeColor = System.Drawing.Color.White;
			this.transparentLabel2.Location = new System.Drawing.Point(5, 10);
			this.transparentLabel2.Name = "transparentLabel2";
			this.transparentLabel2.Size = new System.Drawing.Size(224, 32);
			this.transparentLabel2.TabIndex = 6;
			this.transparentLabel2.Text = "Facebook Invitation";
			// 
			// lstViewFacebookFreinds
			// 
			this.lstViewFacebookFreinds.CheckBoxes = true;
			this.lstViewFacebookFreinds.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lstViewFacebookFreinds.FullRowSelect = true;
			this.lstViewFacebookFreinds.Location = new System.Drawing.Point(0, 58);
			this.lstViewFacebookFreinds.Name = "lstViewFacebookFreinds";
			this.lstViewFacebookFreinds.Size = new System.Drawing.Size(687, 261);
			this.lstViewFacebookFreinds.TabIndex = 4;
			this.lstViewFacebookFreinds.UseCompatibleStateImageBehavior = false;
			this.lstViewFacebookFreinds.Visible = false;
			this.lstViewFacebookFreinds.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstViewFacebookFreinds_ItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "User Full Name";
			this.columnHeader1.Width = 500;
			// 
			// frmFacebookInvite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(685, 378);
			this.ControlBox = false;
			this.Controls.Add(this.imgSendFacebookUserInvitation);
			this.Controls.Add(this.imgSendLoader);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.lstViewFacebookFreinds);
			this.Controls.Add(this.webBrowser1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmFacebookInvite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FrmCustomMessageBoxLoad);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgGetFreindsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pBoxSendUserInvitation)).EndInit();
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel panel3;
        private ListView_FlickerControl lstViewFacebookFreinds;
        private System.Windows.Forms.Panel panel1;
        private TransparentLabel transparentLabel2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private TransparentLabel btnClose;
        private TransparentLabel btnSendInvitation;
        private TransparentLabel imgSendLoader;
        private TransparentLabel lbErrorMessage;
		private PictureBox pictureBoxConnectionError;
        private TransparentLabel imgSendFacebookUserInvitation;
        private PictureBox imgGetFreindsList;
        private Label loadedFriends;
        private Label loadedFriendsNote;
        private CheckBox cboxSelectAllUser;
        private PictureBox pBoxSendUserInvitation;

    }
}
