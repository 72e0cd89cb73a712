namespace MyRouter
{
    partial class popup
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbError = new System.Windows.Forms.Label();
            this.lbMaxPeers = new global::MyRouter.Controls.TransparentLabel();
            this.lbPassword = new global::MyRouter.Controls.TransparentLabel();
            this.lbWiFiName = new global::MyRouter.Controls.TransparentLabel();
            this.transparentLabel3 = new global::MyRouter.Controls.TransparentLabel();
            this.transparentLabel2 = new global::MyRouter.Controls.TransparentLabel();
            this.transparentLabel1 = new global::MyRouter.Controls.TransparentLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lnkButton = new System.Windows.Forms.LinkLabel();
            this.transparentLabel4 = new global::MyRouter.Controls.TransparentLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnUpdate = new System.Windows.Forms.PictureBox();
            this.pLoaderImageCheckUpdate = new System.Windows.Forms.PictureBox();
            this.imgNoUpdate = new System.Windows.Forms.PictureBox();
            this.lbUpdateText = new global::MyRouter.Controls.TransparentLabel();
            this.btnClose = new global::MyRouter.Controls.TransparentLabel();
            this.img_Update = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpdateError = new System.Windows.Forms.PictureBox();
            this.timeOut = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgNoUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_Update)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateError)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbError);
            this.panel1.Controls.Add(this.lbMaxPeers);
            this.panel1.Controls.Add(this.lbPassword);
            this.panel1.Controls.Add(this.lbWiFiName);
            this.panel1.Controls.Add(this.transparentLabel3);
            this.panel1.Controls.Add(this.transparentLabel2);
            this.panel1.Controls.Add(this.transparentLabel1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(393, 172);
            this.panel1.TabIndex = 0;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbError.Location = new System.Drawing.Point(111, 59);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(0, 17);
            this.lbError.TabIndex = 11;
            // 
            // lbMaxPeers
            // 
            this.lbMaxPeers.AutoSize = true;
            this.lbMaxPeers.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMaxPeers.Location = new System.Drawing.Point(188, 106);
            this.lbMaxPeers.Name = "lbMaxPeers";
            this.lbMaxPeers.Size = new System.Drawing.Size(62, 17);
            this.lbMaxPeers.TabIndex = 10;
            this.lbMaxPeers.Text = "connect...";
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPassword.Location = new System.Drawing.Point(188, 82);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(62, 17);
            this.lbPassword.TabIndex = 9;
            this.lbPassword.Text = "connect...";
            // 
            // lbWiFiName
            // 
            this.lbWiFiName.AutoSize = true;
            this.lbWiFiName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWiFiName.Location = new System.Drawing.Point(188, 58);
            this.lbWiFiName.Name = "lbWiFiName";
            this.lbWiFiName.Size = new System.Drawing.Size(62, 17);
            this.lbWiFiName.TabIndex = 8;
            this.lbWiFiName.Text = "connect...";
            // 
            // transparentLabel3
            // 
            this.transparentLabel3.AutoSize = true;
            this.transparentLabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel3.Location = new System.Drawing.Point(108, 106);
            this.transparentLabel3.Name = "transparentLabel3";
            this.transparentLabel3.Size = new System.Drawing.Size(72, 17);
            this.transparentLabel3.TabIndex = 7;
            this.transparentLabel3.Text = "Max Peers:";
            // 
            // transparentLabel2
            // 
            this.transparentLabel2.AutoSize = true;
            this.transparentLabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel2.Location = new System.Drawing.Point(108, 82);
            this.transparentLabel2.Name = "transparentLabel2";
            this.transparentLabel2.Size = new System.Drawing.Size(67, 17);
            this.transparentLabel2.TabIndex = 6;
            this.transparentLabel2.Text = "Password:";
            // 
            // transparentLabel1
            // 
            this.transparentLabel1.AutoSize = true;
            this.transparentLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transparentLabel1.Location = new System.Drawing.Point(108, 58);
            this.transparentLabel1.Name = "transparentLabel1";
            this.transparentLabel1.Size = new System.Drawing.Size(74, 17);
            this.transparentLabel1.TabIndex = 5;
            this.transparentLabel1.Text = "WiFi Name:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MyRouter.Properties.Resources.Original_;
            this.pictureBox1.Location = new System.Drawing.Point(3, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(152)))), ((int)(((byte)(254)))));
            this.panel2.Controls.Add(this.lnkButton);
            this.panel2.Controls.Add(this.transparentLabel4);
            this.panel2.Location = new System.Drawing.Point(-3, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(404, 47);
            this.panel2.TabIndex = 3;
            // 
            // lnkButton
            // 
            this.lnkButton.AutoSize = true;
            this.lnkButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkButton.LinkColor = System.Drawing.Color.White;
            this.lnkButton.Location = new System.Drawing.Point(292, 16);
            this.lnkButton.Name = "lnkButton";
            this.lnkButton.Size = new System.Drawing.Size(93, 15);
            this.lnkButton.TabIndex = 7;
            this.lnkButton.TabStop = true;
            this.lnkButton.Text = "Change Settings";
            this.lnkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkButton_LinkClicked);
            // 
            // transparentLabel4
            // 
            this.transparentLabel4.AutoSize = true;
            this.transparentLabel4.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.transparentLabel4.ForeColor = System.Drawing.Color.White;
            this.transparentLabel4.Location = new System.Drawing.Point(6, 10);
            this.transparentLabel4.Name = "transparentLabel4";
            this.transparentLabel4.Size = new System.Drawing.Size(187, 25);
            this.transparentLabel4.TabIndex = 6;
            this.transparentLabel4.Text = "MyRouter Notification";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(87)))), ((int)(((byte)(121)))));
            this.panel3.Controls.Add(this.btnUpdate);
            this.panel3.Controls.Add(this.pLoaderImageCheckUpdate);
            this.panel3.Controls.Add(this.imgNoUpdate);
            this.panel3.Controls.Add(this.lbUpdateText);
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.img_Update);
            this.panel3.Controls.Add(this.pictureBoxUpdateError);
            this.panel3.Location = new System.Drawing.Point(-3, 138);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(404, 33);
            this.panel3.TabIndex = 2;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdate.Image = global::MyRouter.Properties.Resources.update1;
            this.btnUpdate.Location = new System.Drawing.Point(324, 2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(28, 28);
            this.btnUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnUpdate.TabIndex = 11;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pLoaderImageCheckUpdate
            // 
            this.pLoaderImageCheckUpdate.Image = global::MyRouter.Properties.Resources.loading;
            this.pLoaderImageCheckUpdate.Location = new System.Drawing.Point(7, 0);
            this.pLoaderImageCheckUpdate.Name = "pLoaderImageCheckUpdate";
            this.pLoaderImageCheckUpdate.Size = new System.Drawing.Size(24, 31);
            this.pLoaderImageCheckUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pLoaderImageCheckUpdate.TabIndex = 43;
            this.pLoaderImageCheckUpdate.TabStop = false;
            // 
            // imgNoUpdate
            // 
            this.imgNoUpdate.Image = global::MyRouter.Properties.Resources.NoUpdate;
            this.imgNoUpdate.Location = new System.Drawing.Point(3, 0);
            this.imgNoUpdate.Name = "imgNoUpdate";
            this.imgNoUpdate.Size = new System.Drawing.Size(32, 31);
            this.imgNoUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgNoUpdate.TabIndex = 45;
            this.imgNoUpdate.TabStop = false;
            this.imgNoUpdate.Visible = false;
            // 
            // lbUpdateText
            // 
            this.lbUpdateText.AutoSize = true;
            this.lbUpdateText.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbUpdateText.ForeColor = System.Drawing.Color.White;
            this.lbUpdateText.Location = new System.Drawing.Point(34, 10);
            this.lbUpdateText.Name = "lbUpdateText";
            this.lbUpdateText.Size = new System.Drawing.Size(129, 15);
            this.lbUpdateText.TabIndex = 42;
            this.lbUpdateText.Text = "Checking for updates...";
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::MyRouter.Properties.Resources.close;
            this.btnClose.Location = new System.Drawing.Point(357, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 10;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // img_Update
            // 
            this.img_Update.Image = global::MyRouter.Properties.Resources.update;
            this.img_Update.Location = new System.Drawing.Point(6, 4);
            this.img_Update.Name = "img_Update";
            this.img_Update.Size = new System.Drawing.Size(25, 25);
            this.img_Update.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.img_Update.TabIndex = 46;
            this.img_Update.TabStop = false;
            this.img_Update.Visible = false;
            // 
            // pictureBoxUpdateError
            // 
            this.pictureBoxUpdateError.Image = global::MyRouter.Properties.Resources.img_Error;
            this.pictureBoxUpdateError.Location = new System.Drawing.Point(6, 1);
            this.pictureBoxUpdateError.Name = "pictureBoxUpdateError";
            this.pictureBoxUpdateError.Size = new System.Drawing.Size(28, 31);
            this.pictureBoxUpdateError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxUpdateError.TabIndex = 44;
            this.pictureBoxUpdateError.TabStop = false;
            this.pictureBoxUpdateError.Visible = false;
            // 
            // timeOut
            // 
            this.timeOut.Interval = 1000;
            // 
            // popup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(393, 172);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "popup";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLoaderImageCheckUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgNoUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_Update)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateError)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private global::MyRouter.Controls.TransparentLabel transparentLabel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private global::MyRouter.Controls.TransparentLabel lbMaxPeers;
        private global::MyRouter.Controls.TransparentLabel lbPassword;
        private global::MyRouter.Controls.TransparentLabel lbWiFiName;
        private global::MyRouter.Controls.TransparentLabel transparentLabel3;
        private global::MyRouter.Controls.TransparentLabel transparentLabel2;
        private global::MyRouter.Controls.TransparentLabel transparentLabel1;
        private global::MyRouter.Controls.TransparentLabel btnClose;
        private global::MyRouter.Controls.TransparentLabel lbUpdateText;
        private System.Windows.Forms.PictureBox pLoaderImageCheckUpdate;
        private System.Windows.Forms.PictureBox pictureBoxUpdateError;
        private System.Windows.Forms.PictureBox imgNoUpdate;
        private System.Windows.Forms.PictureBox img_Update;
        private System.Windows.Forms.PictureBox btnUpdate;
        private System.Windows.Forms.LinkLabel lnkButton;
        private System.Windows.Forms.Timer timeOut;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.Timer timer;
    }
}
