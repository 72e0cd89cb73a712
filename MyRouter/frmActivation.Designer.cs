namespace MyRouter
{
	partial class frmActivation
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivation));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lnkBuyNow = new System.Windows.Forms.LinkLabel();
			this.transparentLabel1 = new MyRouter.Controls.TransparentLabel();
			this.btnUpdate = new MyRouter.Controls.TransparentLabel();
			this.btnClose = new MyRouter.Controls.TransparentLabel();
			this.pLoaderImageCheckUpdate = new System.Windows.Forms.PictureBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnActivateLater = new System.Windows.Forms.Button();
			this.btnActivateNow = new System.Windows.Forms.Button();
			this.lbUpdateText = new MyRouter.Controls.TransparentLabel();
			this.txtProductCode = new System.Windows.Forms.TextBox();
			this.txtCodePassword = new System.Windows.Forms.TextBox();
			this.lbClear = new System.Windows.Forms.LinkLabel();
			this.lblinkActivateHelp = new System.Windows.Forms.LinkLabel();
			this.lbKeyStatus = new MyRouter.Controls.TransparentLabel();
			this.transparentLabel4 = new MyRouter.Controls.TransparentLabel();
			this.transparentLabel3 = new MyRouter.Controls.TransparentLabel();
			this.transparentLabel2 = new MyRouter.Controls.TransparentLabel();
			this.transparentLabel12 = new MyRouter.Controls.TransparentLabel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(53, 152, 254);
			this.panel1.Controls.Add(this.lnkBuyNow);
			this.panel1.Controls.Add(this.transparentLabel1);
			this.panel1.Controls.Add(this.btnUpdate);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(685, 59);
			this.panel1.TabIndex = 31;
			// 
			// lnkBuyNow
			// 
			this.lnkBuyNow.AutoSize = true;
			this.lnkBuyNow.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkBuyNow.LinkColor = System.Drawing.Color.White;
			this.lnkBuyNow.Location = new System.Drawing.Point(590, 20);
			this.lnkBuyNow.Name = "lnkBuyNow";
			this.lnkBuyNow.Size = new System.Drawing.Size(82, 21);
			this.lnkBuyNow.TabIndex = 48;
			this.lnkBuyNow.TabStop = true;
			this.lnkBuyNow.Text = "Buy Now...";
			this.lnkBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuyNow_LinkClicked);
			// 
			// transparentLabel1
			// 
			this.transparentLabel1.AutoSize = true;
			this.transparentLabel1.Font = new System.Drawing.Font("Segoe UI", 18F);
			this.transparentLabel1.ForeColor = System.Drawing.Color.White;
			this.transparentLabel1.Location = new System.Drawing.Point(3, 9);
			this.transparentLabel1.Name = "transparentLabel1";
			this.transparentLabel1.Size = new System.Drawing.Size(233, 32);
			this.transparentLabel1.TabIndex = 6;
			this.transparentLabel1.Text = "MyRouter Activation";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUpdate.Image = global::MyRouter.Properties.Resources.refresh2;
			this.btnUpdate.Location = new System.Drawing.Point(345, 6);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(48, 53);
			this.btnUpdate.TabIndex = 9;
			this.btnUpdate.Visible = false;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.btnUpdate.MouseLeave += new System.EventHandler(this.BtnUpdateMouseLeave);
			this.btnUpdate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnUpdateMouseMove);
			// 
			// btnClose
			// 
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.Image = global::MyRouter.Properties.Resources.close;
			this.btnClose.Location = new System.Drawing.Point(402, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(48, 53);
			this.btnClose.TabIndex = 9;
			this.btnClose.Visible = false;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			this.btnClose.MouseLeave += new System.EventHandler(this.BtnCloseMouseLeave);
			this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnCloseMouseMove);
			// 
			// pLoaderImageCheckUpdate
			// 
			this.pLoaderImageCheckUpdate.Location = new System.Drawing.Point(18, 14);
			this.pLoaderImageCheckUpdate.Name = "pLoaderImageCheckUpdate";
			this.pLoaderImageCheckUpdate.Size = new System.Drawing.Size(24, 31);
			this.pLoaderImageCheckUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pLoaderImageCheckUpdate.TabIndex = 11;
			this.pLoaderImageCheckUpdate.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(57, 87, 121);
			this.panel3.Controls.Add(this.btnActivateLater);
			this.panel3.Controls.Add(this.btnActivateNow);
			this.panel3.Controls.Add(this.pLoaderImageCheckUpdate);
			this.panel3.Controls.Add(this.lbUpdateText);
			this.panel3.Location = new System.Drawing.Point(0, 275);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(685, 61);
			this.panel3.TabIndex = 32;
			// 
			// btnActivateLater
			// 
			this.btnActivateLater.BackColor = System.Drawing.Color.FromArgb(53, 152, 254);
			this.btnActivateLater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnActivateLater.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnActivateLater.ForeColor = System.Drawing.Color.White;
			this.btnActivateLater.Location = new System.Drawing.Point(548, 16);
			this.btnActivateLater.Name = "btnActivateLater";
			this.btnActivateLater.Size = new System.Drawing.Size(132, 28);
			this.btnActivateLater.TabIndex = 49;
			this.btnActivateLater.Text = "Activate Later";
			this.btnActivateLater.UseVisualStyleBackColor = false;
			this.btnActivateLater.Click += new System.EventHandler(this.btnActivateLater_Click);
			// 
			// btnActivateNow
			// 
			this.btnActivateNow.BackColor = System.Drawing.Color.FromArgb(53, 152, 254);
			this.btnActivateNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnActivateNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnActivateNow.ForeColor = System.Drawing.Color.White;
			this.btnActivateNow.Location = new System.Drawing.Point(404, 16);
			this.btnActivateNow.Name = "btnActivateNow";
			this.btnActivateNow.Size = new System.Drawing.Size(138, 28);
			this.btnActivateNow.TabIndex = 48;
			this.btnActivateNow.Text = "Activate Now!";
			this.btnActivateNow.UseVisualStyleBackColor = false;
			this.btnActivateNow.Click += new System.EventHandler(this.btnActivateNow_Click);
			// 
			// lbUpdateText
			// 
			this.lbUpdateText.AutoSize = true;
			this.lbUpdateText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbUpdateText.ForeColor = System.Drawing.Color.White;
			this.lbUpdateText.Location = new System.Drawing.Point(45, 19);
			this.lbUpdateText.Name = "lbUpdateText";
			this.lbUpdateText.Size = new System.Drawing.Size(248, 21);
			this.lbUpdateText.TabIndex = 10;
			this.lbUpdateText.Text = "Please wait for activation process...";
			this.lbUpdateText.Visible = false;
			// 
			// txtProductCode
			// 
			this.txtProductCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductCode.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtProductCode.Location = new System.Drawing.Point(158, 174);
			this.txtProductCode.MaxLength = 19;
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.Size = new System.Drawing.Size(393, 33);
			this.txtProductCode.TabIndex = 35;
			this.txtProductCode.TextChanged += new System.EventHandler(this.txtProductCode_TextChanged);
			// 
			// txtCodePassword
			// 
			this.txtCodePassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCodePassword.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCodePassword.Location = new System.Drawing.Point(158, 212);
			this.txtCodePassword.MaxLength = 50;
			this.txtCodePassword.Name = "txtCodePassword";
			this.txtCodePassword.Size = new System.Drawing.Size(393, 33);
			this.txtCodePassword.TabIndex = 36;
			this.txtCodePassword.UseSystemPasswordChar = true;
			// 
			// lbClear
			// 
			this.lbClear.AutoSize = true;
			this.lbClear.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbClear.Location = new System.Drawing.Point(557, 197);
			this.lbClear.Name = "lbClear";
			this.lbClear.Size = new System.Drawing.Size(46, 21);
			this.lbClear.TabIndex = 42;
			this.lbClear.TabStop = true;
			this.lbClear.Text = "Clear";
			this.lbClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbClear_LinkClicked);
			// 
			// lblinkActivateHelp
			// 
			this.lblinkActivateHelp.AutoSize = true;
			this.lblinkActivateHelp.Location = new System.Drawing.Point(233, 75);
			this.lblinkActivateHelp.Name = "lblinkActivateHelp";
			this.lblinkActivateHelp.Size = new System.Drawing.Size(19, 13);
			this.lblinkActivateHelp.TabIndex = 44;
			this.lblinkActivateHelp.TabStop = true;
			this.lblinkActivateHelp.Text = "(?)";
			this.lblinkActivateHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblinkActivateHelp_LinkClicked);
			// 
			// lbKeyStatus
			// 
			this.lbKeyStatus.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.lbKeyStatus.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.lbKeyStatus.Location = new System.Drawing.Point(155, 242);
			this.lbKeyStatus.Name = "lbKeyStatus";
			this.lbKeyStatus.Size = new System.Drawing.Size(396, 30);
			this.lbKeyStatus.TabIndex = 45;
			this.lbKeyStatus.Text = "** Invalid license key";
			this.lbKeyStatus.Visible = false;
			// 
			// transparentLabel4
			// 
			this.transparentLabel4.AutoSize = true;
			this.transparentLabel4.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.transparentLabel4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.transparentLabel4.Location = new System.Drawing.Point(45, 110);
			this.transparentLabel4.Name = "transparentLabel4";
			this.transparentLabel4.Size = new System.Drawing.Size(504, 38);
			this.transparentLabel4.TabIndex = 43;
			this.transparentLabel4.Text = "Enter your product code and password to automatically activate MyRouter 2.0\r\n it takes only a few seconds. If you wish to run the free version close this window.";
			// 
			// transparentLabel3
			// 
			this.transparentLabel3.AutoSize = true;
			this.transparentLabel3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.transparentLabel3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.transparentLabel3.Location = new System.Drawing.Point(16, 69);
			this.transparentLabel3.Name = "transparentLabel3";
			this.transparentLabel3.Size = new System.Drawing.Size(217, 21);
			this.transparentLabel3.TabIndex = 37;
			this.transparentLabel3.Text = "Activate MyRouter Conditions";
			// 
			// transparentLabel2
			// 
			this.transparentLabel2.AutoSize = true;
			this.transparentLabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.transparentLabel2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.transparentLabel2.Location = new System.Drawing.Point(30, 216);
			this.transparentLabel2.Name = "transparentLabel2";
			this.transparentLabel2.Size = new System.Drawing.Size(120, 21);
			this.transparentLabel2.TabIndex = 34;
			this.transparentLabel2.Text = "Code Password:";
			// 
			// transparentLabel12
			// 
			this.transparentLabel12.AutoSize = true;
			this.transparentLabel12.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.transparentLabel12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.transparentLabel12.Location = new System.Drawing.Point(30, 176);
			this.transparentLabel12.Name = "transparentLabel12";
			this.transparentLabel12.Size = new System.Drawing.Size(107, 21);
			this.transparentLabel12.TabIndex = 33;
			this.transparentLabel12.Text = "Product Code:";
			// 
			// frmActivation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(684, 336);
			this.ControlBox = false;
			this.Controls.Add(this.lbKeyStatus);
			this.Controls.Add(this.lblinkActivateHelp);
			this.Controls.Add(this.transparentLabel4);
			this.Controls.Add(this.lbClear);
			this.Controls.Add(this.transparentLabel3);
			this.Controls.Add(this.txtCodePassword);
			this.Controls.Add(this.txtProductCode);
			this.Controls.Add(this.transparentLabel2);
			this.Controls.Add(this.transparentLabel12);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmActivation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmActivation_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel panel1;
		private MyRouter.Controls.TransparentLabel transparentLabel1;
		private MyRouter.Controls.TransparentLabel btnClose;
		private MyRouter.Controls.TransparentLabel lbUpdateText;
		private System.Windows.Forms.PictureBox pLoaderImageCheckUpdate;
		private System.Windows.Forms.Panel panel3;
		private MyRouter.Controls.TransparentLabel btnUpdate;
		private MyRouter.Controls.TransparentLabel transparentLabel12;
		private MyRouter.Controls.TransparentLabel transparentLabel2;
		private System.Windows.Forms.TextBox txtProductCode;
		private System.Windows.Forms.TextBox txtCodePassword;
		private MyRouter.Controls.TransparentLabel transparentLabel3;
		private System.Windows.Forms.LinkLabel lbClear;
		private MyRouter.Controls.TransparentLabel transparentLabel4;
		private System.Windows.Forms.LinkLabel lblinkActivateHelp;
		private MyRouter.Controls.TransparentLabel lbKeyStatus;
		private System.Windows.Forms.LinkLabel lnkBuyNow;
		private System.Windows.Forms.Button btnActivateLater;
		private System.Windows.Forms.Button btnActivateNow;
	}
}
