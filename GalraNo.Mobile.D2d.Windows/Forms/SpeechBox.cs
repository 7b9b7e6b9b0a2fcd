/*
 * Shows a borderless, always-on-top WinForms window that hosts a WPF spell-check rich text box,
 * where incoming text is inserted and then edited, copied, zoomed and made transparent. The
 * constructor stores the instance in the static _SpeechboxScreen, and the static members and most
 * instance methods work through that reference, so one live box is assumed. Text insertion and
 * window activation are queued on the hosted WPF control's dispatcher. Editing commands are
 * forwarded to an injected ISpeechBoxCommandHandler. Closing goes through a confirmation dialog,
 * and the shared flags _isCloseSpeechbox and GetActiveProcess._isClosePopup keep the click path
 * and the Closing event from asking twice. WndProc turns the top strip into a drag area and the
 * bottom-right corner into a resize grip, and ResizeControl scales the body panel against the
 * sizes recorded at Load.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Helpers;
using GalraNo.Mobile.D2d.Windows.Properties;
using GalraNo.Mobile.D2d.Windows.SpeechBoxControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Documents;
using System.Windows.Forms;
using static GalraNo.Mobile.D2d.Windows.Constant.FormCss;

namespace GalraNo.Mobile.D2d.Windows.Forms
{
    /// <summary>
    /// Several static members and most forwarding methods act on _SpeechboxScreen rather than on
    /// this, so building a second instance redirects them all to the newer box.
    /// </summary>
    public class SpeechBox : Form
    {
        /// <summary>
        /// Win32 hit-test message, answered in WndProc so that Windows treats parts of the client
        /// area as caption or sizing border.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// Height in client pixels of the top strip that WndProc reports as caption and OnPaint
        /// fills.
        /// </summary>
        private const int CaptionHeight = CursorEvents.cCaption;
        /// <summary>
        /// Side length of the bottom-right square that WndProc reports as the resize corner and
        /// OnPaint draws as a grip.
        /// </summary>
        private const int GripSize = CursorEvents.cGrip;

        private ISeriLogger logger;
        /// <summary>
        /// Holds the most recently constructed box. OpenTargetWindowError and Transparency_Changed
        /// dereference it without a null check, while SpeechboxTextChanged checks it first.
        /// </summary>
        public static SpeechBox _SpeechboxScreen;
        /// <summary>
        /// Stays zero until SetTargetWindow runs, which stores this form's own handle here. The
        /// topmost calls in RemoveTopMostWindowProperty, OpenTargetWindow and OpenTargetWindowError
        /// act on it.
        /// </summary>
        private static IntPtr TargetWindowHandle = IntPtr.Zero;
        /// <summary>
        /// RemoveTopMostWindowProperty sets this to true. While it is true, OpenTargetWindow and
        /// OpenTargetWindowError do nothing. The No branch of pbCloseImage_Click resets it before
        /// calling OpenTargetWindow.
        /// </summary>
        public static bool isRemovedTopProperty { get; set; } = false;
        /// <summary>
        /// Length of the last non-null text passed to SpeechboxTextChanged.
        /// </summary>
        private static int _totalChars;
        /// <summary>
        /// One-shot pass for FormClosingEventCancel_Closing: the Yes branch of the close click sets
        /// it just before Close(), and the Closing handler clears it and allows the close without a
        /// second prompt.
        /// </summary>
        private static bool _isCloseSpeechbox = false;
        /// <summary>
        /// Last non-null text passed to SpeechboxTextChanged. It stays null until that method first
        /// receives text, and CopyText_Button_Click reads its Length.
        /// </summary>
        private static string _speechrichtextmessage;
        /// <summary>
        /// Starts true. SendStringToSpeechbox sets it to false whenever it inserts non-empty text
        /// into a box that holds no characters.
        /// </summary>
        public static bool RemovedSpaceFlagActive { get; set; } = true;
        // Declare a System.Windows.Forms.Timer object: 
        System.Windows.Forms.Timer copiedTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Form bounds recorded in SpeechBox_Load. ResizeControl divides the current width and
        /// height by these to get its scale ratios.
        /// </summary>
        private Rectangle originalFormSize;
        /// <summary>
        /// MainBodyPanel bounds recorded in SpeechBox_Load. They are passed to ResizeControl as the
        /// base size that gets scaled.
        /// </summary>
        private Rectangle originalPanel2Size;

        /// <summary>
        /// Receives every editing command, together with the WPF host's child and the rich text
        /// control of _SpeechboxScreen.
        /// </summary>
        private ISpeechBoxCommandHandler _speechBoxCommandHandler;

        /// <summary>
        /// InitializeComponent has to run before anything else here touches a control. The font,
        /// zoom-button and region setup reads the saved MessageContent values, so a reopened box
        /// starts with the last chosen size and opacity.
        /// </summary>
        public SpeechBox(ISeriLogger logger, ISpeechBoxCommandHandler speechBoxCommandHandler)
        {
            this.logger = logger;
            InitializeComponent();
            // Transparency_Changed writes defaultopacity, so a new box opens at the transparency
            // chosen last.
            Opacity = MessageContent.defaultopacity;
            // ResizeRedraw repaints the whole form on every resize, so the grip and caption strip
            // drawn in OnPaint follow the new size. Double buffering draws off-screen to reduce
            // flicker.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.DoubleBuffered = true;
            TopLevel = true;
            _speechBoxCommandHandler = speechBoxCommandHandler;


            // The returned value is discarded; the property is read only for whatever its getter
            // does on first access.
            var _ = AbbreviationsHandler.Instance;

            // The special setup applies only when the saved size sits exactly on a limit. That
            // limit size goes straight to the WPF box, and the matching zoom button gets its
            // disabled image. Sizes between the limits only go through Font_resized below.
            if (MessageContent.DefaultFontSize == MessageContent.FontMinSize || MessageContent.DefaultFontSize == MessageContent.FontMaxSize)
            {
                if (MessageContent.DefaultFontSize == MessageContent.FontMinSize)
                {
                    spellCheckRichTextBoxControl.FontFamily = new System.Windows.Media.FontFamily(MessageContent.DefaultFont);
                    // WPF FontSize is in device-independent units, so the stored size is scaled by
                    // PixelToPointConversion before it is assigned.
                    spellCheckRichTextBoxControl.FontSize = MessageContent.FontMinSize * MessageContent.PixelToPointConversion;
                    // Only the image changes. Clicks are still handled, and pbTextZoomOut_Click's
                    // own bound check stops the size from going below the minimum.
                    pbTextZoomOut.Image = Resources.Disabled_minus;
                }
                if (MessageContent.DefaultFontSize == MessageContent.FontMaxSize)
                {
                    spellCheckRichTextBoxControl.FontFamily = new System.Windows.Media.FontFamily(MessageContent.DefaultFont);
                    spellCheckRichTextBoxControl.FontSize = MessageContent.FontMaxSize * MessageContent.PixelToPointConversion;
                    // Only the image changes. pbTextZoomIn_Click's bound check is what stops
                    // growth past the maximum.
                    pbTextZoomIn.Image = Resources.Disabled_plus;
                }

            }

            // Published only after the font setup, so a static caller that runs before this line
            // still sees the previous instance or null.
            _SpeechboxScreen = this;

            // The label and the control both get the saved size. The zoom handlers later parse
            // lbFontSize.Text as the current size, so the two must stay in step.
            spellCheckRichTextBoxControl.Font_resized(MessageContent.DefaultFontSize);
            lbFontSize.Text = Convert.ToString(MessageContent.DefaultFontSize);

            // The regions are built from the sizes at construction time and are not rebuilt later,
            // except textboxpanel, which ResizeControl rebuilds on each resize.
            FontSizePanel.Region = Region.FromHrgn(ComApi.CreateRoundRectRgn(0, 0,
           FontSizePanel.Width, FontSizePanel.Height, 8, 8)); //Making Control to round
            TransparencySliderPanel.Region = Region.FromHrgn(ComApi.CreateRoundRectRgn(0, 0,
           TransparencySliderPanel.Width, TransparencySliderPanel.Height, 5, 5)); //Making Control to round
            pbTextZoomIn.Region = Region.FromHrgn(ComApi.CreateRoundRectRgn(0, 0,
           pbTextZoomIn.Width, pbTextZoomIn.Height, 8, 8)); //Making Control to round
            pbTextZoomOut.Region = Region.FromHrgn(ComApi.CreateRoundRectRgn(0, 0,
           pbTextZoomOut.Width, pbTextZoomOut.Height, 8, 8)); //Making Control to round

            // Routes every close, including the system close, through the confirmation logic in
            // FormClosingEventCancel_Closing.
            this.Closing += new CancelEventHandler(FormClosingEventCancel_Closing);

            // Uses corner ellipses of 10 by 10, the same values ResizeControl uses when it
            // rebuilds this region.
            textboxpanel.Region = Region.FromHrgn(ComApi.CreateRoundRectRgn(0, 0,
          textboxpanel.Width, textboxpanel.Height, 10, 10)); //Making Control to round

        }

        /// <summary>
        /// Remove the TopMost property of target window because when opened the speechbox its changes the target window position to top.
        /// </summary>
        public static void RemoveTopMostWindowProperty()
        {
            // Standard SetWindowPos flags: NOMOVE and NOSIZE make the zero position and size
            // arguments ignored, and SHOWWINDOW keeps the window visible.
            uint SWP_NOMOVE = 0x0002;
            uint SWP_NOSIZE = 0x0001;
            uint SWP_SHOWWINDOW = 0x0040;
            // HWND_NOTOPMOST moves the window out of the topmost band without moving or resizing
            // it.
            ComApi.SetWindowPos(TargetWindowHandle, ComApi.HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
            // Blocks OpenTargetWindow and OpenTargetWindowError until something resets this flag.
            isRemovedTopProperty = true;
        }

        /// <summary>
        /// Set speech box window TopMost.
        /// </summary>
        public void SetTargetWindow()
        {
            // Reading Handle creates the native window if it does not exist yet.
            if (this.Handle != IntPtr.Zero)
            {
                // Resets the counter through the static reference, not through this.
                _SpeechboxScreen.lblCharacterCount.Text = "0 Characters";

                // From here on, the topmost helpers act on this form's window.
                TargetWindowHandle = this.Handle;

                // Brings the box to the foreground, puts it in the topmost band with
                // ComApi.TOPMOST_FLAGS, then restores it to normal state if it was minimized or
                // hidden.
                ComApi.SetForegroundWindow(this.Handle);
                ComApi.SetWindowPos(this.Handle, ComApi.HWND_TOPMOST, 0, 0, 0, 0, ComApi.TOPMOST_FLAGS);
                ComApi.ShowWindow(this.Handle, ComApi.SW_SHOWNORMAL);
                logger.WriteInformationLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Focus set on RichTextBox");

                // OpenRichTextWindow is queued on the WPF control's dispatcher at DataBind
                // priority rather than run inline, so it runs after this method returns.
                speechBoxWPFControl.Child.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind,
                    new Action(() =>
                    {
                        spellCheckRichTextBoxControl.OpenRichTextWindow();
                    }));
            }
        }

        /// <summary>
        /// Set target window top properties after speech box is keep open.
        /// </summary>
        public void OpenTargetWindow()
        {
            
            // Does nothing while the topmost property is removed, for example while the close
            // confirmation is open.
            if (isRemovedTopProperty == false)
            {
                ComApi.SetForegroundWindow(TargetWindowHandle);
                ComApi.SetWindowPos(TargetWindowHandle, ComApi.HWND_TOPMOST, 0, 0, 0, 0, ComApi.TOPMOST_FLAGS);
                ComApi.ShowWindow(TargetWindowHandle, ComApi.SW_SHOWNORMAL);

                speechBoxWPFControl.Child.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind,
                    new Action(() =>
                    {
                        spellCheckRichTextBoxControl.OpenRichTextWindow();
                    }));
            }
        }

        /// <summary>
        /// Set target window top properties after speech box is keep open.
        /// </summary>
        public static void OpenTargetWindowError()
        {
            // Static version of OpenTargetWindow that reaches the rich text control through
            // _SpeechboxScreen.
            if (isRemovedTopProperty == false)
            {
                ComApi.SetForegroundWindow(TargetWindowHandle);
                ComApi.SetWindowPos(TargetWindowHandle, ComApi.HWND_TOPMOST, 0, 0, 0, 0, ComApi.TOPMOST_FLAGS);
                ComApi.ShowWindow(TargetWindowHandle, ComApi.SW_SHOWNORMAL);

                _SpeechboxScreen.speechBoxWPFControl.Child.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind,
                    new Action(() =>
                    {
                        _SpeechboxScreen.spellCheckRichTextBoxControl.OpenRichTextWindow();
                    }));
            }
        }

        /// <summary>
        /// Add text into speechbox.
        /// </summary>
        /// <param name="streamMsg">text input</param>
        public void SendStringToSpeechbox(string streamMsg)
        {
            // The try only covers queuing the work; an exception thrown inside the lambda happens
            // later on the dispatcher and is not caught by this handler.
            try
            {
                _SpeechboxScreen.speechBoxWPFControl.Child.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind,
                   new Action(() =>
                   {
                       string newText = string.Empty;

                       // Measures the whole document with line breaks removed, so a box that holds
                       // only empty paragraphs counts as 0. For example, "Hi\r\n" counts as 2.
                       var textRange = new TextRange(_SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.Document.ContentStart, _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.Document.ContentEnd);
                       int blankspace = textRange.Text.Replace("\r\n", "").Replace("\n", "").Length;

                       // For null or empty input, newText stays empty, and the assignment below
                       // replaces the current selection with nothing.
                       if (!string.IsNullOrEmpty(streamMsg))
                       {
                           // Only the first text in an empty box is normalised: leading whitespace
                           // is trimmed and the first character is made upper case. For example, "
                           // hello there" becomes "Hello there". Input that is all whitespace is
                           // inserted unchanged.
                           if (blankspace == 0)
                           {
                               RemovedSpaceFlagActive = false;
                               string str = streamMsg.TrimStart();
                               if (str.Length > 0)
                                   newText = str[0].ToString().ToUpper() + str.Substring(1);
                               else
                                   newText = streamMsg;
                           }
                           else
                               newText = streamMsg;
                       }
                       // Assigning Selection.Text replaces the selected text, or inserts at the
                       // caret when nothing is selected.
                       _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.Selection.Text = newText;
                       // Reads the caret and assigns the same position back to it.
                       TextPointer caretPosition = _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.CaretPosition;
                       _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.CaretPosition = caretPosition;
                       logger.WriteInformationLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Message added to SpeechBox");

                   }));
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Each of these forwarding methods passes the WPF host child and the rich text control of
        /// _SpeechboxScreen to the command handler, which does the actual work.
        /// </summary>
        public void TextUpperCase()
        {
            _speechBoxCommandHandler.TextUpperCase(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void TextLowerCase()
        {
            _speechBoxCommandHandler.TextLowerCase(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void TextToggleCase()
        {
            _speechBoxCommandHandler.TextToggleCase(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectPreviousField()
        {
            _speechBoxCommandHandler.selectPreviousField(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectNextField()
        {
            _speechBoxCommandHandler.SelectNextField(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        /// <summary>
        /// searchText is passed on unchanged; the handler decides how it is matched.
        /// </summary>
        public void SelectWord(string searchText)
        {
            _speechBoxCommandHandler.SelectWord(searchText, _SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        /// <summary>
        /// The boolean methods return the handler's result unchanged.
        /// </summary>
        public bool SelectNextWord()
        {
            return _speechBoxCommandHandler.SelectNextWord(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public bool SelectPreviousWord()
        {
            return _speechBoxCommandHandler.SelectPreviousWord(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        /// <summary>
        /// matchWord is passed on unchanged, and the handler's result is returned as is.
        /// </summary>
        public bool InsertAfter(string matchWord)
        {
            return _speechBoxCommandHandler.InsertAfter(matchWord, _SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public bool InsertBefore(string matchWord)
        {
            return _speechBoxCommandHandler.InsertBefore(matchWord, _SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void Undo()
        {
            _speechBoxCommandHandler.Undo(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectCurrentParagraph()
        {
            _speechBoxCommandHandler.SelectCurrentParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeleteCurrentParagraph()
        {
            _speechBoxCommandHandler.DeleteCurrentParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void CursorEndParagraph()
        {
            _speechBoxCommandHandler.CursorEndParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void CursorBeginningOfParagraph()
        {
            _speechBoxCommandHandler.CursorBeginningOfParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectPreviousParagraph()
        {
            _speechBoxCommandHandler.SelectPreviousParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeletePreviousParagraph()
        {
            _speechBoxCommandHandler.DeletePreviousParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectNextParagraph()
        {
            _speechBoxCommandHandler.SelectNextParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeleteNextParagraph()
        {
            _speechBoxCommandHandler.DeleteNextParagraph(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectCurrentSentence()
        {
            _speechBoxCommandHandler.SelectCurrentSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeleteCurrentSentence()
        {
            _speechBoxCommandHandler.DeleteCurrentSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void BeginningOfSentence()
        {
            _speechBoxCommandHandler.BeginningOfSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void EndOfSentence()
        {
            _speechBoxCommandHandler.EndOfSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectPreviousSentence()
        {
            _speechBoxCommandHandler.SelectPreviousSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeletePreviousSentence()
        {
            _speechBoxCommandHandler.DeletePreviousSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void SelectNextSentence()
        {
            _speechBoxCommandHandler.SelectNextSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }

        public void DeleteNextSentence()
        {
            _speechBoxCommandHandler.DeleteNextSentence(_SpeechboxScreen.speechBoxWPFControl.Child, _SpeechboxScreen.spellCheckRichTextBoxControl);
        }


        /// <summary>
        /// DrawBorder takes left, top, right and bottom triples of color, width and style. Here the
        /// top width is 0, so only the left, right and bottom edges are drawn, at
        /// FormCss.BorderThickness.
        /// </summary>
        private void BodyPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, FormColor.BorderColor,
                           FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderBottomColor, 0, ButtonBorderStyle.Solid, FormColor.BorderColor, FormCss.BorderThickness,
                           ButtonBorderStyle.Solid, FormColor.BorderColor, FormCss.BorderThickness, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Uses the form's client rectangle with the header panel's Graphics, so only the part of
        /// that rectangle inside the panel shows. The top edge again has width 0.
        /// </summary>
        private void HeaderPanelBorder_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, FormColor.BorderColor,
                FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderBottomColor, 0, ButtonBorderStyle.Solid, FormColor.BorderColor, FormCss.BorderThickness, ButtonBorderStyle.Solid, FormColor.BorderColor, FormCss.BorderThickness, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// This is used to make the border of parent form.
        /// Which make the effect to resize the from.
        /// </summary>
        protected override CreateParams CreateParams
        {
            // WinForms reads CreateParams when it creates the native window, so the added class
            // style applies from the first show.
            get
            {
                // CS_DROPSHADOW is added to the class styles that the base form sets.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CursorEvents.CS_DropShadow;
                return cp;
            }
        }

        /// <summary>
        /// Manage the window drag with header block and the resize with the bottom right corner.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Only hit-test messages are intercepted, and only two zones are overridden; every
            // other point falls through to the default handling.
            if (m.Msg == WM_NCHITTEST)
            {
                // LParam packs the cursor's screen X and Y into one value. The Point(int)
                // constructor splits them, and PointToClient converts them to form coordinates.
                Point pos = new Point(m.LParam.ToInt32());
                pos = this.PointToClient(pos);

                // The caption test comes first, so on a form short enough for the two zones to
                // overlap, the overlap drags instead of resizing.
                if (pos.Y < CaptionHeight)
                {
                    m.Result = new IntPtr(ComApi.HTCAPTION);
                    return;
                }

                // With the designer client size of 1255 by 729, this zone is the square ending at
                // (1255, 729) whose sides are GripSize long.
                if (pos.X >= this.ClientSize.Width - GripSize && pos.Y >= this.ClientSize.Height - GripSize)
                {
                    m.Result = new IntPtr(ComApi.HTBOTTOMRIGHT);
                    return;
                }
            }
            // Reached for every message not answered above, so the header and the text panel are
            // repainted often.
            this.headerPanel.Invalidate();
            this.textboxpanel.Invalidate();
            base.WndProc(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the size grip in the same bottom-right square WndProc reports as the resize
            // corner, then fills the caption-height strip at the top.
            Rectangle rect = new Rectangle(this.ClientSize.Width - GripSize, this.ClientSize.Height - GripSize, GripSize, GripSize);
            ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, rect);
            rect = new Rectangle(0, 0, this.ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(Brushes.DarkBlue, rect);

        }

        /// <summary>
        /// close button action perform.
        /// </summary>
        private void pbCloseImage_Click(object sender, EventArgs e)
        {
            logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Close SpeechBox confirmation Pop-up displayed");

            // This sets isRemovedTopProperty, so the No branch below has to reset it before
            // OpenTargetWindow will act.
            RemoveTopMostWindowProperty();

            // A borderless, half-transparent dark form is placed over the box at the same size and
            // position, topmost and without a taskbar entry. It dims the box while the prompt is
            // up and is disposed on every path.
            Form mainForm = new Form();
            mainForm.Height = this.Height;
            mainForm.Width = this.Width;
            mainForm.StartPosition = FormStartPosition.Manual;
            mainForm.FormBorderStyle = FormBorderStyle.None;
            mainForm.Opacity = .50;
            mainForm.BackColor = Color.FromArgb(66, 66, 66);
            mainForm.WindowState = FormWindowState.Normal;
            mainForm.TopMost = true;
            mainForm.Location = this.Location;
            mainForm.ShowInTaskbar = false;
            mainForm.Show();

            // Without an active target window, the overlay is only disposed: the box stays open,
            // and its topmost property stays removed.
            if (GetActiveProcess._isSetTargetWindowEnabled)
            {
                CloseSpeechboxConfirmationScreen closespeechboxconfirmationscreen = new CloseSpeechboxConfirmationScreen();
                closespeechboxconfirmationscreen.Owner = this;
                // The result comes from the static CloseSpeechboxConfirmationScreen.ShowDialog,
                // with this form as owner.
                DialogResult result = CloseSpeechboxConfirmationScreen.ShowDialog(this);

                mainForm.Dispose();

                // User need to abandon the message and close the speechbox 
                if (result == DialogResult.Yes)
                {
                    logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "SpeechBox > Confirmation popup > Yes");
                    // _isCloseSpeechbox must be set before Close() so that
                    // FormClosingEventCancel_Closing lets the close through without prompting
                    // again.
                    GetActiveProcess._isSetTargetWindowEnabled = false;
                    _isCloseSpeechbox = true;
                    Close();
                    // Runs after Close(), telling the launch screen to show its speech box button
                    // again.
                    LaunchScreen._LaunchScreen.showSpeechboxBtn();
                }
                else
                {
                    // If the user has pressed No, that need to continue the Speech box screen 
                    logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "SpeechBox > Confirmation popup > No");
                    // Leaves the close pass disarmed, so a later close goes through the prompt
                    // again.
                    _isCloseSpeechbox = false;
                    // Restores the opacity the user chose, read from the saved default, and the
                    // topmost state that RemoveTopMostWindowProperty took away.
                    Opacity = MessageContent.defaultopacity;
                    isRemovedTopProperty = false;
                    OpenTargetWindow();
                }
            }
            else
            {
                mainForm.Dispose();
            }
        }

        /// <summary>
        /// Manage the speech box move through drag the header block.
        /// </summary>
        private void headerPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Called on every mouse move over the header, like the title and logo handlers.
            this.DragWindowForm();
        }

        /// <summary>
        /// Update the character count and the copy button state when the speech box text changes.
        /// </summary>
        /// <param name="text"></param>
        public static void SpeechboxTextChanged(string text)
        {
            // Null text is ignored entirely, so the counter and the copy button keep their
            // previous state.
            if (text != null)
            {
                // Counts every character of the string as given. For example, "Hi\r\nyo" gives 6.
                _totalChars = text.Length;
                _speechrichtextmessage = text;

                if (_SpeechboxScreen != null)
                {
                    _SpeechboxScreen.lblCharacterCount.Text = _totalChars + " Characters";
                }

                // Any text enables the copy button in ButtonPrimary colours. An empty string
                // disables it and restores the grey look set in the designer.
                if (_totalChars > 0)
                {
                    if (_SpeechboxScreen != null)
                    {
                        _SpeechboxScreen.CopyText_Button.TextAlign = ContentAlignment.MiddleLeft;
                        _SpeechboxScreen.CopyText_Button.Text = "  Copy Text";
                        _SpeechboxScreen.CopyText_Button.Enabled = true;
                        _SpeechboxScreen.CopyText_Button.BackColor = FormColor.ButtonPrimary;
                        _SpeechboxScreen.pbCopyTextIcon.Image = Resources.EnableCopiedText;
                        _SpeechboxScreen.pbCopyTextIcon.BackColor= FormColor.ButtonPrimary;
                        _SpeechboxScreen.CopyText_Button.ForeColor = Color.FromArgb(255, 255, 255);
                    }
                }
                else
                {
                    if (_SpeechboxScreen != null)
                    {
                        _SpeechboxScreen.CopyText_Button.Enabled = false;
                        _SpeechboxScreen.CopyText_Button.BackColor = Color.FromArgb(236, 235, 235);
                        _SpeechboxScreen.CopyText_Button.BackgroundImageLayout = ImageLayout.None;
                        _SpeechboxScreen.CopyText_Button.FlatAppearance.BorderColor = Color.White;
                        _SpeechboxScreen.CopyText_Button.FlatAppearance.BorderSize = 0;
                        _SpeechboxScreen.CopyText_Button.FlatStyle = FlatStyle.Flat;
                        _SpeechboxScreen.CopyText_Button.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        _SpeechboxScreen.CopyText_Button.ForeColor = Color.FromArgb(165, 165, 165);
                        _SpeechboxScreen.pbCopyTextIcon.Image = Resources.DisableCopiedText;
                        _SpeechboxScreen.pbCopyTextIcon.BackColor = Color.FromArgb(236, 235, 235);
                    }

                }
            }
        }

        /// <summary>
        /// Manage the speech box move through drag the label header block.
        /// </summary>
        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            this.DragWindowForm();
        }

        /// <summary>
        /// Manage the speech box move through drag the image header block.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.DragWindowForm();
        }

        /// <summary>
        /// This is used to make the window move event featured.
        /// </summary>
        private void DragWindowForm()
        {
            // Releasing mouse capture and then sending WM_NCLBUTTONDOWN with HTCAPTION makes
            // Windows start the same drag loop as a press on a real title bar.
            ComApi.ReleaseCapture();
            ComApi.SendMessage(this.Handle, ComApi.WM_NCLBUTTONDOWN, ComApi.HTCAPTION, 0);
        }

        /// <summary>
        /// to handle form cloasing event with cancel button.
        /// </summary>
        private void FormClosingEventCancel_Closing(object sender, CancelEventArgs e)
        {
            logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "SpeechBox closed");

            // The Yes branch of pbCloseImage_Click already confirmed, so the pass is used up and
            // the close is allowed.
            if (_isCloseSpeechbox == true)
            {
                _isCloseSpeechbox = false;
                e.Cancel = false;
                return;
            }

            // Prompts only when a target window is active and no confirmation is already open.
            // _isClosePopup guards against a second close arriving while the dialog is shown.
            if (GetActiveProcess._isSetTargetWindowEnabled && GetActiveProcess._isClosePopup==false)
            {
                GetActiveProcess._isClosePopup = true;

                CloseSpeechboxConfirmationScreen closespeechboxconfirmationscreen = new CloseSpeechboxConfirmationScreen();
                closespeechboxconfirmationscreen.Owner = this;
                DialogResult result = CloseSpeechboxConfirmationScreen.ShowDialog(this);
                // Both flags are cleared whichever answer is given.
                GetActiveProcess._isClosePopup = false;
                GetActiveProcess._isShowD2dClosePopup = false;
                // User need to abandon the message and close the speechbox 
                if (result == DialogResult.Yes)
                {
                    // Yes lets the close go ahead and gives the launch screen its button back. No
                    // cancels the close.
                    GetActiveProcess._isSetTargetWindowEnabled = false;
                    LaunchScreen._LaunchScreen.showSpeechboxBtn();
                    e.Cancel = false;                   
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // When no target window is active, or a prompt is already open, every close is
                // refused and _isShowD2dClosePopup is set.
                GetActiveProcess._isShowD2dClosePopup = true;
                e.Cancel = true;
            }


        }

        /// <summary>
        /// Increase the text size Event Click
        /// </summary>
        private void pbTextZoomIn_Click(object sender, EventArgs e)
        {
            // The label text is the current size. For example, if the label shows 16 and
            // MessageContent.FontResize is 2, FontResize returns 18 and saves it as
            // DefaultFontSize.
            int currentFontSize = Convert.ToInt32(lbFontSize.Text);

            if (currentFontSize < MessageContent.FontMaxSize)
            {
                currentFontSize = FontResize(currentFontSize, "pbTextZoomIn");
                // Gets the currentSize of the font
                spellCheckRichTextBoxControl.Font_resized(currentFontSize);
                lbFontSize.Text = Convert.ToString(currentFontSize);
                logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "FontSize set to " + Convert.ToString(currentFontSize));
                // Growing the text always leaves room to shrink, so the minus button gets its
                // enabled image back.
                pbTextZoomOut.Image = Resources.Frame_39;
            }

            // Checked against the updated size. Reaching exactly the maximum reapplies it and
            // shows the plus button as disabled.
            if (currentFontSize == MessageContent.FontMaxSize)
            {
                spellCheckRichTextBoxControl.Font_resized(MessageContent.FontMaxSize);
                pbTextZoomIn.Image = Resources.Disabled_plus;
            }
        }

        /// <summary>
        /// Decrease the text size Event Click
        /// </summary>
        private void pbTextZoomOut_Click(object sender, EventArgs e)
        {
            // Mirror of pbTextZoomIn_Click, moving down by MessageContent.FontResize toward
            // FontMinSize.
            int currentFontSize = Convert.ToInt32(lbFontSize.Text);

            if (currentFontSize > MessageContent.FontMinSize)
            {
                currentFontSize = FontResize(currentFontSize, "pbTextZoomOut");
                // Gets the currentSize of the font
                spellCheckRichTextBoxControl.Font_resized(currentFontSize);
                lbFontSize.Text = Convert.ToString(currentFontSize);
                logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "FontSize set to " + Convert.ToString(currentFontSize));
                // Shrinking always leaves room to grow, so the plus button gets its enabled image
                // back.
                pbTextZoomIn.Image = Resources.Frame_37;
            }

            // Reaching exactly the minimum reapplies it and shows the minus button as disabled.
            if (currentFontSize == MessageContent.FontMinSize)
            {
                spellCheckRichTextBoxControl.Font_resized(MessageContent.FontMinSize);
                pbTextZoomOut.Image = Resources.Disabled_minus;
            }
        }

        /// <summary>
        /// Increase and Decrease  text size through Font Resize 
        /// </summary>
        public static int FontResize(int currentFontSize, string FontResizeType)
        {
            // The type name is compared case-insensitively. Any other string leaves the size
            // unchanged, but it is still written to DefaultFontSize and returned.
            if (FontResizeType.ToLower() == "pbtextzoomin")
            {
                currentFontSize += MessageContent.FontResize;
            }
            if (FontResizeType.ToLower() == "pbtextzoomout")
            {
                currentFontSize -= MessageContent.FontResize;
            }

            // Assign the cureent FontSize to config settings
            MessageContent.DefaultFontSize = currentFontSize;
            return currentFontSize;
        }

        /// <summary>
        /// Text copy and replace the copy button label.
        /// </summary>
        private void CopyText_Button_Click(object sender, EventArgs e)
        {
            // Uses the last text passed to SpeechboxTextChanged, not the live document.
            if (_speechrichtextmessage.Length > 0)
            {
                // Add event handler. 
                copiedTimer.Interval = MessageContent.BtnCopiedTimeInterval;
                // Removing before adding keeps one handler however often the button is clicked. A
                // new delegate with the same target and method removes the earlier one.
                copiedTimer.Tick -= new EventHandler(copiedTimer_Tick);
                copiedTimer.Tick += new EventHandler(copiedTimer_Tick);

                // Setting the Focus to the end of words/line

                System.Windows.Documents.TextPointer position = spellCheckRichTextBoxControl.speechtextbox.Document.ContentEnd;
                // The end position is captured before the copy, and the caret goes there
                // afterwards so typing continues at the end of the text.
                spellCheckRichTextBoxControl.CopyText();
                _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.CaretPosition = position;
                _SpeechboxScreen.spellCheckRichTextBoxControl.speechtextbox.Focus();


                logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "SpeechBox - CopyText button clicked");
                logger.WriteInformationLog(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "SpeechBox - CopyText button clicked");
                // Switches to a green "Copied" state and disables the button until
                // copiedTimer_Tick restores it.
                CopyText_Button.BackColor = Color.FromArgb(144, 205, 13);
                CopyText_Button.Text = "Copied   ";
                CopyText_Button.TextAlign = ContentAlignment.MiddleCenter;
                pbCopyTextIcon.BackColor=Color.FromArgb(144, 205, 13);
                CopyText_Button.ForeColor = Color.FromArgb(255, 255, 255);
                CopyText_Button.Enabled = false;
                pbCopyTextIcon.Image = Resources.CopySuccesspng;
                pbCopyTextIcon.SizeMode = PictureBoxSizeMode.Zoom;


                // The tick handler stops the timer, so each click produces a single tick after
                // BtnCopiedTimeInterval milliseconds.
                copiedTimer.Start();
            }
            else
            {
                CopyText_Button.Enabled = true;
            }
            pbCopyTextIcon.SizeMode = PictureBoxSizeMode.Zoom;
        }


        /// <summary>
        /// Timer animation to replace the copied text on screen and perform diffrent background color operations.
        /// </summary>
        private void copiedTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes it one-shot. The final button BackColor is ButtonPrimary,
            // matching the enabled look set by SpeechboxTextChanged.
            CopyText_Button.Enabled = true;
            CopyText_Button.Text = "   Copy Text";
            CopyText_Button.BackColor = Color.FromArgb(236, 235, 235);
            copiedTimer.Stop();
            // Turn off the timer. 
            CopyText_Button.TextAlign = ContentAlignment.MiddleLeft;
            CopyText_Button.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            CopyText_Button.BackColor = FormColor.ButtonPrimary;
            pbCopyTextIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pbCopyTextIcon.Image = Resources.EnableCopiedText;
            pbCopyTextIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pbCopyTextIcon.BackColor = FormColor.BorderColor;
            CopyText_Button.ForeColor = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Adjust the speechbox window transparency according to user.
        /// </summary>
        /// <param name="opac">transparency value in percent</param>
        public static void Transparency_Changed(double opac)
        {
            // CurrentDispatcher is the calling thread's own dispatcher, so Invoke runs the lambda
            // synchronously on that thread.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
            {
                // The value is a percentage: 80 gives an opacity of 0.8. Zero or negative values
                // keep the previous default, so the box is never made fully transparent here.
                if (opac > 0)
                {
                    MessageContent.defaultopacity = opac / 100;
                }
                _SpeechboxScreen.Opacity = MessageContent.defaultopacity;
            }));
            // Runs after the opacity has been applied, directly rather than through the WPF
            // dispatcher.
            _SpeechboxScreen.spellCheckRichTextBoxControl.OpenRichTextWindow();
        }

       
        /// <summary>
        /// Resize the controls according to basic resize of this window.
        /// </summary>
        private void ResizeControl(Rectangle r)
        {
            // Ratios of the current form size to the size recorded at Load. For example, a form
            // recorded at 1255 by 729 and resized to 1506 by 729 gives xRatio 1.2 and yRatio 1.
            float xRatio = (float)(this.Width) / (float)(originalFormSize.Width);
            float yRatio = (float)(this.Height) / (float)(originalFormSize.Height);

            // In that example, a body panel recorded at 1258 by 599 becomes 1509 by 599; the cast
            // drops the 0.6.
            int newX = (int)(r.Width * xRatio);
            int newY = (int)(r.Height * yRatio);


            if (newY >= 0)
            {
                MainBodyPanel.Size = new Size(newX, newY);
                // Region.FromHrgn copies the native region, so both it and the replaced Region are
                // released here.
                IntPtr roundRegion = ComApi.CreateRoundRectRgn(0, 0,
          newX - 44, (newY - 104), 10, 10);
                Region oldRegion = textboxpanel.Region;
                textboxpanel.Region = Region.FromHrgn(roundRegion);
                oldRegion?.Dispose();
                ComApi.DeleteObject(roundRegion);
            }

        }

        /// <summary>
        /// Manage the window resize action.
        /// </summary>
        private void SpeechBox_Resize(object sender, EventArgs e)
        {
            //Window resize
            ResizeControl(originalPanel2Size);

        }

        /// <summary>
        /// Save the current size, locations of the control.
        /// </summary>
        private void SpeechBox_Load(object sender, EventArgs e)
        {
            // Rectangles for tracking control size and location
            originalFormSize = new Rectangle(this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
            // Recorded once. Each later resize scales from these first sizes, so the ratios do not
            // build on one another.
            originalPanel2Size = new Rectangle(MainBodyPanel.Location.X, MainBodyPanel.Location.Y, MainBodyPanel.Width, MainBodyPanel.Height);

        }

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechBox));
            this.lblCharacterCount = new System.Windows.Forms.Label();
            this.textboxpanel = new System.Windows.Forms.Panel();
            this.speechBoxWPFControl = new System.Windows.Forms.Integration.ElementHost();
            this.spellCheckRichTextBoxControl = new GalraNo.Mobile.D2d.Windows.SpeechBoxControls.SpellCheckRichTextBoxControl();
            this.lblTitle = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.NGLogo = new System.Windows.Forms.PictureBox();
            this.pbCloseImage = new System.Windows.Forms.PictureBox();
            this.pbCopyTextIcon = new System.Windows.Forms.PictureBox();
            this.TransparencyIcon = new System.Windows.Forms.PictureBox();
            this.CopyText_Button = new System.Windows.Forms.Button();
            this.FontSizePanel = new System.Windows.Forms.Panel();
            this.pbTextZoomIn = new System.Windows.Forms.PictureBox();
            this.pbTextZoomOut = new System.Windows.Forms.PictureBox();
            this.lbFontSize = new System.Windows.Forms.Label();
            this.MainBodyPanel = new System.Windows.Forms.Panel();
            this.TransparencySliderPanel = new System.Windows.Forms.Panel();
            this.TransparencySliderControl = new System.Windows.Forms.Integration.ElementHost();
            this.speechBoxTransperncySlider1 = new SpeechBoxTransperncySlider();
            this.pbTextAligner = new System.Windows.Forms.PictureBox();
            this.textboxpanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NGLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCloseImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopyTextIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransparencyIcon)).BeginInit();
            this.FontSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextZoomOut)).BeginInit();
            this.MainBodyPanel.SuspendLayout();
            this.TransparencySliderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextAligner)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCharacterCount
            // 
            this.lblCharacterCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCharacterCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCharacterCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lblCharacterCount.Location = new System.Drawing.Point(475, 575);
            this.lblCharacterCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCharacterCount.Name = "lblCharacterCount";
            this.lblCharacterCount.Size = new System.Drawing.Size(750, 20);
            this.lblCharacterCount.TabIndex = 2;
            this.lblCharacterCount.Text = "Characters";
            this.lblCharacterCount.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textboxpanel
            // 
            this.textboxpanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textboxpanel.BackColor = System.Drawing.Color.White;
            this.textboxpanel.Controls.Add(this.speechBoxWPFControl);
            this.textboxpanel.Location = new System.Drawing.Point(32, 125);
            this.textboxpanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textboxpanel.Name = "textboxpanel";
            this.textboxpanel.Size = new System.Drawing.Size(1193, 439);
            this.textboxpanel.TabIndex = 4;
            // 
            // speechBoxWPFControl
            // 
            this.speechBoxWPFControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.speechBoxWPFControl.Location = new System.Drawing.Point(14, 15);
            this.speechBoxWPFControl.Name = "speechBoxWPFControl";
            this.speechBoxWPFControl.Size = new System.Drawing.Size(1161, 411);
            this.speechBoxWPFControl.TabIndex = 0;
            this.speechBoxWPFControl.TabStop = false;
            this.speechBoxWPFControl.Text = "elementHost2";
            this.speechBoxWPFControl.Child = this.spellCheckRichTextBoxControl;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTitle.Location = new System.Drawing.Point(96, 22);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTitle.Size = new System.Drawing.Size(180, 38);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Speech Box";
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseMove);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(69)))), ((int)(((byte)(152)))));
            this.headerPanel.Controls.Add(this.NGLogo);
            this.headerPanel.Controls.Add(this.pbCloseImage);
            this.headerPanel.Controls.Add(this.lblTitle);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.headerPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.headerPanel.Size = new System.Drawing.Size(1255, 149);
            this.headerPanel.TabIndex = 5;
            this.headerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderPanelBorder_Paint);
            this.headerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.headerPanel_MouseMove);
            // 
            // NGLogo
            // 
            this.NGLogo.BackColor = System.Drawing.Color.Transparent;
            this.NGLogo.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.D2DLogo;
            this.NGLogo.Location = new System.Drawing.Point(30, 22);
            this.NGLogo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.NGLogo.Name = "NGLogo";
            this.NGLogo.Size = new System.Drawing.Size(51, 52);
            this.NGLogo.TabIndex = 4;
            this.NGLogo.TabStop = false;
            this.NGLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // pbCloseImage
            // 
            this.pbCloseImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCloseImage.BackColor = System.Drawing.Color.Transparent;
            this.pbCloseImage.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.CloseIcon;
            this.pbCloseImage.Location = new System.Drawing.Point(1179, 28);
            this.pbCloseImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbCloseImage.Name = "pbCloseImage";
            this.pbCloseImage.Size = new System.Drawing.Size(32, 32);
            this.pbCloseImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCloseImage.TabIndex = 1;
            this.pbCloseImage.TabStop = false;
            this.pbCloseImage.Click += new System.EventHandler(this.pbCloseImage_Click);
            // 
            // pbCopyTextIcon
            // 
            this.pbCopyTextIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCopyTextIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbCopyTextIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbCopyTextIcon.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.DisableCopiedText;
            this.pbCopyTextIcon.Location = new System.Drawing.Point(1072, 47);
            this.pbCopyTextIcon.Name = "pbCopyTextIcon";
            this.pbCopyTextIcon.Size = new System.Drawing.Size(21, 24);
            this.pbCopyTextIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCopyTextIcon.TabIndex = 22;
            this.pbCopyTextIcon.TabStop = false;
            // 
            // TransparencyIcon
            // 
            this.TransparencyIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.TransparencyIcon.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.MicrosoftTeams_image__6_;
            this.TransparencyIcon.Location = new System.Drawing.Point(259, 37);
            this.TransparencyIcon.Name = "TransparencyIcon";
            this.TransparencyIcon.Size = new System.Drawing.Size(49, 51);
            this.TransparencyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.TransparencyIcon.TabIndex = 24;
            this.TransparencyIcon.TabStop = false;
            // 
            // CopyText_Button
            // 
            this.CopyText_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CopyText_Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.CopyText_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CopyText_Button.Enabled = false;
            this.CopyText_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.CopyText_Button.FlatAppearance.BorderSize = 0;
            this.CopyText_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CopyText_Button.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CopyText_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(165)))), ((int)(((byte)(165)))));
            this.CopyText_Button.Location = new System.Drawing.Point(1051, 35);
            this.CopyText_Button.Name = "CopyText_Button";
            this.CopyText_Button.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CopyText_Button.Size = new System.Drawing.Size(174, 53);
            this.CopyText_Button.TabIndex = 21;
            this.CopyText_Button.Text = "Copy Text     ";
            this.CopyText_Button.UseVisualStyleBackColor = false;
            this.CopyText_Button.Click += new System.EventHandler(this.CopyText_Button_Click);
            // 
            // FontSizePanel
            // 
            this.FontSizePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.FontSizePanel.Controls.Add(this.pbTextZoomIn);
            this.FontSizePanel.Controls.Add(this.pbTextZoomOut);
            this.FontSizePanel.Controls.Add(this.lbFontSize);
            this.FontSizePanel.Location = new System.Drawing.Point(89, 37);
            this.FontSizePanel.Name = "FontSizePanel";
            this.FontSizePanel.Size = new System.Drawing.Size(144, 51);
            this.FontSizePanel.TabIndex = 18;
            // 
            // pbTextZoomIn
            // 
            this.pbTextZoomIn.BackColor = System.Drawing.Color.White;
            this.pbTextZoomIn.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.Frame_37;
            this.pbTextZoomIn.Location = new System.Drawing.Point(98, 3);
            this.pbTextZoomIn.Name = "pbTextZoomIn";
            this.pbTextZoomIn.Size = new System.Drawing.Size(43, 45);
            this.pbTextZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTextZoomIn.TabIndex = 23;
            this.pbTextZoomIn.TabStop = false;
            this.pbTextZoomIn.Click += new System.EventHandler(this.pbTextZoomIn_Click);
            // 
            // pbTextZoomOut
            // 
            this.pbTextZoomOut.BackColor = System.Drawing.Color.White;
            this.pbTextZoomOut.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.Frame_39;
            this.pbTextZoomOut.Location = new System.Drawing.Point(3, 3);
            this.pbTextZoomOut.Name = "pbTextZoomOut";
            this.pbTextZoomOut.Size = new System.Drawing.Size(43, 45);
            this.pbTextZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTextZoomOut.TabIndex = 20;
            this.pbTextZoomOut.TabStop = false;
            this.pbTextZoomOut.Click += new System.EventHandler(this.pbTextZoomOut_Click);
            // 
            // lbFontSize
            // 
            this.lbFontSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.lbFontSize.Font = new System.Drawing.Font("Calibri Light", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFontSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbFontSize.Location = new System.Drawing.Point(45, 2);
            this.lbFontSize.Name = "lbFontSize";
            this.lbFontSize.Size = new System.Drawing.Size(53, 45);
            this.lbFontSize.TabIndex = 16;
            this.lbFontSize.Text = "16";
            this.lbFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainBodyPanel
            // 
            this.MainBodyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainBodyPanel.AutoSize = true;
            this.MainBodyPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.MainBodyPanel.Controls.Add(this.pbCopyTextIcon);
            this.MainBodyPanel.Controls.Add(this.lblCharacterCount);
            this.MainBodyPanel.Controls.Add(this.TransparencyIcon);
            this.MainBodyPanel.Controls.Add(this.textboxpanel);
            this.MainBodyPanel.Controls.Add(this.CopyText_Button);
            this.MainBodyPanel.Controls.Add(this.TransparencySliderPanel);
            this.MainBodyPanel.Controls.Add(this.FontSizePanel);
            this.MainBodyPanel.Controls.Add(this.pbTextAligner);
            this.MainBodyPanel.Location = new System.Drawing.Point(0, 94);
            this.MainBodyPanel.Name = "MainBodyPanel";
            this.MainBodyPanel.Size = new System.Drawing.Size(1258, 599);
            this.MainBodyPanel.TabIndex = 6;
            // 
            // TransparencySliderPanel
            // 
            this.TransparencySliderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.TransparencySliderPanel.Controls.Add(this.TransparencySliderControl);
            this.TransparencySliderPanel.Location = new System.Drawing.Point(304, 37);
            this.TransparencySliderPanel.Name = "TransparencySliderPanel";
            this.TransparencySliderPanel.Size = new System.Drawing.Size(242, 51);
            this.TransparencySliderPanel.TabIndex = 23;
            // 
            // TransparencySliderControl
            // 
            this.TransparencySliderControl.Location = new System.Drawing.Point(4, 7);
            this.TransparencySliderControl.Name = "TransparencySliderControl";
            this.TransparencySliderControl.Size = new System.Drawing.Size(239, 41);
            this.TransparencySliderControl.TabIndex = 25;
            this.TransparencySliderControl.Text = "elementHost1";
            this.TransparencySliderControl.Child = this.speechBoxTransperncySlider1;
            // 
            // pbTextAligner
            // 
            this.pbTextAligner.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbTextAligner.Image = global::GalraNo.Mobile.D2d.Windows.Properties.Resources.TextSizeImage;
            this.pbTextAligner.Location = new System.Drawing.Point(32, 37);
            this.pbTextAligner.Name = "pbTextAligner";
            this.pbTextAligner.Size = new System.Drawing.Size(51, 51);
            this.pbTextAligner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTextAligner.TabIndex = 11;
            this.pbTextAligner.TabStop = false;
            // 
            // SpeechBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1255, 729);
            this.Controls.Add(this.MainBodyPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(780, 550);
            this.Name = "SpeechBox";
            this.Text = "SpeechboxScreen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SpeechBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BodyPanelBorder_Paint);
            this.Resize += new System.EventHandler(this.SpeechBox_Resize);
            this.textboxpanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NGLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCloseImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopyTextIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransparencyIcon)).EndInit();
            this.FontSizePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTextZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextZoomOut)).EndInit();
            this.MainBodyPanel.ResumeLayout(false);
            this.TransparencySliderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTextAligner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblCharacterCount;
        private System.Windows.Forms.Panel textboxpanel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pbCloseImage;
        private System.Windows.Forms.PictureBox NGLogo;
        /// <summary>
        /// Docked at the top. Its Paint and MouseMove handlers draw its border and drag the form.
        /// </summary>
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pbTextAligner;
        /// <summary>
        /// Its text is the authoritative current font size, which the zoom handlers parse with
        /// Convert.ToInt32.
        /// </summary>
        private System.Windows.Forms.Label lbFontSize;
        private System.Windows.Forms.Panel FontSizePanel;
        /// <summary>
        /// Its look is switched between disabled, enabled and copied states by
        /// SpeechboxTextChanged, CopyText_Button_Click and copiedTimer_Tick.
        /// </summary>
        private System.Windows.Forms.Button CopyText_Button;
        private System.Windows.Forms.PictureBox pbCopyTextIcon;
        private System.Windows.Forms.PictureBox pbTextZoomOut;
        private System.Windows.Forms.PictureBox pbTextZoomIn;
        private System.Windows.Forms.PictureBox TransparencyIcon;
        /// <summary>
        /// Hosts spellCheckRichTextBoxControl. The dispatcher of its Child is the one that
        /// insertion and activation work is queued on.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost speechBoxWPFControl;
        /// <summary>
        /// Resized by ResizeControl on every form resize, scaled from its bounds recorded at Load.
        /// </summary>
        private System.Windows.Forms.Panel MainBodyPanel;
        private System.Windows.Forms.Panel TransparencySliderPanel;
        /// <summary>
        /// Hosts the WPF transparency slider inside TransparencySliderPanel.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost TransparencySliderControl;
        private SpeechBoxTransperncySlider speechBoxTransperncySlider1;
        private GalraNo.Mobile.D2d.Windows.SpeechBoxControls.SpellCheckRichTextBoxControl spellCheckRichTextBoxControl;
    }
}
