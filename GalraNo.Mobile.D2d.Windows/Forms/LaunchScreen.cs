/*
 * Drives the main window: a borderless status panel that starts device pairing, shows a four-digit
 * OTP with a countdown, and then reflects the socket connection state (connected, paused,
 * dictating, disconnected, offline). The constructor stores itself in the static _LaunchScreen,
 * and all the static state methods (ImageMaster, ReConnecting, ReConnected and the show/hide
 * helpers) act on that instance by toggling, moving and restyling the designer's controls. The
 * pairing flow runs btnPair_Click, then GenerateOTP, then ShowOTPScreenComponent, which starts the
 * one-second timer. timer_Tick counts down and polls the secret-key service, and a found key opens
 * the secure socket through SecureDesktopConnectionKey. Close requests from the header button and
 * from the Closing event both check the shared GetActiveProcess flags before asking for
 * confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Service.Otp;
using GalraNo.Mobile.D2d.Windows.Constant;
using static GalraNo.Mobile.D2d.Windows.Constant.FormCss;
using GalraNo.Mobile.D2d.Windows.Helpers;
using GalraNo.Mobile.D2d.Windows.Properties;
using GalraNo.Mobile.D2d.Windows.Socket;
using System.Reflection;
using GalraNo.Mobile.D2d.Service.SecretKey;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using Application = System.Windows.Forms.Application;
using System.Threading.Tasks;
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using Control = System.Windows.Forms.Control;

namespace GalraNo.Mobile.D2d.Windows.Forms
{
    public partial class LaunchScreen : Form
    {
        /// <summary>
        /// Injected services, held for the life of the form. GenerateOTP,
        /// SecureDesktopConnectionKey, IsSocketConnect and the Try again handler reach the socket
        /// client through this field, while ReConnecting resolves its own client from
        /// DependencyInjector.
        /// </summary>
        private readonly IOtpService iotpService;
        private readonly ISecretKeyService isecretKeyService;
        private readonly IWebSocketClient iwebSocketClient;
        private readonly ISeriLogger logger;

        /// <summary>
        /// Passed to every SpeechBox this form creates; the form never calls it directly.
        /// </summary>
        private ISpeechBoxCommandHandler _speechBoxCommandHandler;
        /// <summary>
        /// The single instance that every static member of this class works on; it is set in the
        /// constructor, so those members need a LaunchScreen to have been constructed first.
        /// </summary>
        public static LaunchScreen _LaunchScreen;
        /// <summary>
        /// Pointer position inside the header panel at mouse-down, the reference point for
        /// DragWindowsForm.
        /// </summary>
        private Point _mouseLocation;
        /// <summary>
        /// Counts timer ticks that counted a second down; it gates key polling in timer_Tick and is
        /// never reset.
        /// </summary>
        private int StartPolling = 0;
        /// <summary>
        /// Seconds left in the OTP countdown. btnPair_Click, ShowOTPScreenComponent and
        /// ShowDisconnectedComponent reset it to the full value, and timer_Tick sets it to 15 when
        /// it reaches zero without having counted.
        /// </summary>
        private int TotalSeconds = MessageContent.TimerTotalTimeInSec;
        /// <summary>
        /// Set on each counting tick. When the countdown hits zero it decides between returning to
        /// the launch view (true) and starting a 15-second extension (false).
        /// </summary>
        private bool ShowLaunchscreenFlag;
        /// <summary>
        /// Set while a key request is under way, so that a slow answer is not asked for again.
        /// </summary>
        private bool isKeyRequestPending;
        /// <summary>
        /// Form bounds taken at load, used only to size BodyPanel.
        /// </summary>
        private Rectangle originalFormSize;
        /// <summary>
        /// Logs start-up, stores the services, builds the controls and places the window. Any
        /// exception is logged through the logger parameter and swallowed, so a half-built form can
        /// still be returned.
        /// </summary>
        public LaunchScreen(IOtpService iotpService, ISecretKeyService isecretKeyService, IWebSocketClient iwebSocketClient, ISeriLogger logger, ISpeechBoxCommandHandler speechBoxCommandHandler)
        {
            try
            {
                _speechBoxCommandHandler = speechBoxCommandHandler;
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Application is started and LaunchScreen Loading Begins");
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Is User Admin:" + AutoUpdate.IsAdministrator());
                this.iotpService = iotpService;
                this.isecretKeyService = isecretKeyService;
                this.iwebSocketClient = iwebSocketClient;
                this.logger = logger;
                // Must run before any control is touched, because the designer creates every
                // control here.
                InitializeComponent();
                lblSystemDisplayName.Text = ServiceUrls.DesktopDisplayName;
                // Published here so static callers such as ImageMaster and OpenSpeechBox can reach
                // the form.
                _LaunchScreen = this;
                StartPosition = FormStartPosition.Manual;
                // Routes every close, including Alt+F4 and the taskbar, through the confirmation
                // logic in FormClosingEventCancel_Closing.
                Closing += FormClosingEventCancel_Closing;
                // Pins the window to the bottom-right of the primary working area, 37 px in from
                // the right edge. For example, a 1920×1040 working area and a 568×245 form give X
                // = 1920 − (568 + 37) = 1315 and Y = 1040 − 245 = 795.
                Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - (Width + 37), Screen.PrimaryScreen.WorkingArea.Height - Height);

                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "LaunchScreen Loaded");
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);

            }


        }
        /// <summary>
        /// Speech open using clicking on Speech open button.
        /// </summary>
        private void lblSpeechbox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click builds a new SpeechBox. The handler ignores sender and e, so
            // OpenSpeechBox calls it with nulls.
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Open SpeechBox button clicked");
            var speech = new SpeechBox(logger, _speechBoxCommandHandler);
            speech.Show();
            // Marks the speech box as open. From now on CloseButton_Click, the Closing handler and
            // Try again show the speech-box close dialog instead of exiting.
            GetActiveProcess._isSetTargetWindowEnabled = true;
            speech.SetTargetWindow();
            // Disables the link and icon so this path cannot open a second box. showSpeechboxBtn
            // enables them again.
            _LaunchScreen.speechboxImage.Enabled = false;
            _LaunchScreen.lblSpeechbox.Enabled = false;
        }

        /// <summary>
        /// code to move form to a place where user wants to put form using title as a support
        /// </summary>
        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            // Shares the header drag logic, so dragging the title moves the window too.
            DragWindowsForm(sender, e);

        }
        /// <summary>
        /// image drag mouse cursor
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            DragWindowsForm(sender, e);
        }

        /// <summary>
        /// Moves the form by the pointer's offset from _mouseLocation while the left button is
        /// held. Because e.Location is relative to the control and the control moves with the form,
        /// the offset stays small. Example: pressed at (100,20) and moved to (110,25) shifts the
        /// form by (+10,+5).
        /// </summary>
        private void DragWindowsForm(object sender, MouseEventArgs e)
        {
            // Moves with no button or with the right button held are ignored.
            if (e.Button == MouseButtons.Left)
            {
                var yDiff = e.Location.X - _mouseLocation.X;
                var xDiff = e.Location.Y - _mouseLocation.Y;
                var x = Location.X + yDiff;
                var y = Location.Y + xDiff;
                Location = new Point(x, y);
            }
        }

        /// <summary>
        /// Click on cross image and Close application and check for close confirmation dialog screen
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // While a speech box is open, the dialog result is not checked and the app does not
            // exit here.
            if (GetActiveProcess._isSetTargetWindowEnabled)
            {
                // Clears the speech box's topmost property, presumably so the modal dialog that
                // follows is not hidden behind it.
                SpeechBox.RemoveTopMostWindowProperty();
                CloseSpeechboxScreen.ShowDialog(this);
            }
            else if (CloseConfirmationScreen.ShowDialog(this) == DialogResult.Yes)
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "App close button clicked > App is about to close");
                // Confirmed once: the Closing handler lets the exit through without asking again.
                GetActiveProcess._isCloseApplication = true;
                Application.Exit();
            }

        }
        /// <summary>
        /// Close application and check for close confirmation dialog screen
        /// </summary>
        private void FormClosingEventCancel_Closing(object sender, CancelEventArgs e)
        {
            // Blocks every close while a speech box is open and resets
            // SpeechBox.isRemovedTopProperty.
            if (GetActiveProcess._isSetTargetWindowEnabled)
            {
                SpeechBox.isRemovedTopProperty = false;
                e.Cancel = true;
            }
            else if (GetActiveProcess._isCloseApplication)
            {
                Application.Exit();
            }
            else if (CloseConfirmationScreen.ShowDialog(this) == DialogResult.Yes)
            {
                Application.Exit();
            }
            else
            {
                // Declining the dialog keeps the window open.
                e.Cancel = true;
            }
        }


        /// <summary>
        /// code to move form to a place where user wants to put form using panel as a support
        /// </summary>
        private void HeaderPanel_MouseMove(object sender, MouseEventArgs e)
        {
            DragWindowsForm(sender, e);
        }
        /// <summary>
        /// Getting mouse location while clicking on a form
        /// </summary>
        private void HeaderPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the drag started. Only the header panel sets this, so a drag begun on
            // the title or logo uses the last header press.
            _mouseLocation = e.Location;
        }

        /// <summary>
        /// Btnpair_press click . go to Otp page
        /// </summary>
        private void btnPair_Click(object sender, EventArgs e)
        {
            // Pairing sequence: lock the UI, request an OTP, then switch views only if the socket
            // is not marked disconnected and an OTP came back.
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Pair new device button clicked");
            // Runs before the request so the wait message appears and the button is disabled while
            // the call is made.
            PairDeviceUILoad();
            OtpResultDto transaction = GenerateOTP();
            if (!GetActiveProcess._isDisconnected)
            {
                // An empty OTP while connected leaves the wait message shown and the pair button
                // disabled.
                if (!string.IsNullOrEmpty(transaction.otp))
                {
                    HideLaunchScreenComponent();
                    ShowOTPScreenComponent(transaction);
                    // Resets the countdown after ShowOTPScreenComponent has already set the same
                    // value, so the first label reads the full count before the first tick.
                    _LaunchScreen.TotalSeconds = MessageContent.TimerTotalTimeInSec;
                    _LaunchScreen.lblTime.Text = Convert.ToString(_LaunchScreen.TotalSeconds) + " seconds remaining";
                }
            }
            else
            {
                // When disconnected, only the wait message is hidden. The pair button stays
                // disabled from PairDeviceUILoad.
                _LaunchScreen.lblOTPWaitMsg.Hide();
            }

            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "OTP screen displayed");
        }

        /// <summary>
        /// Hide OTP components on load and show either the launch screen or the error handle screen
        /// </summary>
        private void LaunchScreen_Load(object sender, EventArgs e)
        {
            // The digit and countdown controls are placed by the designer but must stay hidden
            // until an OTP exists.
            lblOtpUpdateText.Hide();
            lblOtp1.Hide();
            lblOtp2.Hide();
            lblOtp3.Hide();
            lblOtp4.Hide();
            lblTime.Hide();
            applicationVersion.AutoSize = true;
            // Replaces the designer's placeholder version text with the build's version number.
            applicationVersion.Text = CommanEntity.Helper.BuildVersion.VersionNumber;
            if (InternetCS.IsConnectedToInternet())
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                // Cleared at every load so key polling in timer_Tick can run again.
                GetActiveProcess._isSecureKeyFound = false;
                _LaunchScreen.lblSpeechbox.Hide();
                _LaunchScreen.speechboxImage.Hide();
                HideErrorHandleComponent();
                // A secure connection from an earlier pairing goes straight to a reconnect
                // attempt.
                if (ApplicationConfig.IsSecureConnectionEstablished)
                {
                    ReConnecting();
                }
                originalFormSize = new Rectangle(Location.X, Location.Y, Size.Width, Size.Height);
                // Makes the white body strip 4 px wider than the form, e.g. 568 + 4 = 572.
                BodyPanel.Width = originalFormSize.Width+4;


            }
            else
            {
                originalFormSize = new Rectangle(Location.X, Location.Y, Size.Width, Size.Height);
                BodyPanel.Width = originalFormSize.Width+4;
                // With no internet the form opens on the error view with the Try again button.
                _LaunchScreen.ShowErrorHandleScreen();
            }

        }
        /// <summary>
        /// Pair Device UI Load
        /// </summary>
        private static void PairDeviceUILoad()
        {
            // Static, so it works on _LaunchScreen. It shows the wait message at (195,206) and
            // disables pairing until the OTP request returns.
            _LaunchScreen.pbTimerImage.Hide();
            // Clears the launch flag once the user starts pairing.
            GetActiveProcess._isApplicationLaunch = false;
            _LaunchScreen.btnPair.Enabled = false;
            _LaunchScreen.lblOTPWaitMsg.AutoSize = true;
            _LaunchScreen.lblOTPWaitMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            _LaunchScreen.lblOTPWaitMsg.Location = new System.Drawing.Point(195, 206);
            _LaunchScreen.lblOTPWaitMsg.Name = "lblOTPWaitMsg";
            _LaunchScreen.lblOTPWaitMsg.Size = new System.Drawing.Size(191, 20);
            _LaunchScreen.lblOTPWaitMsg.TabIndex = 5;
            _LaunchScreen.lblOTPWaitMsg.Text = "Please wait, generating OTP";
            _LaunchScreen.lblOTPWaitMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _LaunchScreen.lblOTPWaitMsg.Show();
            // InitializeComponent creates lblOTPWaitMsg but never adds it to the form's Controls,
            // so this Add is what puts it on screen.
            _LaunchScreen.Controls.Add(_LaunchScreen.lblOTPWaitMsg);
        }
        /// <summary>
        /// Wide user-name slot at x = 375, used by the reconnecting and disconnected views.
        /// </summary>
        private static void _lblUsernameSize_Disconnect()
        {
            _LaunchScreen.lblUserName.Size = new System.Drawing.Size(187, 20);
            _LaunchScreen.lblUserName.Location = new System.Drawing.Point(375, 101);
        }
        private void HideErrorHandleComponent()
        {
            _LaunchScreen.btnTryAgain.Hide();
            _LaunchScreen.errorHandleIcon.Hide();
            _LaunchScreen.errorHandleMessage.Hide();
        }
        /// <summary>
        /// Same width as the disconnected layout but 39 px further left at x = 336. Used by the
        /// connected view, which also shows the label.
        /// </summary>
        private static void _lblUsernameSize_connect()
        {
            _LaunchScreen.lblUserName.Size = new System.Drawing.Size(187, 20);
            _LaunchScreen.lblUserName.Location = new System.Drawing.Point(336, 101);
            _LaunchScreen.lblUserName.Show();
        }
        /// <summary>
        /// Shows the success icon in the status picture box next to the connected text.
        /// </summary>
        private static void SuccessImageOnConnected()
        {
            _LaunchScreen.pbSuccessImage.Image = Resources.SuccessImage;
            _LaunchScreen.pbSuccessImage.BackColor = FormColor.LaunchScreenColor;
            _LaunchScreen.pbSuccessImage.Margin = new Padding(4, 5, 4, 5);
            _LaunchScreen.pbSuccessImage.SizeMode = PictureBoxSizeMode.Zoom;
            _LaunchScreen.pbSuccessImage.TabStop = false;
        }
        /// <summary>
        /// Only the image changes. Margin and size mode stay as the last connected or streaming
        /// state left them.
        /// </summary>
        private static void FailedImageOnConnected()
        {
            _LaunchScreen.pbSuccessImage.Image = Resources.FailedImage;
        }
        /// <summary>
        /// Sets the dictation view: the animated stream image and the current short name as the
        /// target.
        /// </summary>
        private static void StreamingPlayImage()
        {
            _LaunchScreen.lblConnectedUser.Text = string.Empty;
            _LaunchScreen.lblUserName.Text = string.Empty;
            _LaunchScreen.lblConnectedUser.Text = "Dictation ongoing on ";
            _LaunchScreen.lblUserName.Text = GetActiveProcess.ShortName();
            _LaunchScreen.pbSuccessImage.Image = Resources.D2DStreamGIFAnimation;
            _LaunchScreen.pbSuccessImage.Margin = new Padding(4, 5, 4, 5);
            _LaunchScreen.pbSuccessImage.SizeMode = PictureBoxSizeMode.Zoom;
            _LaunchScreen.pbSuccessImage.TabStop = false;
        }
        /// <summary>
        /// Sets the paused-dictation view with the pause icon; otherwise the same layout as
        /// StreamingPlayImage.
        /// </summary>
        private static void StreamingPauseImage()
        {
            _LaunchScreen.lblConnectedUser.Text = string.Empty;
            _LaunchScreen.lblUserName.Text = string.Empty;
            _LaunchScreen.lblConnectedUser.Text = "Dictation Paused on ";
            _LaunchScreen.lblUserName.Text = GetActiveProcess.ShortName();
            _LaunchScreen.pbSuccessImage.Margin = new Padding(4, 5, 4, 5);
            _LaunchScreen.pbSuccessImage.SizeMode = PictureBoxSizeMode.Zoom;
            _LaunchScreen.pbSuccessImage.Image = Resources.pause1X;
        }
        /// <summary>
        /// Update the launch screen state for the received stream message type
        /// </summary>
        public static void ImageMaster(StreamType messageType)
        {
            // connected and pause both show the connected view and lock the pair button.
            // dictation only swaps in the dictation animation and text. disconnected unlocks
            // pairing and shows the disconnected view. Other types change nothing.
            switch (messageType)
            {
                case StreamType.connected:
                    ReConnected();
                    DisablePairNewDeviceButton();
                    break;
                case StreamType.disconnected:
                    EnablePairNewDeviceButton();
                    ShowDisconnectedComponent();
                    break;
                case StreamType.dictation:
                    StreamingPlayImage();
                    break;
                case StreamType.pause:
                    ReConnected();
                    DisablePairNewDeviceButton();
                    break;

            }

        }
        /// <summary>
        /// Minimize launch screen and show app in taskbar
        /// </summary>
        private void pbMinimizeImage_Click(object sender, EventArgs e)
        {
            // Acts as a toggle. Normal minimizes, and Minimized goes back to Normal. A Maximized
            // window does neither.
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Minimized;
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "LaunchScreen minimize ");
                return;
            }

            if (WindowState == FormWindowState.Minimized)
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Launch Screen Maximize");
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Showing OTP screen and hiding launch screen component
        /// </summary>
        private void ShowOTPScreenComponent(OtpResultDto transaction)
        {
            pbTimerImage.Image = Resources.timmericon;
            pbTimerImage.Location = new Point(205, 196);
            pbTimerImage.Name = "pbTimerImage";
            pbTimerImage.Size = new Size(17, 17);
            pbTimerImage.TabIndex = 17;
            pbTimerImage.Show();
            pbTimerImage.Hide();
            pbTimerImage.TabStop = false;
            _LaunchScreen.lblOtpUpdateText.Text = "Enter this 4-digit OTP to complete device pairing";
            _LaunchScreen.lblOtp4.Show();
            _LaunchScreen.lblOtp3.Show();
            _LaunchScreen.lblOtp2.Show();
            _LaunchScreen.lblOtp1.Show();
            _LaunchScreen.lblTimeRemaining.Show();
            _LaunchScreen.lblOtpUpdateText.Show();
            _LaunchScreen.pbTimerImage.Show();
            _LaunchScreen.lblTime.Show();
            _LaunchScreen.TotalSeconds = MessageContent.TimerTotalTimeInSec;
            // Cleared so the timer will return to the launch view when the countdown expires.
            GetActiveProcess._isReconnected = false;
            timer.Interval = 1000;
            timer.Enabled = true;
            // Digits are written only for an OTP of at least four characters while online, and
            // only the first four are shown. For "7315", lblOtp1..lblOtp4 show 7, 3, 1, 5.
            // Otherwise the labels keep their previous text.
            if (!string.IsNullOrEmpty(transaction.otp) && (transaction.otp.Length > 3) && InternetCS.IsConnectedToInternet())
            {
                lblOtp1.Text = Convert.ToString(transaction.otp[0]);
                lblOtp2.Text = Convert.ToString(transaction.otp[1]);
                lblOtp3.Text = Convert.ToString(transaction.otp[2]);
                lblOtp4.Text = Convert.ToString(transaction.otp[3]);
            }

            _LaunchScreen.logger.WriteInformationLog("LaunchScreen", "ShowOTPSceenComponent", "OTP Screen Enabled");
        }

        /// <summary>
        /// Clears the launch view, including the status and speech-box controls, so only the OTP
        /// view remains.
        /// </summary>
        private void HideLaunchScreenComponent()
        {
            _LaunchScreen.btnPair.Hide();
            _LaunchScreen.pictureBox2.Hide();
            _LaunchScreen.lblOTPWaitMsg.Hide();
            _LaunchScreen.lblConnectedUser.Hide();
            _LaunchScreen.lblUserName.Hide();
            _LaunchScreen.pbSuccessImage.Hide();
            _LaunchScreen.speechboxImage.Hide();
            _LaunchScreen.lblSpeechbox.Hide();
        }
        /// <summary>
        /// Showing Launch screen component and hiding OTP screen component
        /// </summary>
        public void showLaunchScreenComponent()
        {
            HideOtpScreenComponent();
            _lblUsernameSize_Disconnect();
            if (ApplicationConfig.IsSecureConnectionEstablished)
            {
                if (ReConnecting())
                {
                    // On a successful reconnect, lblUserName goes back to its narrow designer size
                    // and position.
                    _LaunchScreen.lblUserName.Size = new System.Drawing.Size(90, 20);
                    _LaunchScreen.lblUserName.Location = new System.Drawing.Point(415, 101);
                    _LaunchScreen.lblUserName.Show();
                }
            }
            _LaunchScreen.pictureBox2.Show();
            _LaunchScreen.pictureBox2.BackgroundImage = Resources.LaunchScreenIcon;
            _LaunchScreen.pictureBox2.Location = new System.Drawing.Point(213, 149);
            _LaunchScreen.btnPair.Show();
            // Pairing is enabled again here whatever the reconnect result.
            _LaunchScreen.btnPair.Enabled = true;
            _LaunchScreen.lblConnectedUser.Show();
        }
        /// <summary>
        /// Shows the launch controls in their connected form and hides every OTP control.
        /// </summary>
        private static void ShowReconnectedComponent()
        {
            _LaunchScreen.btnPair.Show();
            _LaunchScreen.pictureBox2.Show();
            _LaunchScreen.lblConnectedUser.Show();
            _LaunchScreen.lblUserName.Show();
            _LaunchScreen.pbSuccessImage.Show();
            _LaunchScreen.btnPair.Enabled = true;
            HideOtpScreenComponent();
        }
        /// <summary>
        /// OTP screen Component hide
        /// </summary>
        private static void HideOtpScreenComponent()
        {
            _LaunchScreen.lblOTPWaitMsg.Hide();
            _LaunchScreen.lblTime.Hide();
            _LaunchScreen.lblOtp4.Hide();
            _LaunchScreen.lblOtp3.Hide();
            _LaunchScreen.lblOtp2.Hide();
            _LaunchScreen.lblOtp1.Hide();
            _LaunchScreen.lblTimeRemaining.Hide();
            _LaunchScreen.lblOtpUpdateText.Hide();
            _LaunchScreen.pbTimerImage.Hide();
        }
        /// <summary>
        /// THis tiemr function used to start tiemr after otp received
        /// </summary>
        private async void timer_Tick(object sender, EventArgs e)
        {
            if (TotalSeconds > 0)
            {
                ShowLaunchscreenFlag = true;
                TotalSeconds--;
                StartPolling++;
                lblTimeRemaining.Hide();
                lblTime.Text = TotalSeconds.ToString() + " seconds remaining";
            }
            else
            {
                timer.Stop();
                if (ShowLaunchscreenFlag)
                {
                    ShowLaunchscreenFlag = false;
                    // When _isReconnected is true the current screen is left as it is.
                    // ShowOTPScreenComponent clears it at the start of every countdown.
                    if (!GetActiveProcess._isReconnected)
                    {
                        showLaunchScreenComponent();
                    }
                }
                else
                {
                    // Here the flag is false, meaning zero was reached with no counting tick since
                    // the last expiry. The countdown is extended by 15 seconds rather than ending.
                    TotalSeconds = 15;
                    timer.Start();
                }
            }
            // Key polling starts on the third counting tick (StartPolling above 2) and then repeats
            // once a second while seconds remain, no request is under way and neither flag shows a
            // secure connection. StartPolling is only ever incremented, so later countdowns in the
            // same window poll from their first tick.
            if (StartPolling > MessageContent.StartPollingApiSec && TotalSeconds > 0 && !isKeyRequestPending && !GetActiveProcess._isSecureKeyFound && !ApplicationConfig.IsSecureConnectionEstablished)
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "SecureDesktopConnectionKey()");
                isKeyRequestPending = true;
                // The tick handler is async void, so a failure from the key request is not
                // observed by any caller.
                await SecureDesktopConnectionKey();
                isKeyRequestPending = false;
            }
        }
        /// <summary>
        /// THis function used to get otp from backend
        /// </summary>
        public OtpResultDto GenerateOTP()
        {
            // Tears down any existing secure socket before asking for a new OTP. Failures in that
            // teardown are logged and do not stop the request.
            try
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "OTP Generated");
                if (ApplicationConfig.IsSecureConnectionEstablished)
                {
                    iwebSocketClient.SocketConnectionClosed();
                    iwebSocketClient.InitializeConnection(socketConnection: false);
                    // Marks the closed socket as a user action.
                    GetActiveProcess._isConnectionClosedByUser = true;
                }
                // Clears the stored user for the new pairing.
                GetActiveProcess.NgmUser = string.Empty;

            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);

            }


            // Outside the try, so an exception from the OTP service reaches btnPair_Click.
            return iotpService.GenerateOTP();
        }

        /// <summary>
        /// A key counts only if the service reports a secure connection and
        /// ApplicationConfig.SecretKey is non-empty. Then it records the key, opens the socket with
        /// socketConnection true and runs ReConnecting. Returns whether the key was accepted;
        /// timer_Tick ignores the result.
        /// </summary>
        private async Task<bool> SecureDesktopConnectionKey()
        {
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Call CallSecretkeyAPI()");
            SecureConnectionKey secretKey = await CallSecretkeyAPI();
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "get data from  CallSecretkeyAPI() :" + secretKey);
            if (secretKey.isSecureConnection && !string.IsNullOrEmpty(ApplicationConfig.SecretKey ))
            {
                ApplicationConfig.IsSecureConnectionEstablished = secretKey.isSecureConnection;
                GetActiveProcess._isSecureKeyFound = true;
                GetActiveProcess.SecretKey = secretKey.apiData.secretKey;
                iwebSocketClient.InitializeConnection(socketConnection: true);
                ReConnecting();
                return true;
            }
            // Left false so the next counting tick polls again.
            GetActiveProcess._isSecureKeyFound = false;
            return false;
        }

        /// <summary>
        /// Shows the reconnect state and tries to open the socket connection again
        /// </summary>
        public static bool ReConnecting()
        {
            _LaunchScreen.btnTryAgain.Hide();
            _LaunchScreen.errorHandleIcon.Hide();
            _LaunchScreen.errorHandleMessage.Hide();
            _lblUsernameSize_Disconnect();
            _LaunchScreen.lblUserName.Hide();
            _LaunchScreen.lblConnectedUser.Location = new Point(180, 100);
            _LaunchScreen.pbSuccessImage.Hide();
            _LaunchScreen.lblConnectedUser.Text = "Reconnect your paired device";
            _LaunchScreen.lblUserName.Text = string.Empty;
            _LaunchScreen.lblConnectedUser.BackColor = FormColor.LaunchScreenColor;
            _LaunchScreen.speechboxImage.Hide();
            _LaunchScreen.lblSpeechbox.Hide();
            // Resolves the client from DependencyInjector instead of the instance field, because
            // this method is static.
            var connect = DependencyInjector.Retrieve<IWebSocketClient>().InitializeConnection(socketConnection: false);
            if (!connect)
            {
                _LaunchScreen.lblUserName.Hide();
                _LaunchScreen.lblConnectedUser.Size = new System.Drawing.Size(350, 20);
                _LaunchScreen.lblConnectedUser.Location = new System.Drawing.Point(120, 100);
                _LaunchScreen.lblConnectedUser.Text = "Connection error. Please restart the application.";

            }
            return connect;
        }
        /// <summary>
        /// Switches to the "You are connected to" view with the success icon and the short name.
        /// Stopping the timer here ends any OTP countdown once pairing completes.
        /// </summary>
        public static void ReConnected()
        {
            _LaunchScreen.btnTryAgain.Hide();
            _LaunchScreen.errorHandleIcon.Hide();
            _LaunchScreen.errorHandleMessage.Hide();
            _lblUsernameSize_connect();
            _LaunchScreen.lblConnectedUser.Size = new System.Drawing.Size(282, 20);
            _LaunchScreen.lblConnectedUser.Location = new Point(182, 100);
            _LaunchScreen.pbSuccessImage.Show();
            _LaunchScreen.timer.Stop();
            ShowReconnectedComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            // Stale text is cleared before the new text is set.
            _LaunchScreen.lblConnectedUser.Text = string.Empty;
            _LaunchScreen.lblUserName.Text = string.Empty;
            _LaunchScreen.lblConnectedUser.Text = "You are connected to ";
            _LaunchScreen.lblConnectedUser.Location = new Point(187, 100);
            _LaunchScreen.lblUserName.Text = GetActiveProcess.ShortName();
            SuccessImageOnConnected();
        }
        /// <summary>
        /// Greys out Pair New Device while paired and shows the speech box link and icon.
        /// EnablePairNewDeviceButton undoes the colours, image and padding.
        /// </summary>
        public static void DisablePairNewDeviceButton()
        {
            _LaunchScreen.pictureBox2.BackgroundImage = Resources.DisableLaunchScreenIcon;
            _LaunchScreen.pictureBox2.Size = new Size(25, 25);
            _LaunchScreen.pictureBox2.Location = new Point(213, 149);
            _LaunchScreen.btnPair.Padding = new Padding(25, 0, 0, 0);
            _LaunchScreen.pictureBox2.BackColor = Color.FromArgb(236, 235, 235);
            _LaunchScreen.btnPair.ForeColor = Color.FromArgb(165, 165, 165);
            _LaunchScreen.btnPair.BackColor = Color.FromArgb(236, 235, 235);
            _LaunchScreen.btnPair.Enabled = false;
            _LaunchScreen.speechboxImage.Show();
            _LaunchScreen.lblSpeechbox.Show();
        }
        /// <summary>
        /// Restores the designer's primary colours, the 35 px icon padding and the normal launch
        /// icon, and widens the user-name slot.
        /// </summary>
        public static void EnablePairNewDeviceButton()
        {
            _lblUsernameSize_Disconnect();
            _LaunchScreen.btnPair.Enabled = true;
            _LaunchScreen.btnPair.FlatAppearance.BorderColor = Color.White;
            _LaunchScreen.btnPair.ForeColor = FormColor.EnablePairNewDeviceButtonColor;
            _LaunchScreen.btnPair.BackColor = FormColor.ButtonPrimary;
            _LaunchScreen.btnPair.ForeColor = Color.White;
            _LaunchScreen.btnPair.Padding = new Padding(35, 0, 0, 0);
            _LaunchScreen.pictureBox2.BackColor = FormColor.ButtonPrimary;
            _LaunchScreen.pictureBox2.BackgroundImage = Resources.LaunchScreenIcon;
            _LaunchScreen.pictureBox2.Size = new Size(25, 25);
            _LaunchScreen.pictureBox2.Location = new Point(213, 149);
        }
        /// <summary>
        /// Shows the disconnected state and resets the OTP countdown
        /// </summary>
        public static void ShowDisconnectedComponent()
        {
            _LaunchScreen.btnPair.Enabled = true;
            _LaunchScreen.timer.Stop();
            Control.CheckForIllegalCrossThreadCalls = false;
            _LaunchScreen.lblConnectedUser.Text = string.Empty;
            _LaunchScreen.lblUserName.Text = string.Empty;
            _LaunchScreen.lblConnectedUser.Text = "You are disconnected from ";
            _LaunchScreen.lblUserName.Text = GetActiveProcess.ShortName();
            FailedImageOnConnected();
            _LaunchScreen.TotalSeconds = MessageContent.TimerTotalTimeInSec;
            _LaunchScreen.lblTime.Text = Convert.ToString(_LaunchScreen.TotalSeconds) + " seconds remaining";
            _LaunchScreen.lblSpeechbox.Hide();
            _LaunchScreen.speechboxImage.Hide();
        }
        /// <summary>
        /// Hides every launch and OTP control so only the error controls, the version and the
        /// device name remain. applicationVersion is not hidden here.
        /// </summary>
        public void HideMainScreenComponent()
        {
            _LaunchScreen.btnPair.Hide();
            _LaunchScreen.lblConnectedUser.Hide();
            _LaunchScreen.pbSuccessImage.Hide();
            _LaunchScreen.lblConnection.Hide();
            _LaunchScreen.lblPhoneName.Hide();
            _LaunchScreen.lblOTPWaitMsg.Hide();
            _LaunchScreen.pbTimerImage.Hide();
            _LaunchScreen.lblTime.Hide();
            _LaunchScreen.lblOtp4.Hide();
            _LaunchScreen.lblOtp4.Hide();
            _LaunchScreen.lblOtp3.Hide();
            _LaunchScreen.lblOtp2.Hide();
            _LaunchScreen.lblOtp1.Hide();
            _LaunchScreen.lblTimeRemaining.Hide();
            _LaunchScreen.lblOtpUpdateText.Hide();
            _LaunchScreen.lblUserName.Hide();
            _LaunchScreen.speechboxImage.Hide();
            _LaunchScreen.lblSpeechbox.Hide();
            _LaunchScreen.pictureBox2.Hide();
        }
        /// <summary>
        /// Error controls are shown first and everything else is hidden after.
        /// </summary>
        public void ShowErrorHandleScreen()
        {
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Internet lost > ErrorHandle screen display ");
            _LaunchScreen.errorHandleMessage.Show();
            _LaunchScreen.btnTryAgain.Show();
            _LaunchScreen.errorHandleIcon.Show();
            HideMainScreenComponent();
        }
        /// <summary>
        /// Thin wrapper over the secret-key service, awaited by SecureDesktopConnectionKey.
        /// </summary>
        public async Task<SecureConnectionKey> CallSecretkeyAPI()
        {
            return await isecretKeyService.CallSecretkeyAPI();
        }
        /// <summary>
        /// Starts a non-secure socket connection through the instance's client and returns the
        /// result.
        /// </summary>
        public bool IsSocketConnect()
        {
            return _LaunchScreen.iwebSocketClient.InitializeConnection(socketConnection: false);
        }
        /// <summary>
        /// Re-enables the speech box link and icon that lblSpeechbox_LinkClicked disabled.
        /// </summary>
        public void showSpeechboxBtn()
        {
            _LaunchScreen.speechboxImage.Enabled = true;
            _LaunchScreen.lblSpeechbox.Enabled = true;
        }


        /// <summary>
        /// Adds window styles to the borderless form.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.Style |= 0x00020000;// Turn on WS_MINIMIZEBOX style
                cp.ClassStyle |= 0x00000008;// Turn on the CS_DBLCLKS class style
                return cp;
            }
        }

        /// <summary>
        /// Trying to connect to internet after failure
        /// If Successful hide error handle screen and user can continue
        /// If Unsuccessful try again
        /// </summary>
        private void btntryagain_Click(object sender, EventArgs e)
        {
            logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "ErrorHandle screen > Try Again button clicked");
            if (InternetCS.IsConnectedToInternet())
            {
                isecretKeyService.GetCallSecretkeyAPI();
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Internet restored");
                if (GetActiveProcess._isSetTargetWindowEnabled)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "SpeechBox opened in background");
                    SpeechBox.RemoveTopMostWindowProperty();
                    CloseSpeechboxScreen.ShowDialog(this);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "SpeechBox closed");
                }
                else
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Connected to Internet > Try again button clicked");
                    iwebSocketClient.InitializeConnection(false);
                    // Clears the disconnected flag so the next pairing goes to the OTP view.
                    GetActiveProcess._isDisconnected = false;
                    HideErrorHandleComponent();
                    _LaunchScreen.applicationVersion.Show();
                    _LaunchScreen.btnPair.Show();
                    _LaunchScreen.lblConnectedUser.Show();
                    _LaunchScreen.pictureBox2.Show();
                    _LaunchScreen.btnPair.Enabled = true;
                    _LaunchScreen.btnPair.BackColor = FormColor.ButtonPrimary;
                    _LaunchScreen.btnPair.ForeColor = Color.White;
                    // Shows the same reconnect prompt and position as ReConnecting.
                    lblConnectedUser.Text = "Reconnect your paired device";
                    lblConnectedUser.Location = new Point(180, 100);
                    pictureBox2.BackColor = FormColor.ButtonPrimary;
                    pictureBox2.BackgroundImage = Resources.LaunchScreenIcon;
                }
            }
            else
            {
                _LaunchScreen.errorHandleMessage.Text = "Unable to connect to the internet";
            }

        }

        /// <summary>
        /// This method open speech box from speech box command class while user says open speech box
        /// </summary>
        public static void OpenSpeechBox(string triggerViaCommand)
        {
            _LaunchScreen.logger.WriteInformationLog(_LaunchScreen.GetType().Name, MethodBase.GetCurrentMethod().Name, "Speech Box Open: " + triggerViaCommand);
            if (_LaunchScreen != null && !GetActiveProcess._isSetTargetWindowEnabled)
            {
                _LaunchScreen.Invoke((MethodInvoker)delegate {
                    _LaunchScreen.lblSpeechbox_LinkClicked(null, null);
                });
            }
            _LaunchScreen.logger.WriteInformationLog(_LaunchScreen.GetType().Name, MethodBase.GetCurrentMethod().Name, "Speech Box Open complete");
        }

        /// <summary>
        /// Draws a solid border of FormCss.BorderThickness in FormColor.BorderColor on all four
        /// sides. The designer hooks it to both the form's and BodyPanel's Paint, and in both cases
        /// it uses the form's ClientRectangle, not the sender's bounds.
        /// </summary>
        private void BodyPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
             FormColor.BorderColor, FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
            FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
            FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
            FormCss.BorderThickness, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Same border drawing, hooked to headerPanel's Paint, also using the form's
        /// ClientRectangle.
        /// </summary>
        private void HeaderPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
              FormColor.BorderColor, FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
             FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
             FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor,
             FormCss.BorderThickness, ButtonBorderStyle.Solid);
        }
    }
}
