using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows.Forms
{
    /// <summary>
    /// Asks Yes or No before the app exits. CloseSpeechboxConfirmationScreen asks the same way
    /// with its own message.
    /// </summary>
    public class CloseConfirmationScreen : Form
    {
        public CloseConfirmationScreen() : this(MessageContent.ClosedApplication)
        {
        }

        /// <summary>
        /// Protected so a subclass supplies its own text. lblMessage exists only after
        /// InitializeComponent, so the text is set after it.
        /// </summary>
        protected CloseConfirmationScreen(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public static DialogResult ShowDialog(IWin32Window owner)
        {
            return Ask(new CloseConfirmationScreen(), owner);
        }

        /// <summary>
        /// Shows the dialog on top of its owner, as CloseSpeechboxScreen does, and disposes it once answered.
        /// </summary>
        protected static DialogResult Ask(CloseConfirmationScreen dialog, IWin32Window owner)
        {
            using (dialog)
            {
                dialog.TopMost = true;
                // The cast reaches Form's instance ShowDialog rather than the static ShowDialog
                // declared in this class.
                return ((Form)dialog).ShowDialog(owner);
            }
        }

        /// <summary>
        /// Yes and No carry their DialogResult, so either one closes the dialog. Enter answers Yes
        /// and Esc answers No.
        /// </summary>
        private void InitializeComponent()
        {
            headerPanel = new Panel();
            pictureBox2 = new PictureBox();
            lblTitle = new Label();
            pictureBox1 = new PictureBox();
            lblMessage = new Label();
            btnYes = new Button();
            btnNo = new Button();
            headerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // headerPanel
            // 
            headerPanel.BackColor = FormCss.FormColor.HeaderPrimary;
            headerPanel.Controls.Add(pictureBox2);
            headerPanel.Controls.Add(lblTitle);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new Size(568, 60);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.D2DLogo;
            pictureBox2.Location = new Point(20, 10);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(40, 40);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Arial", 15F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.FromArgb(248, 248, 248);
            lblTitle.Location = new Point(66, 17);
            lblTitle.Name = "lblTitle";
            lblTitle.Text = "GalraNo D2D";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.CloseD2DIcon2;
            pictureBox1.Location = new Point(30, 90);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(40, 36);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblMessage
            // 
            lblMessage.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMessage.ForeColor = Color.FromArgb(51, 51, 51);
            lblMessage.Location = new Point(80, 90);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(460, 36);
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnYes
            // 
            btnYes.BackColor = FormCss.FormColor.ButtonPrimary;
            btnYes.DialogResult = DialogResult.Yes;
            btnYes.FlatStyle = FlatStyle.Flat;
            btnYes.ForeColor = Color.White;
            btnYes.Location = new Point(180, 150);
            btnYes.Name = "btnYes";
            btnYes.Size = new Size(94, 40);
            btnYes.Text = "Yes";
            btnYes.UseVisualStyleBackColor = false;
            // 
            // btnNo
            // 
            btnNo.DialogResult = DialogResult.No;
            btnNo.FlatStyle = FlatStyle.Flat;
            btnNo.Location = new Point(294, 150);
            btnNo.Name = "btnNo";
            btnNo.Size = new Size(94, 40);
            btnNo.Text = "No";
            // 
            // CloseConfirmationScreen
            // 
            AcceptButton = btnYes;
            CancelButton = btnNo;
            BackColor = Color.White;
            ClientSize = new Size(568, 210);
            Controls.Add(headerPanel);
            Controls.Add(pictureBox1);
            Controls.Add(lblMessage);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            FormBorderStyle = FormBorderStyle.None;
            Name = "CloseConfirmationScreen";
            ShowInTaskbar = false;
            Text = "CloseConfirmationScreen";
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ResumeLayout(false);
        }

        private Panel headerPanel;
        private PictureBox pictureBox2;
        private Label lblTitle;
        private PictureBox pictureBox1;
        private Label lblMessage;
        private Button btnYes;
        private Button btnNo;
    }
}
