namespace GalraNo.Mobile.D2d.Windows.Forms
{
    partial class LaunchScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaunchScreen));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.BodyPanel = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnPair = new System.Windows.Forms.Button();
            this.lblConnection = new System.Windows.Forms.Label();
            this.lblPhoneName = new System.Windows.Forms.Label();
            this.lblOTPWaitMsg = new System.Windows.Forms.Label();
            this.lblConnectedUser = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblOtp4 = new System.Windows.Forms.Label();
            this.lblOtp3 = new System.Windows.Forms.Label();
            this.lblOtp2 = new System.Windows.Forms.Label();
            this.lblOtp1 = new System.Windows.Forms.Label();
            this.lblTimeRemaining = new System.Windows.Forms.Label();
            this.lblOtpUpdateText = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblSpeechbox = new System.Windows.Forms.LinkLabel();
            this.applicationVersion = new System.Windows.Forms.Label();
            this.lblSystemDisplayName = new System.Windows.Forms.Label();
            this.btnTryAgain = new System.Windows.Forms.Button();
            this.errorHandleMessage = new System.Windows.Forms.Label();
            this.errorHandleIcon = new System.Windows.Forms.PictureBox();
            this.speechboxImage = new System.Windows.Forms.PictureBox();
            this.pbSuccessImage = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbMinimizeImage = new System.Windows.Forms.PictureBox();
            this.pbCloseImage = new System.Windows.Forms.PictureBox();
            this.pbTimerImage = new System.Windows.Forms.PictureBox();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorHandleIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speechboxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSuccessImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimizeImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCloseImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTimerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.headerPanel.Controls.Add(this.BodyPanel);
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.pbMinimizeImage);
            this.headerPanel.Controls.Add(this.pbCloseImage);
            this.headerPanel.Controls.Add(this.lblTitle);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(2);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Padding = new System.Windows.Forms.Padding(3);
            this.headerPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.headerPanel.Size = new System.Drawing.Size(568, 84);
            this.headerPanel.TabIndex = 0;
            this.headerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderPanelBorder_Paint);
            this.headerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HeaderPanel_MouseDown);
            this.headerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeaderPanel_MouseMove);
            // 
            // BodyPanel
            // 
            this.BodyPanel.BackColor = System.Drawing.Color.White;
            this.BodyPanel.Location = new System.Drawing.Point(0, 64);
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Size = new System.Drawing.Size(564, 31);
            this.BodyPanel.TabIndex = 25;
            this.BodyPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BodyPanelBorder_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTitle.Location = new System.Drawing.Point(66, 17);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTitle.Size = new System.Drawing.Size(133, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "GalraNo D2D";
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseMove);
            // 
            // btnPair
            // 
            this.btnPair.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.btnPair.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPair.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPair.FlatAppearance.BorderSize = 0;
            this.btnPair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPair.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPair.ForeColor = System.Drawing.Color.White;
            this.btnPair.Location = new System.Drawing.Point(199, 138);
            this.btnPair.Name = "btnPair";
            this.btnPair.Padding = new System.Windows.Forms.Padding(35, 0, 0, 0);
            this.btnPair.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPair.Size = new System.Drawing.Size(150, 52);
            this.btnPair.TabIndex = 1;
            this.btnPair.Text = "Pair New Device";
            this.btnPair.UseVisualStyleBackColor = false;
            this.btnPair.Click += new System.EventHandler(this.btnPair_Click);
            // 
            // lblConnection
            // 
            this.lblConnection.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblConnection.Location = new System.Drawing.Point(198, 98);
            this.lblConnection.MaximumSize = new System.Drawing.Size(260, 20);
            this.lblConnection.Name = "lblConnection";
            this.lblConnection.Size = new System.Drawing.Size(0, 20);
            this.lblConnection.TabIndex = 2;
            // 
            // lblPhoneName
            // 
            this.lblPhoneName.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhoneName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(5)))), ((int)(((byte)(151)))));
            this.lblPhoneName.Location = new System.Drawing.Point(318, 98);
            this.lblPhoneName.Name = "lblPhoneName";
            this.lblPhoneName.Size = new System.Drawing.Size(0, 20);
            this.lblPhoneName.TabIndex = 3;
            // 
            // lblOTPWaitMsg
            // 
            this.lblOTPWaitMsg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOTPWaitMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOTPWaitMsg.Location = new System.Drawing.Point(0, 0);
            this.lblOTPWaitMsg.Name = "lblOTPWaitMsg";
            this.lblOTPWaitMsg.Size = new System.Drawing.Size(100, 23);
            this.lblOTPWaitMsg.TabIndex = 0;
            this.lblOTPWaitMsg.Text = "Please wait, generating OTP";
            this.lblOTPWaitMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConnectedUser
            // 
            this.lblConnectedUser.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectedUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblConnectedUser.Location = new System.Drawing.Point(187, 100);
            this.lblConnectedUser.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblConnectedUser.Name = "lblConnectedUser";
            this.lblConnectedUser.Size = new System.Drawing.Size(282, 20);
            this.lblConnectedUser.TabIndex = 7;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.White;
            this.lblTime.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTime.Location = new System.Drawing.Point(224, 196);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(250, 26);
            this.lblTime.TabIndex = 16;
            this.lblTime.Text = "120 Seconds remaining";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOtp4
            // 
            this.lblOtp4.Font = new System.Drawing.Font("Arial", 41.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOtp4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOtp4.Location = new System.Drawing.Point(357, 130);
            this.lblOtp4.Name = "lblOtp4";
            this.lblOtp4.Size = new System.Drawing.Size(59, 63);
            this.lblOtp4.TabIndex = 15;
            this.lblOtp4.Text = "0";
            // 
            // lblOtp3
            // 
            this.lblOtp3.Font = new System.Drawing.Font("Arial", 41.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOtp3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOtp3.Location = new System.Drawing.Point(292, 130);
            this.lblOtp3.Name = "lblOtp3";
            this.lblOtp3.Size = new System.Drawing.Size(59, 63);
            this.lblOtp3.TabIndex = 14;
            this.lblOtp3.Text = "4";
            // 
            // lblOtp2
            // 
            this.lblOtp2.Font = new System.Drawing.Font("Arial", 41.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOtp2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOtp2.Location = new System.Drawing.Point(225, 130);
            this.lblOtp2.Name = "lblOtp2";
            this.lblOtp2.Size = new System.Drawing.Size(59, 63);
            this.lblOtp2.TabIndex = 13;
            this.lblOtp2.Text = "0";
            // 
            // lblOtp1
            // 
            this.lblOtp1.Font = new System.Drawing.Font("Arial", 41.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOtp1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOtp1.Location = new System.Drawing.Point(160, 130);
            this.lblOtp1.Name = "lblOtp1";
            this.lblOtp1.Size = new System.Drawing.Size(59, 63);
            this.lblOtp1.TabIndex = 12;
            this.lblOtp1.Text = "4";
            // 
            // lblTimeRemaining
            // 
            this.lblTimeRemaining.AutoSize = true;
            this.lblTimeRemaining.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeRemaining.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTimeRemaining.Location = new System.Drawing.Point(245, 196);
            this.lblTimeRemaining.Name = "lblTimeRemaining";
            this.lblTimeRemaining.Size = new System.Drawing.Size(0, 26);
            this.lblTimeRemaining.TabIndex = 11;
            // 
            // lblOtpUpdateText
            // 
            this.lblOtpUpdateText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOtpUpdateText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOtpUpdateText.Location = new System.Drawing.Point(109, 106);
            this.lblOtpUpdateText.Name = "lblOtpUpdateText";
            this.lblOtpUpdateText.Size = new System.Drawing.Size(350, 20);
            this.lblOtpUpdateText.TabIndex = 10;
            this.lblOtpUpdateText.Text = "Enter this 4-digit OTP to complete device pairing";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblUserName
            // 
            this.lblUserName.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(415, 101);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(90, 20);
            this.lblUserName.TabIndex = 18;
            // 
            // lblSpeechbox
            // 
            this.lblSpeechbox.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(128)))), ((int)(((byte)(144)))));
            this.lblSpeechbox.AutoSize = true;
            this.lblSpeechbox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeechbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.lblSpeechbox.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblSpeechbox.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.lblSpeechbox.Location = new System.Drawing.Point(232, 202);
            this.lblSpeechbox.Name = "lblSpeechbox";
            this.lblSpeechbox.Size = new System.Drawing.Size(169, 23);
            this.lblSpeechbox.TabIndex = 22;
            this.lblSpeechbox.TabStop = true;
            this.lblSpeechbox.Text = "Open Speech Box";
            this.lblSpeechbox.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSpeechbox_LinkClicked);
            // 
            // applicationVersion
            // 
            this.applicationVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applicationVersion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applicationVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.applicationVersion.Location = new System.Drawing.Point(325, 227);
            this.applicationVersion.Name = "applicationVersion";
            this.applicationVersion.Size = new System.Drawing.Size(238, 13);
            this.applicationVersion.TabIndex = 23;
            this.applicationVersion.Text = "Version: 1.1.1.12, Copyright © 2022(qa-hotfix)";
            this.applicationVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSystemDisplayName
            // 
            this.lblSystemDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSystemDisplayName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemDisplayName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSystemDisplayName.Location = new System.Drawing.Point(5, 227);
            this.lblSystemDisplayName.Name = "lblSystemDisplayName";
            this.lblSystemDisplayName.Size = new System.Drawing.Size(300, 13);
            this.lblSystemDisplayName.TabIndex = 24;
            this.lblSystemDisplayName.Text = "Paired Device : DESKTOP-EXAMPLE01";
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.btnTryAgain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTryAgain.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTryAgain.FlatAppearance.BorderSize = 0;
            this.btnTryAgain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTryAgain.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTryAgain.ForeColor = System.Drawing.Color.White;
            this.btnTryAgain.Location = new System.Drawing.Point(251, 151);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.btnTryAgain.Size = new System.Drawing.Size(107, 43);
            this.btnTryAgain.TabIndex = 39;
            this.btnTryAgain.Text = "Try again";
            this.btnTryAgain.UseVisualStyleBackColor = false;
            this.btnTryAgain.Click += new System.EventHandler(this.btntryagain_Click);
            // 
            // errorHandleMessage
            // 
            this.errorHandleMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorHandleMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.errorHandleMessage.Location = new System.Drawing.Point(196, 100);
            this.errorHandleMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.errorHandleMessage.Name = "errorHandleMessage";
            this.errorHandleMessage.Size = new System.Drawing.Size(334, 20);
            this.errorHandleMessage.TabIndex = 41;
            this.errorHandleMessage.Text = "Unable to connect to the internet";
            // 
            // errorHandleIcon
            // 
            this.errorHandleIcon.BackColor = System.Drawing.Color.White;
            this.errorHandleIcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.errorHandleIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.errorHandleIcon.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.InternetDisableLatestIcon;
            this.errorHandleIcon.InitialImage = null;
            this.errorHandleIcon.Location = new System.Drawing.Point(160, 94);
            this.errorHandleIcon.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.errorHandleIcon.Name = "errorHandleIcon";
            this.errorHandleIcon.Size = new System.Drawing.Size(36, 31);
            this.errorHandleIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.errorHandleIcon.TabIndex = 40;
            this.errorHandleIcon.TabStop = false;
            // 
            // speechboxImage
            // 
            this.speechboxImage.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.OpenSpeechBoxIcon;
            this.speechboxImage.Location = new System.Drawing.Point(201, 194);
            this.speechboxImage.Name = "speechboxImage";
            this.speechboxImage.Size = new System.Drawing.Size(30, 30);
            this.speechboxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.speechboxImage.TabIndex = 19;
            this.speechboxImage.TabStop = false;
            this.speechboxImage.Tag = "";
            // 
            // pbSuccessImage
            // 
            this.pbSuccessImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pbSuccessImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pbSuccessImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pbSuccessImage.InitialImage = null;
            this.pbSuccessImage.Location = new System.Drawing.Point(154, 95);
            this.pbSuccessImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbSuccessImage.Name = "pbSuccessImage";
            this.pbSuccessImage.Size = new System.Drawing.Size(36, 31);
            this.pbSuccessImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbSuccessImage.TabIndex = 8;
            this.pbSuccessImage.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.pictureBox2.BackgroundImage = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.LaunchScreenIcon;
            this.pictureBox2.Location = new System.Drawing.Point(213, 149);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 25);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.D2DLogo;
            this.pictureBox1.Location = new System.Drawing.Point(20, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 52);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // pbMinimizeImage
            // 
            this.pbMinimizeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMinimizeImage.BackColor = System.Drawing.Color.Transparent;
            this.pbMinimizeImage.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.Frame_34;
            this.pbMinimizeImage.Location = new System.Drawing.Point(488, 22);
            this.pbMinimizeImage.Name = "pbMinimizeImage";
            this.pbMinimizeImage.Size = new System.Drawing.Size(26, 22);
            this.pbMinimizeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMinimizeImage.TabIndex = 3;
            this.pbMinimizeImage.TabStop = false;
            this.pbMinimizeImage.Click += new System.EventHandler(this.pbMinimizeImage_Click);
            // 
            // pbCloseImage
            // 
            this.pbCloseImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCloseImage.BackColor = System.Drawing.Color.Transparent;
            this.pbCloseImage.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.CloseIcon;
            this.pbCloseImage.Location = new System.Drawing.Point(523, 22);
            this.pbCloseImage.Name = "pbCloseImage";
            this.pbCloseImage.Size = new System.Drawing.Size(20, 24);
            this.pbCloseImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCloseImage.TabIndex = 1;
            this.pbCloseImage.TabStop = false;
            this.pbCloseImage.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // pbTimerImage
            // 
            this.pbTimerImage.Location = new System.Drawing.Point(194, 196);
            this.pbTimerImage.Name = "pbTimerImage";
            this.pbTimerImage.Size = new System.Drawing.Size(17, 17);
            this.pbTimerImage.TabIndex = 17;
            this.pbTimerImage.TabStop = false;
            // 
            // LaunchScreen
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(568, 245);
            this.Controls.Add(this.errorHandleMessage);
            this.Controls.Add(this.errorHandleIcon);
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.lblSystemDisplayName);
            this.Controls.Add(this.applicationVersion);
            this.Controls.Add(this.lblSpeechbox);
            this.Controls.Add(this.speechboxImage);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.pbSuccessImage);
            this.Controls.Add(this.lblConnectedUser);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblPhoneName);
            this.Controls.Add(this.lblConnection);
            this.Controls.Add(this.btnPair);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblOtp4);
            this.Controls.Add(this.lblOtp3);
            this.Controls.Add(this.lblOtp2);
            this.Controls.Add(this.lblOtp1);
            this.Controls.Add(this.pbTimerImage);
            this.Controls.Add(this.lblTimeRemaining);
            this.Controls.Add(this.lblOtpUpdateText);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.MenuText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "LaunchScreen";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GalraNo D2D";
            this.Load += new System.EventHandler(this.LaunchScreen_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BodyPanelBorder_Paint);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorHandleIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speechboxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSuccessImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimizeImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCloseImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTimerImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnPair;
        private System.Windows.Forms.Label lblConnection;
        private System.Windows.Forms.Label lblPhoneName;
        private System.Windows.Forms.PictureBox pbCloseImage;
        private System.Windows.Forms.Label lblOTPWaitMsg;
        private System.Windows.Forms.PictureBox pbMinimizeImage;
        private System.Windows.Forms.Label lblConnectedUser;
        private System.Windows.Forms.PictureBox pbSuccessImage;
        private System.Windows.Forms.PictureBox pbTimerImage;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblOtp4;
        private System.Windows.Forms.Label lblOtp3;
        private System.Windows.Forms.Label lblOtp2;
        private System.Windows.Forms.Label lblOtp1;
        private System.Windows.Forms.Label lblTimeRemaining;
        private System.Windows.Forms.Label lblOtpUpdateText;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.PictureBox speechboxImage;
        private System.Windows.Forms.LinkLabel lblSpeechbox;
        private System.Windows.Forms.Label applicationVersion;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblSystemDisplayName;
        private System.Windows.Forms.Panel BodyPanel;
        private System.Windows.Forms.Button btnTryAgain;
        private System.Windows.Forms.PictureBox errorHandleIcon;
        private System.Windows.Forms.Label errorHandleMessage;
    }
}
