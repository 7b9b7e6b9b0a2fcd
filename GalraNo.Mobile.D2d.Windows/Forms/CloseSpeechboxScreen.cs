/*
 * Shows a borderless modal notice asking the user to close the Speech Box, with the message chosen
 * by whether the network has been lost. The static ShowDialog creates the form, makes it TopMost,
 * runs it modally and disposes it afterwards. Pressing OK resets shared SpeechBox state, asks its
 * screen to open its target window, and then closes this dialog.
 */
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.Windows.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static GalraNo.Mobile.D2d.Windows.Constant.FormCss;

namespace GalraNo.Mobile.D2d.Windows.Forms
{
    public class CloseSpeechboxScreen : Form
    {
        private IContainer components;

        /// <summary>
        /// The text chosen here replaces the designer default. When
        /// Helpers.GetActiveProcess._isNetworkLost is true the user is told to try again; otherwise
        /// the message is about exiting D2D.
        /// </summary>
        public CloseSpeechboxScreen()
        {
            InitializeComponent();
            // Reading Handle creates the window handle before the form is shown, so the foreground
            // request has a window to act on.
            ComApi.SetForegroundWindow(Handle);
            if (Helpers.GetActiveProcess._isNetworkLost)
            {
                lblCloseSpeechboxMessage.Text = "Please close the Speech Box and try again.";
            }
            else
            {
                lblCloseSpeechboxMessage.Text = "Please close the Speech Box and then try to exit D2D.";
            }
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Each call builds a new instance, blocks until it closes and returns its DialogResult;
        /// the using block disposes the form even if ShowDialog throws.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner)
        {
            using (var _CloseSpeechboxScreen = new CloseSpeechboxScreen())
            {
                _CloseSpeechboxScreen.TopMost = true;
                return ((Form)_CloseSpeechboxScreen).ShowDialog(owner);
            }
        }

        private void CloseSpeechboxScreen_Load(object sender, EventArgs e)
        {
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            // The order is: clear the flag, make the screen top-level, open its target window, and
            // only then close this dialog.
            SpeechBox.isRemovedTopProperty = false;
            SpeechBox._SpeechboxScreen.TopLevel = true;
            SpeechBox._SpeechboxScreen.OpenTargetWindow();
            Close();
        }

        private void BodyPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            // DrawBorder takes edges in the order left, top, right, bottom. The top edge gets
            // width 0, so no line is drawn there, while the other three edges use BorderThickness.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
            FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid,
            FormColor.BorderBottomColor, 0, ButtonBorderStyle.Solid,
            FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid,
            FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid);
        }

        private void HeaderPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            // Uses the same edge layout as BodyPanelBorder_Paint, but draws on the header panel's
            // graphics.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
         FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid,
         FormColor.BorderBottomColor, 0, ButtonBorderStyle.Solid,
         FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid,
         FormColor.BorderColor, BorderThickness, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose and only when it was
        /// created; the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloseSpeechboxScreen));
            lblCloseSpeechboxMessage = new Label();
            btnOkay = new Button();
            headerPanel = new Panel();
            BodyPanel = new Panel();
            pictureBox2 = new PictureBox();
            lblTitle = new Label();
            pictureBox1 = new PictureBox();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // lblCloseSpeechboxMessage
            // 
            lblCloseSpeechboxMessage.AutoSize = true;
            lblCloseSpeechboxMessage.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCloseSpeechboxMessage.ForeColor = Color.FromArgb(51, 51, 51);
            lblCloseSpeechboxMessage.Location = new Point(198, 145);
            lblCloseSpeechboxMessage.Margin = new Padding(4, 0, 4, 0);
            lblCloseSpeechboxMessage.Name = "lblCloseSpeechboxMessage";
            lblCloseSpeechboxMessage.Size = new Size(486, 23);
            lblCloseSpeechboxMessage.TabIndex = 0;
            lblCloseSpeechboxMessage.Text = "Please close the Speech Box and then try to exit D2D.";
            lblCloseSpeechboxMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOkay
            // 
            btnOkay.BackColor = Color.FromArgb(2, 69, 152);
            btnOkay.BackgroundImageLayout = ImageLayout.None;
            btnOkay.FlatAppearance.BorderSize = 0;
            btnOkay.FlatStyle = FlatStyle.Flat;
            btnOkay.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnOkay.ForeColor = Color.White;
            btnOkay.Location = new Point(363, 220);
            btnOkay.Margin = new Padding(4, 5, 4, 5);
            btnOkay.Name = "btnOkay";
            btnOkay.Size = new Size(94, 62);
            btnOkay.TabIndex = 13;
            btnOkay.Text = "OK";
            btnOkay.UseVisualStyleBackColor = false;
            btnOkay.Click += btnOkay_Click;
            // 
            // headerPanel
            // 
            headerPanel.BackColor = Color.FromArgb(2, 69, 152);
            headerPanel.Controls.Add(BodyPanel);
            headerPanel.Controls.Add(pictureBox2);
            headerPanel.Controls.Add(lblTitle);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Padding = new Padding(4, 5, 4, 5);
            headerPanel.RightToLeft = RightToLeft.No;
            headerPanel.Size = new Size(852, 89);
            headerPanel.TabIndex = 15;
            headerPanel.Paint += HeaderPanelBorder_Paint;
            // 
            // BodyPanel
            // 
            BodyPanel.BackColor = Color.White;
            BodyPanel.Location = new Point(0, 90);
            BodyPanel.Name = "BodyPanel";
            BodyPanel.Size = new Size(852, 60);
            BodyPanel.TabIndex = 6;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.Image = Resources.D2DLogo;
            pictureBox2.Location = new Point(30, 20);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(52, 62);
            pictureBox2.TabIndex = 5;
            pictureBox2.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Arial", 15F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.FromArgb(248, 248, 248);
            lblTitle.Location = new Point(82, 26);
            lblTitle.Name = "lblTitle";
            lblTitle.RightToLeft = RightToLeft.No;
            lblTitle.Size = new Size(200, 35);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "GalraNo D2D";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.CloseD2DIcon2;
            pictureBox1.Location = new Point(141, 134);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(50, 45);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 16;
            pictureBox1.TabStop = false;
            // 
            // CloseSpeechboxScreen
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(852, 360);
            Controls.Add(pictureBox1);
            Controls.Add(headerPanel);
            Controls.Add(btnOkay);
            Controls.Add(lblCloseSpeechboxMessage);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(4, 5, 4, 5);
            Name = "CloseSpeechboxScreen";
            Text = "CloseSpeechboxScreen";
            Load += CloseSpeechboxScreen_Load;
            Paint += BodyPanelBorder_Paint;
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code

        private System.Windows.Forms.Label lblCloseSpeechboxMessage;

        private System.Windows.Forms.Button btnOkay;
        private Panel headerPanel;
        private Label lblTitle;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Panel BodyPanel;
    }
}
