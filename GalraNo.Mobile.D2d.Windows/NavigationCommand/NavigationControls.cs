/*
 * Executes numeric navigation commands from the phone against either the speech box form or the
 * foreground editor. NavigationCall converts the command string to NavigationShortKey and switches
 * on it. Some cases send fixed keystrokes with SendKeys whatever the target. Most check
 * GetActiveProcess._isSetTargetWindowEnabled and either call the matching SpeechBox method or pass
 * the command, a CommandGroupType and any search text to NavigationCommandManger. The speech box
 * instance is created during construction, so it exists before any command arrives, and failures
 * are logged rather than thrown.
 */
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Forms;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Reflection;
using System.Threading;
using NavigationShortKey = GalraNo.Mobile.D2d.CommanEntity.Enum.NavigationShortKey;

namespace GalraNo.Mobile.D2d.Windows.NavigationCommand
{
    /// <summary>
    /// Used by OnMessageStream for command frames; its fields are set once in the constructor and
    /// no state is kept between calls.
    /// </summary>
    public class NavigationControls : INavigationControls
    {
        private readonly ISeriLogger logger;
        /// <summary>
        /// A SpeechBox built by this class itself, separate from the instance OnMessageStream
        /// creates; speech box commands handled here act on this object.
        /// </summary>
        private SpeechBox _SpeechboxScreen;
        /// <summary>
        /// Handles the editor path; each call names a group such as Word or Sentence and passes the
        /// raw command so the group can tell its members apart.
        /// </summary>
        private NavigationCommandManger navigationCommandManger;

        /// <summary>
        /// Passed on to the SpeechBox constructor.
        /// </summary>
        private readonly SpeechBoxCommandHandler _speechBoxCommandHandler;

        /// <summary>
        /// constructor[to load classes and modules that are required by this class]
        /// </summary>
        public NavigationControls(ISeriLogger logger, SpeechBoxCommandHandler speechBoxCommandHandler)
        {
            this.logger = logger;

            this._speechBoxCommandHandler = speechBoxCommandHandler;

            navigationCommandManger = new NavigationCommandManger(logger);

            InitializeSpeechBoxThread();
        }

        private void InitializeSpeechBoxThread()
        {
            // Windows Forms controls need a single-threaded apartment, so the form is created on a
            // dedicated STA thread; Join blocks the constructor until _SpeechboxScreen is set.
            Thread forThSpeechBox = new Thread(new ThreadStart(() => _SpeechboxScreen = new SpeechBox(logger, _speechBoxCommandHandler)));
            forThSpeechBox.SetApartmentState(ApartmentState.STA);
            forThSpeechBox.IsBackground = true;
            forThSpeechBox.Start();
            forThSpeechBox.Join();
        }

        /// <summary>
        /// To navigate in editors
        /// </summary>
        /// <param name="KeyStrokeCmd"></param>
        public void NavigationCall(string KeyStrokeCmd, string searchText)
        {
            try
            {
                // The raw command is logged before parsing, so values that fail conversion still
                // appear in the log.
                logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, GetType().Name, KeyStrokeCmd);
                // Convert.ToInt32 throws for non-numeric text, which the catch logs, and a null
                // string converts to 0. A number matching no case below does nothing.
                switch ((NavigationShortKey)Convert.ToInt32(KeyStrokeCmd))
                {
                    // With the speech box as target, Ctrl+A is sent to whichever window has focus;
                    // in an editor the Select group handles it.
                    case NavigationShortKey.SELECTALL:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            System.Windows.Forms.SendKeys.SendWait("^{a}");
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Select, KeyStrokeCmd, "");
                        break;

                    // Opens the speech box regardless of the current target; OnMessageStream drops
                    // this command while the box is already open.
                    case NavigationShortKey.OpenSpeechBox:
                        LaunchScreen.OpenSpeechBox("Speech Box opened by Command");
                        break;

                    // Page Up, Page Down, Ctrl+Home and Ctrl+End go straight to the focused window
                    // whatever the target, and SendWait returns only after the keys are processed.
                    case NavigationShortKey.SCROLLUP:
                        System.Windows.Forms.SendKeys.SendWait("{PGUP}");
                        break;

                    case NavigationShortKey.SCROLLDOWN:
                        System.Windows.Forms.SendKeys.SendWait("{PGDN}");
                        break;

                    case NavigationShortKey.BEGINDOCUMENT:
                        System.Windows.Forms.SendKeys.SendWait("^{HOME}");
                        break;

                    case NavigationShortKey.ENDDOCUMENT:
                        System.Windows.Forms.SendKeys.SendWait("^{END}");
                        break;

                    // Field moves use the speech box's own field selection; in an editor the Field
                    // group works out the direction from KeyStrokeCmd.
                    case NavigationShortKey.PreviousField:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectPreviousField();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Field, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.NextField:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectNextField();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Field, KeyStrokeCmd, "");
                        break;

                    // Empty searchText makes this a no-op. The speech box receives the word
                    // lower-cased, while the editor path gets it unchanged.
                    case NavigationShortKey.SelectWord:
                        if (!string.IsNullOrEmpty(searchText))
                        {
                            if (GetActiveProcess._isSetTargetWindowEnabled)
                                _SpeechboxScreen.SelectWord(searchText.ToLower());
                            else
                                navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Word, KeyStrokeCmd, searchText);
                        }
                        break;

                    // Next-word and previous-word selection pass searchText to the Word group even
                    // when it is empty, unlike SelectWord.
                    case NavigationShortKey.SelectNext:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectNextWord();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Word, KeyStrokeCmd, searchText);
                        break;

                    case NavigationShortKey.SelectPrevious:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectPreviousWord();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Word, KeyStrokeCmd, searchText);
                        break;

                    // Insert commands need a target word, and without one nothing happens; both
                    // use the Cursor group on the editor path.
                    case NavigationShortKey.InsertAfter:
                        if (!string.IsNullOrEmpty(searchText))
                        {
                            if (GetActiveProcess._isSetTargetWindowEnabled)
                                _SpeechboxScreen.InsertAfter(searchText.ToLower());
                            else
                                navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Cursor, KeyStrokeCmd, searchText);
                        }
                        break;

                    case NavigationShortKey.InsertBefore:
                        if (!string.IsNullOrEmpty(searchText))
                        {
                            if (GetActiveProcess._isSetTargetWindowEnabled)
                                _SpeechboxScreen.InsertBefore(searchText.ToLower());
                            else
                                navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Cursor, KeyStrokeCmd, searchText);
                        }
                        break;

                    // Sentence commands for cursor moves, selection and deletion all share the
                    // Sentence group; KeyStrokeCmd tells them apart and no search text is passed.
                    case NavigationShortKey.CursorBeginSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.BeginningOfSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    // Moves to the end of the sentence, in the speech box or through the Sentence
                    // group.
                    case NavigationShortKey.CursorEndSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.EndOfSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.SelectCurrentSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectCurrentSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.SelectNextSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectNextSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.SelectPreviousSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectPreviousSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    // Deletion in the speech box happens inside the form; in an editor the
                    // Sentence group performs it from the same command number.
                    case NavigationShortKey.DeleteCurrentSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeleteCurrentSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.DeleteNextSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeleteNextSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.DeletePreviousSentence:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeletePreviousSentence();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Sentence, KeyStrokeCmd, "");
                        break;

                    // Paragraph commands follow the same split as the sentence ones, using the
                    // Paragraph group.
                    case NavigationShortKey.CursorBeginParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.CursorBeginningOfParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.CursorEndParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.CursorEndParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    // Selection and deletion variants for paragraphs act on the current, next or
                    // previous paragraph.
                    case NavigationShortKey.SelectCurrentParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectCurrentParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.SelectNextParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectNextParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.SelectPreviousParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.SelectPreviousParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    // Deletes the current paragraph, in the form or through the Paragraph group.
                    case NavigationShortKey.DeleteCurrentParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeleteCurrentParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.DeleteNextParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeleteNextParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    case NavigationShortKey.DeletePreviousParagraph:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.DeletePreviousParagraph();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Paragraph, KeyStrokeCmd, "");
                        break;

                    // Delete and the clipboard shortcuts are sent as keystrokes to the focused
                    // window whatever the target; in SendKeys ^ is Ctrl and the parentheses apply
                    // it to the enclosed key.
                    case NavigationShortKey.DeleteSelection:
                        System.Windows.Forms.SendKeys.SendWait("{DELETE}");
                        break;

                    case NavigationShortKey.PasteSelection:
                        System.Windows.Forms.SendKeys.SendWait("^(v)");
                        break;

                    case NavigationShortKey.CopySelection:
                        System.Windows.Forms.SendKeys.SendWait("^(c)");
                        break;

                    case NavigationShortKey.CutSelection:
                        System.Windows.Forms.SendKeys.SendWait("^(x)");
                        break;

                    // A Down arrow key clears the selection.
                    case NavigationShortKey.UnSelect:
                        System.Windows.Forms.SendKeys.SendWait("{DOWN}");
                        break;

                    // Upper and lower case both use the CapsLock group on the editor path; the
                    // command number selects which change is made.
                    case NavigationShortKey.UppercaseSelection:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.TextUpperCase();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.CapsLock, KeyStrokeCmd, "");
                        break;

                    // Lower-casing mirrors the upper-case branch above.
                    case NavigationShortKey.LowercaseSelection:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.TextLowerCase();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.CapsLock, KeyStrokeCmd, "");
                        break;

                    // Undo uses the speech box's own history when it is the target.
                    case NavigationShortKey.UNDO:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.Undo();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Undo, KeyStrokeCmd, "");
                        break;

                    // Toggle case has its own Toggle group on the editor path.
                    case NavigationShortKey.TOGGLECASE:
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                            _SpeechboxScreen.TextToggleCase();
                        else
                            navigationCommandManger.CommandInstanceCreator(GalraNo.Mobile.D2d.CommanEntity.Enum.CommandGroupType.Toggle, KeyStrokeCmd, "");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, keystroke sending or the command handlers is logged
                // with its stack trace and not rethrown, so one bad command leaves the stream
                // running.
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
