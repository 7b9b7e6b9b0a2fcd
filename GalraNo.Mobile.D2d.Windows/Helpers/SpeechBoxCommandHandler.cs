/*
 * Carries out voice-driven editing commands on the RichTextBox held in a
 * SpellCheckRichTextBoxControl. The commands select, delete or move the caret by sentence or by
 * paragraph, jump between bracketed fields, find words, change letter case and undo. Each public
 * command runs its work through the control's dispatcher. Most of them read the whole text and the
 * caret's character index, split the text at the caret, and pass the two halves to a private
 * helper that returns start and end indexes in an IndexorDto. The command then turns those indexes
 * into TextPointers by offset from the document start and selects, moves the caret, or deletes by
 * sending keystrokes. Word commands share a static search word set by SelectWord, and sentence
 * detection relies on the abbreviation list loaded in the constructor.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.SpeechBoxControls;
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.Windows.Documents;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    /// <summary>
    /// Implements ISpeechBoxCommandHandler. Indexes into TextRange.Text show each paragraph break
    /// as the two characters \r\n. GetPositionAtOffset instead counts element-edge symbols, which
    /// for plain Paragraph and Run content means four symbols at each break. The helpers bridge the
    /// two in one of two ways: they count each \r and \n a second time, or they widen every
    /// Environment.NewLine to a four-character block. They then add 2 for the two opening symbols
    /// before the first character.
    /// </summary>
    public class SpeechBoxCommandHandler : ISpeechBoxCommandHandler
    {
        /// <summary>
        /// Fetched once at construction. The abbreviations become the alternatives of a negative
        /// lookbehind in the sentence-end pattern, so a '.', ':', '?' or '!' right after one of
        /// them does not end a sentence. They are also compared, ignoring case, against the word
        /// that straddles the caret.
        /// </summary>
        private readonly List<string> _abbreviations;
        /// <summary>
        /// Receives method name, type name, message and stack trace from the catch blocks that log.
        /// </summary>
        private readonly ISeriLogger _logger;
        /// <summary>
        /// Search word for SelectNextWord and SelectPreviousWord. Because it is static, every
        /// instance of the handler shares one value. SelectWord sets it, and both word methods
        /// lowercase it in place before matching it against the lowercased text.
        /// </summary>
        private static string _wordtoSearch;

        #region Constructor
        /// <summary>
        /// Takes the abbreviation list from the AbbreviationsHandler singleton and keeps the
        /// logger. Both fields are readonly, so this instance keeps the same list reference for its
        /// whole life.
        /// </summary>
        public SpeechBoxCommandHandler(ISeriLogger logger)
        {
            // Get a singleton instance of AbbreviationsHandler
            AbbreviationsHandler abbreviationsHandler = AbbreviationsHandler.Instance;
            // Get the list of abbreviations
            _abbreviations = abbreviationsHandler.GetAbbreviations();
            _logger = logger;
        }

        #endregion

        #region Sentence Related Commands
        /// <summary>
        /// Selects the sentence around the caret. CurrentSentencePointers works out the bounds: the
        /// sentence starts just after the last terminator before the caret and ends just after the
        /// first terminator following it.
        /// </summary>
        public void SelectCurrentSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            // The work is queued on the control's dispatcher at DataBind priority, so it runs on
            // the thread that owns the RichTextBox, and this method returns before the selection
            // changes. Every command in the file follows this pattern.
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    // A non-empty selection is first collapsed with a Left keystroke, so the caret
                    // read below is a single point. SendWait sends keys to whichever control has
                    // keyboard focus, so this acts on the box only while the box is focused.
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    // The text and the caret index both come from TextRange.Text, so the caret
                    // index is a valid split point in content. If reading the caret fails, it
                    // comes back as -1, the Substring below throws, and the catch handles it.
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    // The two halves add up to the full text, which lets the helper turn an index
                    // found in the second half into a whole-text index by adding the first half's
                    // length.
                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Example: for "Hi there. How are you? Fine." with the caret after "Ho" (index
                    // 12), the last '.' before the caret is at 8 and the '?' after it is at 9
                    // within the second half. That gives StartIndex 9 and EndIndex 12 + 9 + 1 =
                    // 22, which covers " How are you?".
                    IndexorDto selectionPointers = CurrentSentencePointers(FirstPart, SecondPart, richtextBox);
                    // Both indexes are shifted by 2 to step past the opening symbols of the first
                    // paragraph and run that come before the first character. In the example, 9
                    // and 22 become offsets 11 and 24.
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    // GetPositionAtOffset returns null when the offset lies beyond the content. In
                    // that case nothing is selected and the box only gets focus.
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);

                    }
                }
                catch (Exception)
                {
                    // Any failure here, including a helper that rethrows or a Substring that goes
                    // out of range, only refocuses the box; nothing is logged at this level.
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Uses the same sentence bounds as SelectCurrentSentence. After selecting the range it
        /// sends a Delete keystroke, so the removal goes through the box's own key handling rather
        /// than a direct edit of the document.
        /// </summary>
        public void DeleteCurrentSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Both bounds come from the widened text, so a line break inside the sentence
                    // counts four characters, matching the symbols the delete will span.
                    IndexorDto selectionPointers = CurrentSentencePointers(FirstPart, SecondPart, richtextBox);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);

                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                        // The Delete keystroke removes the range only if the box still has
                        // keyboard focus when SendWait runs.
                        System.Windows.Forms.SendKeys.SendWait("{DEL}");
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));

        }
        /// <summary>
        /// Moves the caret to the start of the sentence around the caret without selecting
        /// anything. The helper has already skipped any leading widened line breaks, so the caret
        /// lands on the first text of the sentence's line.
        /// </summary>
        public void BeginningOfSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // EndIndex is computed and null-checked here even though only tp1 is used. As
                    // a result, an end offset past the document leaves the caret where it was.
                    IndexorDto selectionPointers = CurrentSentencePointers(FirstPart, SecondPart, richtextBox);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;

                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Moves the caret just past the terminator that ends the current sentence. When no
        /// terminator follows the caret, it moves near the end of the text instead.
        /// </summary>
        public void EndOfSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }

                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Example: in "Hi there. How are you? Fine." with the caret after "Ho",
                    // EndIndex 22 puts the caret at offset 24, right after the '?'.
                    IndexorDto selectionPointers = CurrentSentencePointers(FirstPart, SecondPart, richtextBox);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp2;
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Selects the last complete sentence before the caret. PreviousSentencePointers uses only
        /// the text before the caret and takes the span between the last two terminators in it.
        /// </summary>
        public void SelectPreviousSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);

                    // Example: with "One. Two. Thr" before the caret, the terminators are at 3 and
                    // 8, so StartIndex is 4 and EndIndex is 9, the text " Two.". With no
                    // terminator before the caret, the helper returns the IndexorDto unchanged
                    // from construction.
                    IndexorDto selectionPointers = PreviousSentencePointers(FirstPart);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Selects the sentence after the one holding the caret. NextSentencePointers starts it
        /// just after the first terminator following the caret and ends it just after the next
        /// terminator.
        /// </summary>
        public void SelectNextSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }

                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Example: for "A. B. C." with the caret at index 0, the terminators after the
                    // caret are at 1, 4 and 7. That gives StartIndex 2 and EndIndex 5, the text "
                    // B.".
                    IndexorDto selectionPointers = NextSentencePointers(FirstPart, SecondPart, richtextBox);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Deletes the sentence that NextSentencePointers finds after the caret. It selects the
        /// sentence first, then sends a Delete keystroke.
        /// </summary>
        public void DeleteNextSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    IndexorDto selectionPointers = NextSentencePointers(FirstPart, SecondPart, richtextBox);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);

                    // Deletion needs both indexes above zero. The -1 pair from the helper's
                    // IndexOutOfRangeException handler, or a zero index, leaves the text untouched
                    // and only refocuses the box.
                    if (selectionPointers.StartIndex > 0 && selectionPointers.EndIndex > 0)
                    {
                        if (tp1 == null || tp2 == null)
                        {
                            richtextBox.speechtextbox.Focus();
                        }
                        else
                        {
                            richtextBox.speechtextbox.CaretPosition = tp1;
                            richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                            System.Windows.Forms.SendKeys.SendWait("{DEL}");
                        }
                    }
                    else
                    {
                        richtextBox.speechtextbox.Focus();
                    }

                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Deletes the last complete sentence before the caret, using the same bounds as
        /// SelectPreviousSentence.
        /// </summary>
        public void DeletePreviousSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);
                    string FirstPart = content.Substring(0, pos);

                    IndexorDto selectionPointers = PreviousSentencePointers(FirstPart);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    // Because both indexes must be positive, nothing is deleted when the previous
                    // sentence begins at the very start of the text (StartIndex 0).
                    if (selectionPointers.StartIndex > 0 && selectionPointers.EndIndex > 0)
                    {
                        if (tp1 == null || tp2 == null)
                        {
                            richtextBox.speechtextbox.Focus();
                        }
                        else
                        {
                            richtextBox.speechtextbox.CaretPosition = tp1;
                            richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                            System.Windows.Forms.SendKeys.SendWait("{DEL}");
                        }
                    }
                    else
                    {
                        richtextBox.speechtextbox.Focus();
                    }

                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));

        }
        #endregion

        #region Paragraph Related Commands
        /// <summary>
        /// Selects the line the caret is on, from the first character after the preceding line
        /// break to the last character before the next one. CurrentParagraphPointers computes these
        /// bounds on the halves without widening them.
        /// </summary>
        public void SelectCurrentParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Example: the text is "Ab", a line break, "Cd ef" and a line break, with the
                    // caret after "Cd" (index 6). The helper returns 6 and 11, and after the +2
                    // shift these land on the C and just after the f.
                    IndexorDto selectionPointers = CurrentParagraphPointers(FirstPart, SecondPart);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);

                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Deletes the text of the caret's line. The line break after it lies outside the range, so
        /// an empty line remains where the text was.
        /// </summary>
        public void DeleteCurrentParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // The bounds do not depend on any sentence terminator, only on the line breaks
                    // around the caret.
                    IndexorDto selectionPointers = CurrentParagraphPointers(FirstPart, SecondPart);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                        System.Windows.Forms.SendKeys.SendWait("{DEL}");
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Moves the caret to the end of the current line's text, just before its line break.
        /// </summary>
        public void CursorEndParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    // Only EndIndex is used here, but a null StartIndex pointer still cancels the
                    // move.
                    IndexorDto selectionPointers = CurrentParagraphPointers(FirstPart, SecondPart);

                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);

                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp2;
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Moves the caret to the first character of the current line. In the "Ab" / "Cd ef"
        /// example that is offset 8.
        /// </summary>
        public void CursorBeginningOfParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);
                    string SecondPart = content.Substring(pos);

                    IndexorDto selectionPointers = CurrentParagraphPointers(FirstPart, SecondPart);

                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Selects the line before the caret's line. PreviousParagraphPointers needs at least one
        /// line break before the caret. Without one, its lookup of the last break throws and this
        /// command only refocuses the box.
        /// </summary>
        public void SelectPreviousParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);

                    // This command string selects the variant whose end stops before the break
                    // that follows the previous line. The helper lowercases the string before
                    // comparing it.
                    IndexorDto selectionPointers = PreviousParagraphPointers(FirstPart, "SelectPreviousParagraph");
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Deletes the previous line together with the line break that follows it. Any command
        /// string other than the select one makes the helper end the range after that break.
        /// </summary>
        public void DeletePreviousParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    string content = GetSpeechBoxText(richtextBox);
                    int pos = GetSpeechBoxCaretPosition(richtextBox);

                    string FirstPart = content.Substring(0, pos);

                    // Matching is done on the lowercased string, so the case of this literal does
                    // not matter.
                    IndexorDto selectionPointers = PreviousParagraphPointers(FirstPart, "deletepreviousparagraph");
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                        System.Windows.Forms.SendKeys.SendWait("{DEL}");
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));

        }
        /// <summary>
        /// Selects the line after the caret's line. NextParagraphPointers needs at least one line
        /// break after the caret.
        /// </summary>
        public void SelectNextParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }

                    var content = GetSpeechBoxText(richtextBox);
                    var pos = GetSpeechBoxCaretPosition(richtextBox);

                    var firstPart = content.Substring(0, pos);
                    var secondPart = content.Substring(pos);
                    // NextParagraphPointers fills this with the length of the first widened break
                    // run after the caret. Only DeleteNextParagraph uses the value.
                    int newlineLength = 0;

                    IndexorDto selectionPointers = NextParagraphPointers(firstPart, secondPart, "selectnextparagraph", richtextBox, ref newlineLength);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);

                    }
                    
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        /// <summary>
        /// Deletes the line after the caret's line together with the break that ends it, then
        /// returns the caret to the end of the original line.
        /// </summary>
        public void DeleteNextParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    var content = GetSpeechBoxText(richtextBox);
                    var pos = GetSpeechBoxCaretPosition(richtextBox);

                    var firstPart = content.Substring(0, pos);
                    var secondPart = content.Substring(pos);
                    int newlineLength = 0;

                    // Any command string other than the select one makes the range end after the
                    // second break run, so the deletion includes it.
                    IndexorDto selectionPointers = NextParagraphPointers(firstPart, secondPart, "deletenextparagraph", richtextBox, ref newlineLength);
                    var tp1 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.StartIndex + 2);
                    var tp2 = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(selectionPointers.EndIndex + 2);
                    if (tp1 == null || tp2 == null)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        richtextBox.speechtextbox.CaretPosition = tp1;
                        richtextBox.speechtextbox.Selection.Select(tp1, tp2);
                        System.Windows.Forms.SendKeys.SendWait("{DEL}");
                        // After the range is deleted, the caret is placed at StartIndex minus the
                        // break length, which is the end of the caret's original line. Example:
                        // for "P1", "P2" and "P3" on separate lines with the caret after P1,
                        // StartIndex is 6 and newlineLength is 4, so the caret goes to offset 4,
                        // right after P1.
                        var placeCaretatStart = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset((selectionPointers.StartIndex - newlineLength) + 2);
                        richtextBox.speechtextbox.CaretPosition = placeCaretatStart;
                    }
                }
                catch (Exception)
                {
                    richtextBox.speechtextbox.Focus();
                    return;
                }
            }));
        }
        #endregion

        #region Text Case Commands
        /// <summary>
        /// Replaces the selected text with its upper-case form using the current culture. With
        /// nothing selected, the box is only focused.
        /// </summary>
        public void TextUpperCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    string selectedText = richtextBox.speechtextbox.Selection.Text;
                    if (selectedText.Length == 0 || selectedText == string.Empty)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        String upper = selectedText.ToUpper();
                        // Replacing the whole string with a new one yields upper itself. Assigning
                        // Selection.Text then swaps the selected content for that string.
                        selectedText = selectedText.Replace(selectedText, upper);
                        richtextBox.speechtextbox.Selection.Text = selectedText;
                    }

                }
                catch (Exception ex)
                {

                    // Unlike the navigation commands, failures here are logged and the box is not
                    // refocused.
                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        /// <summary>
        /// Replaces the selected text with its lower-case form using the current culture. With
        /// nothing selected, the box is only focused.
        /// </summary>
        public void TextLowerCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    string selectedText = richtextBox.speechtextbox.Selection.Text;
                    if (selectedText.Length == 0 || selectedText == string.Empty)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        String lower = selectedText.ToLower();
                        selectedText = selectedText.Replace(selectedText, lower);
                        richtextBox.speechtextbox.Selection.Text = selectedText;
                    }

                }
                catch (Exception ex)
                {

                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        /// <summary>
        /// Flips the case of every letter in the selection and leaves other characters as they are.
        /// </summary>
        public void TextToggleCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    string selectedText = richtextBox.speechtextbox.Selection.Text;
                    if (selectedText.Length == 0 || selectedText == string.Empty)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        // Each letter is checked one at a time: upper-case letters go to lower
                        // case and all other letters to upper case. For "Hello 1" the result is
                        // "hELLO 1".
                        string str = new string(selectedText.Select(c => char.IsLetter(c) ? (char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c)) : c).ToArray());
                        selectedText = selectedText.Replace(selectedText, str);
                        richtextBox.speechtextbox.Selection.Text = selectedText;
                    }

                }
                catch (Exception ex)
                {

                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }

        #endregion

        #region Field Related Commands
        /// <summary>
        /// Selects the bracketed field that ends before the caret, brackets included. When the
        /// caret is before the first closing bracket, it wraps around to the last field. All
        /// lengths here count each \r and \n a second time, so they match symbol offsets.
        /// </summary>
        public void selectPreviousField(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    int endPointToSelect = 0;
                    TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                    TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                    TextRange range = new TextRange(tp1, tp2);
                    // caretPosition is the caret's symbol offset from the first character: the
                    // characters before the caret plus one more for each \r and each \n.
                    int caretPosition = (range.Text.Length + (range.Text.Count(c => c == '\r'))) + (range.Text.Count(c => c == '\n'));
                    TextRange totalRange = new TextRange(richtextBox.speechtextbox.Document.ContentStart, richtextBox.speechtextbox.Document.ContentEnd);
                    // Without any ']' in the text there is no field, so the box is only focused.
                    if (totalRange.Text.Contains("]"))
                    {
                        // After splitting on ']', every piece except the last ended where a
                        // closing bracket stood. closingPoint starts as the offset just after the
                        // first ']'.
                        String[] ArrStr = totalRange.Text.Split(']');
                        int closingPoint = (ArrStr[0].Length + (ArrStr[0].Count(c => c == '\r'))) + (ArrStr[0].Count(c => c == '\n')) + 1;
                        // The loop moves closingPoint forward one ']' at a time until it first
                        // passes the caret. It then steps back one piece to the ']' before the
                        // caret and searches backward from there for that field's '['. Example:
                        // for "[ab] x [cd] y" with the caret at the end (offset 13), closingPoint
                        // goes 4, then 11, then past 13, and stepping back gives an end of 11.
                        for (int i = 0; i < ArrStr.Length; i++)
                        {
                            // When the caret lies before the first ']' there is no earlier field.
                            // The caret offset is then moved to the text's end, so the walk finds
                            // the last field instead.
                            if (i == 0 && caretPosition < closingPoint)
                            {
                                caretPosition = totalRange.Text.Length + (totalRange.Text.Count(c => c == '\r'))
                                    + (totalRange.Text.Count(c => c == '\n'));
                            }
                            if (caretPosition < closingPoint)
                            {
                                // A caret offset of zero stops the search with nothing selected.
                                if (caretPosition == 0)
                                {
                                    break;
                                }
                                int subLength;
                                // When stepping back, pieces that contain a line break also
                                // subtract their doubled newline count. The result is the offset
                                // just after the ']' before the caret, which becomes the selection
                                // end.
                                if (ArrStr[i].Contains("\r\n"))
                                {
                                    int countOfNewLines = ((ArrStr[i].Count(c => c == '\r'))) + (ArrStr[i].Count(c => c == '\n'));
                                    closingPoint -= ArrStr[i].Length + 1 + countOfNewLines;
                                }
                                else
                                {
                                    closingPoint -= ArrStr[i].Length + 1;
                                }
                                subLength = closingPoint;
                                endPointToSelect = subLength;
                                int StartPointToSelect = 0;
                                // If stepping back reaches zero, there is no ']' before the caret.
                                // The caret goes to the document end and the search stops.
                                if (closingPoint == 0)
                                {
                                    richtextBox.speechtextbox.CaretPosition = richtextBox.speechtextbox.CaretPosition.DocumentEnd;
                                    break;
                                }
                                // Walks backward from the piece that ended at the chosen ']'. A
                                // piece without '[' is subtracted whole, so the start keeps moving
                                // back toward an earlier '['.
                                for (int j = i; j > 0; j--)
                                {
                                    try
                                    {
                                        if (ArrStr[j - 1].Contains("["))
                                        {
                                            String[] NewStr = ArrStr[j - 1].Split('[');
                                            // The text after the last '[' in that piece is the
                                            // field's inner text. Its length, plus doubled
                                            // newlines, plus 1 gives firstSubLength. The end minus
                                            // (firstSubLength + 1) lands on the '[' itself. In the
                                            // example, "cd" gives firstSubLength 3, so the start
                                            // is 11 - 4 = 7.
                                            int firstSubLength = (NewStr[NewStr.Length - 1].Length + (NewStr[NewStr.Length - 1].Count(c => c == '\r')))
                                                + (NewStr[NewStr.Length - 1].Count(c => c == '\n')) + 1;
                                            StartPointToSelect = StartPointToSelect - (-1 * (endPointToSelect - (firstSubLength + 1)));
                                            // The selection is queued as a separate dispatcher
                                            // item and runs after this outer delegate finishes.
                                            // The captured start and end are not changed
                                            // afterwards, because the breaks below leave both
                                            // loops.
                                            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                                            {
                                                var startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(StartPointToSelect + 2, LogicalDirection.Forward);
                                                var endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(endPointToSelect + 2, LogicalDirection.Forward);
                                                if (startPointer == null || endPointer == null)
                                                {
                                                    // If either offset lies past the document, a Left
                                                    // keystroke is sent and the box refocused instead of
                                                    // selecting.
                                                    System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                                                    richtextBox.speechtextbox.Focus();
                                                }
                                                else
                                                {

                                                    richtextBox.speechtextbox.Selection.Select(startPointer, endPointer);
                                                }
                                            }));
                                            break;
                                        }
                                        StartPointToSelect = StartPointToSelect - (ArrStr[j - 1].Length + 1 + ((ArrStr[j - 1].Count(c => c == '\r'))) + (ArrStr[j - 1].Count(c => c == '\n')));
                                    }
                                    catch (Exception ex)
                                    {

                                        // An exception inside the backward walk is logged, and the
                                        // walk goes on with the next earlier piece.
                                        _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                                    }
                                }
                                break;
                            }
                            else
                            {
                                // Otherwise the next piece and its ']' are added, plus that
                                // piece's doubled newlines when it has a CRLF, which moves
                                // closingPoint to just after the following closing bracket.
                                if (ArrStr[i + 1].Contains("\r\n"))
                                {
                                    int countOfNewLines = ((ArrStr[i + 1].Count(c => c == '\r'))) + (ArrStr[i + 1].Count(c => c == '\n'));
                                    closingPoint += ArrStr[i + 1].Length + 1 + countOfNewLines;
                                }
                                else
                                {
                                    closingPoint += ArrStr[i + 1].Length + 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                }
                catch (Exception ex)
                {

                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        /// <summary>
        /// Selects the next bracketed field after the caret, brackets included. When no '[' or no
        /// ']' follows the caret, it wraps to the first field in the text.
        /// </summary>
        public void SelectNextField(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        // Unlike the other commands, this one collapses a selection with a Right
                        // keystroke. The search then starts after the currently selected field, so
                        // repeated calls move forward through the fields.
                        System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                    }
                    int ExtraSpacesStartIdx = 0, NewLinesPerText = 0;
                    int StartPointerToSelect = 0, EndPonterToSelect = 0;
                    string InBetweenString = string.Empty;
                    int ExactLinesCount = 0;
                    string pl_TextBoxContent = GetSpeechBoxText(richtextBox);
                    int pl_TextBoxCaretPosition = GetSpeechBoxCaretPosition(richtextBox);
                    string firstPart = pl_TextBoxContent.Substring(0, pl_TextBoxCaretPosition);
                    string secondPart = pl_TextBoxContent.Substring(pl_TextBoxCaretPosition);

                    // The patterns "[[]" and "[]]" are regex character classes that match a
                    // literal '[' and ']'. These are the indexes of the first of each bracket
                    // after the caret, measured within the second half.
                    int firstIndex = FindFirstOccurrence(secondPart, "[[]");
                    int secondIndex = FindFirstOccurrence(secondPart, "[]]");
                    TextPointer startPointer, endPointer;
                    // With no bracket pair after the caret, the caret is moved to the document
                    // start and the text is split again there, leaving the first half empty; the
                    // first field in the whole text is then used. If the text has no '[' at all,
                    // firstIndex is -1 and Substring throws, which the catch turns into a refocus
                    // and a log entry.
                    if (firstIndex == -1 || secondIndex == -1)
                    {
                        richtextBox.speechtextbox.CaretPosition = richtextBox.speechtextbox.Document.ContentStart;
                        string pl_TextBoxContent1 = GetSpeechBoxText(richtextBox);
                        pl_TextBoxCaretPosition = GetSpeechBoxCaretPosition(richtextBox);
                        firstPart = pl_TextBoxContent1.Substring(0, pl_TextBoxCaretPosition);
                        secondPart = pl_TextBoxContent1.Substring(pl_TextBoxCaretPosition);
                        firstIndex = FindFirstOccurrence(secondPart, "[[]");
                        secondIndex = FindFirstOccurrence(secondPart, "[]]");
                        // Each bracket index gets the doubled newline count of the first half,
                        // plus that of the second half up to the '['. This turns character indexes
                        // into symbol offsets. Newlines between the brackets are added to the end
                        // as well.
                        ExtraSpacesStartIdx = firstIndex + firstPart.Length + CountNewLine(firstPart);
                        int secondBracketIdx = secondIndex + firstPart.Length + CountNewLine(firstPart);
                        NewLinesPerText = CountNewLine(secondPart.Substring(0, firstIndex));
                        InBetweenString = secondPart.Substring(firstIndex, secondIndex - firstIndex);
                        ExactLinesCount = CountNewLine(InBetweenString);
                        StartPointerToSelect = ExtraSpacesStartIdx + NewLinesPerText;
                        EndPonterToSelect = secondBracketIdx + ExactLinesCount + NewLinesPerText;
                    }
                    else if (firstIndex > secondIndex)
                    {
                        // A ']' before the next '[' means the caret sits inside a field or after
                        // an unmatched ']'. That ']' is ignored, and the closing bracket is
                        // searched again from the next '[' onward.
                        ExtraSpacesStartIdx = firstIndex + firstPart.Length + CountNewLine(firstPart);
                        InBetweenString = secondPart.Substring(firstIndex);
                        int ExtraSpacesEndIdx1 = FindFirstOccurrence(InBetweenString, "[]]");
                        int ExtraSpacesEndIdx2 = firstIndex + ExtraSpacesEndIdx1 + firstPart.Length + CountNewLine(firstPart);
                        NewLinesPerText = CountNewLine(secondPart.Substring(0, firstIndex));
                        InBetweenString = secondPart.Substring(firstIndex, ExtraSpacesEndIdx1);
                        ExactLinesCount = CountNewLine(InBetweenString);
                        StartPointerToSelect = ExtraSpacesStartIdx + NewLinesPerText;
                        EndPonterToSelect = ExtraSpacesEndIdx2 + ExactLinesCount + NewLinesPerText;
                    }
                    else
                    {
                        // This is the usual case, where the next '[' comes before the next ']'.
                        // Example: for "Name: [first] x" with the caret at 0, '[' is at 6 and ']'
                        // at 12, so StartPointerToSelect is 6 and EndPonterToSelect is 12.
                        ExtraSpacesStartIdx = firstIndex + firstPart.Length + CountNewLine(firstPart);
                        int ExtraSpacesEndIdx2 = secondIndex + firstPart.Length + CountNewLine(firstPart);
                        NewLinesPerText = CountNewLine(secondPart.Substring(0, firstIndex));

                        InBetweenString = secondPart.Substring(firstIndex, secondIndex - firstIndex);
                        ExactLinesCount = CountNewLine(InBetweenString);
                        StartPointerToSelect = ExtraSpacesStartIdx + NewLinesPerText;
                        EndPonterToSelect = ExtraSpacesEndIdx2 + ExactLinesCount + NewLinesPerText;
                    }
                    startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(StartPointerToSelect + 2);
                    // The end uses +3 rather than +2 so the range also covers the ']' character.
                    // In the example, offsets 8 and 15 select "[first]".
                    endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(EndPonterToSelect + 3);
                    richtextBox.speechtextbox.Selection.Select(startPointer, endPointer);
                }
                catch (Exception ex)
                {

                    // Errors in the field search both refocus the box and are logged.
                    richtextBox.speechtextbox.Focus();
                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        #endregion

        #region Word Related Commands
        /// <summary>
        /// Stores the word for the word commands, then queues a search. It first searches backward
        /// from the caret with SelectPreviousWord, and only when that reports no selection does it
        /// search forward with SelectNextWord. An empty word only focuses the box.
        /// </summary>
        public void SelectWord(string searchText, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            // The word is set before the search is queued. A later SelectNextWord or
            // SelectPreviousWord call, even on another instance, therefore searches for this word.
            _wordtoSearch = searchText;
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (searchText == string.Empty)
                    {
                        richtextBox.speechtextbox.Focus();
                    }
                    else
                    {
                        // It tries the previous match first and falls back to the next match when
                        // no previous match was selected.
                        if (SelectPreviousWord(wpfControl, richtextBox))
                        {

                        }
                        else
                        {
                            // SelectPreviousWord runs its search with Dispatcher.Invoke, which
                            // waits for the work to finish, so its result is known by the time
                            // this branch is chosen.
                            SelectNextWord(wpfControl, richtextBox);
                        }
                    }
                }
                catch (Exception ex)
                {

                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        /// <summary>
        /// Selects the first occurrence of the stored word whose end lies after the caret, wrapping
        /// to the first occurrence when none does. Matching ignores case because both the text and
        /// the word are lowercased. Offsets count each \r and \n a second time to match symbol
        /// offsets.
        /// </summary>
        public bool SelectNextWord(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            try
            {
                // A null or empty search word returns false without touching the box.
                if (string.IsNullOrEmpty(_wordtoSearch))
                {
                    return false;
                }
                _wordtoSearch = _wordtoSearch.ToLower();
                bool selectnextFieldResponse = false;
                // The search is queued with BeginInvoke, unlike the Invoke used in
                // SelectPreviousWord, so this method does not wait for it to run.
                wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                {
                    try
                    {
                        if (_wordtoSearch == string.Empty)
                        {
                            richtextBox.speechtextbox.Focus();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                            {
                                // The two Right keystrokes collapse a selection to its end and
                                // then move one character further. The caret offset then lies past
                                // the current match, so the loop picks a later one.
                                System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                                System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                            }
                            int startPointToSelect = 0;
                            TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                            TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                            TextRange range = new TextRange(tp1, tp2);
                            int caretPosition = range.Text.Length + (range.Text.Count(c => c == '\r'))
                                + (range.Text.Count(c => c == '\n'));
                            TextRange totalRange = new TextRange(richtextBox.speechtextbox.Document.ContentStart, richtextBox.speechtextbox.Document.ContentEnd);
                            string selectedText = totalRange.Text.ToLower();
                            if (selectedText.Contains(_wordtoSearch))
                            {
                                // Splitting on the word leaves the text between occurrences.
                                // Adding piece i + 1 plus the word's length moves
                                // firstSentencelength from the end of one occurrence to the end of
                                // the next.
                                String[] Arr = selectedText.Split(new string[] { _wordtoSearch }, StringSplitOptions.None);
                                int firstSentencelength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                    + (Arr[0].Count(c => c == '\n')) + _wordtoSearch.Length;
                                // Example: in "the cat and the dog", searching "the" with the
                                // caret at 5, the first end is 3. Since 5 is not below it, the
                                // piece " cat and " (9) and the word (3) are added to get 15, and
                                // offsets 14 to 17 select the second "the", which starts at index
                                // 12.
                                for (int i = 0; i < Arr.Length; i++)
                                {
                                    if (i == Arr.Length - 1)
                                    {
                                        // Reaching the last piece means no occurrence ends after
                                        // the caret. Setting caretPosition to 1 and resetting to
                                        // the first occurrence's end makes this pass select the
                                        // first match, so the search wraps around.
                                        caretPosition = 1;
                                        firstSentencelength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                            + (Arr[0].Count(c => c == '\n')) + _wordtoSearch.Length;
                                    }
                                    if (caretPosition < firstSentencelength)
                                    {
                                        startPointToSelect = firstSentencelength - _wordtoSearch.Length;
                                        // The selection happens in a further queued item. The
                                        // captured offsets are final because the loop breaks right
                                        // after queuing.
                                        wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                                        {
                                            var startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(startPointToSelect + 2, LogicalDirection.Forward);
                                            var endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(firstSentencelength + 2, LogicalDirection.Forward);
                                            if (startPointer == null || endPointer == null)
                                            {
                                                richtextBox.speechtextbox.Focus();
                                            }
                                            else
                                            {
                                                richtextBox.speechtextbox.Selection.Select(startPointer, endPointer);
                                                selectnextFieldResponse = true;
                                            }
                                        }));
                                        break;
                                    }
                                    else
                                    {
                                        // Pieces with a CRLF pair add their \r and \n count again,
                                        // matching the doubling used for caretPosition.
                                        if (Arr[i + 1].Contains("\r\n"))
                                        {
                                            int countOfNewLines = (Arr[i + 1].Count(c => c == '\r')) + (Arr[i + 1].Count(c => c == '\n'));
                                            firstSentencelength += Arr[i + 1].Length + _wordtoSearch.Length + countOfNewLines;
                                        }
                                        else
                                        {
                                            firstSentencelength += Arr[i + 1].Length + _wordtoSearch.Length;
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // When the word does not occur, focus goes to the outer control
                                // rather than to the inner box.
                                richtextBox.Focus();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                        // The error is logged and rethrown from the queued delegate. It therefore
                        // propagates through the dispatcher's processing, not into this method's
                        // catch block.
                        throw;
                    }
                }));
                return selectnextFieldResponse;
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                // An exception before the work is queued is logged and reported as true.
                return true;
            }
        }
        /// <summary>
        /// Selects the nearest occurrence of the stored word that ends at or before the caret,
        /// wrapping to the last occurrence when none does, and returns whether a selection was
        /// made. Both the search and the selection run through Dispatcher.Invoke, so the flag is
        /// set before this method returns.
        /// </summary>
        public bool SelectPreviousWord(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            try
            {
                if (string.IsNullOrEmpty(_wordtoSearch))
                {
                    return false;
                }
                _wordtoSearch = _wordtoSearch.ToLower();
                bool selectPreviousFieldresponse = false;
                wpfControl.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(delegate
                {
                    try
                    {

                        if (_wordtoSearch == string.Empty)
                        {
                            richtextBox.speechtextbox.Focus();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                            {
                                // A Left keystroke collapses a selection to its start. The
                                // selected match then ends after the caret, so the occurrence
                                // before it is found.
                                System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                            }
                            int startPointToSelect = 0;
                            TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                            TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                            TextRange range = new TextRange(tp1, tp2);
                            int caretPosition = range.Text.Length + (range.Text.Count(c => c == '\r'))
                                + (range.Text.Count(c => c == '\n'));
                            TextRange totalRange = new TextRange(richtextBox.speechtextbox.Document.ContentStart, richtextBox.speechtextbox.Document.ContentEnd);
                            string selectedText = totalRange.Text.ToLower();
                            if (selectedText.Contains(_wordtoSearch))
                            {
                                String[] Arr = selectedText.Split(new string[] { _wordtoSearch }, StringSplitOptions.None);
                                int firstsentenceLength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                    + (Arr[0].Count(c => c == '\n')) + _wordtoSearch.Length;
                                for (int i = 0; i < Arr.Length; i++)
                                {
                                    // The loop first moves forward to the first occurrence that
                                    // ends after the caret. It then steps back by that piece and
                                    // the word's length to reach the end of the occurrence before
                                    // it.
                                    if (caretPosition < firstsentenceLength)
                                    {
                                        // A caret at the very start has no earlier match. The
                                        // caret stays at DocumentStart, the flag stays false, and
                                        // SelectWord then tries a forward search.
                                        if (caretPosition == 0)
                                        {
                                            richtextBox.speechtextbox.CaretPosition = richtextBox.speechtextbox.CaretPosition.DocumentStart;
                                            break;
                                        }
                                        else
                                        {
                                            if (Arr[i].Contains("\r\n"))
                                            {
                                                int countOfNewLines = (Arr[i].Count(c => c == '\r'))
                                                    + (Arr[i].Count(c => c == '\n'));
                                                firstsentenceLength -= Arr[i].Length + _wordtoSearch.Length + countOfNewLines;
                                            }
                                            else
                                            {
                                                firstsentenceLength -= Arr[i].Length + _wordtoSearch.Length;
                                            }
                                            // If stepping back from the first piece reaches zero
                                            // or below, no occurrence comes before the caret.
                                            // caretPosition becomes the end of the whole text,
                                            // with doubled newlines, and i = -1 plus continue
                                            // restarts the walk at piece 0, which then stops on
                                            // the last occurrence.
                                            if (i == 0 && firstsentenceLength <= 0)
                                            {
                                                caretPosition = (GetSpeechBoxText(richtextBox).Length) + (GetSpeechBoxText(richtextBox).Count(c => c == '\r'))
                                                    + (GetSpeechBoxText(richtextBox).Count(c => c == '\n'));
                                                i = -1;
                                                firstsentenceLength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                                    + (Arr[0].Count(c => c == '\n')) + _wordtoSearch.Length;
                                                continue;
                                            }
                                            // Example: in "the cat and the dog" with the caret at
                                            // 10, the forward step gives 15. Stepping back over "
                                            // cat and " and "the" gives 3, and offsets 2 to 5
                                            // select the first "the".
                                            startPointToSelect = firstsentenceLength - _wordtoSearch.Length;
                                            wpfControl.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(delegate
                                            {
                                                var startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(startPointToSelect + 2, LogicalDirection.Forward);
                                                var endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(firstsentenceLength + 2, LogicalDirection.Forward);
                                                if (startPointer == null || endPointer == null)
                                                {
                                                    richtextBox.speechtextbox.Focus();
                                                }
                                                else
                                                {
                                                    richtextBox.speechtextbox.Selection.Select(startPointer, endPointer);
                                                    // The flag is set only when both pointers exist, so
                                                    // an out-of-range offset reports no selection.
                                                    selectPreviousFieldresponse = true;
                                                }
                                            }));
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (Arr[i + 1].Contains("\r\n"))
                                        {
                                            int countOfNewLines = (Arr[i + 1].Count(c => c == '\r')) + (Arr[i + 1].Count(c => c == '\n'));
                                            firstsentenceLength += Arr[i + 1].Length + _wordtoSearch.Length + countOfNewLines;
                                        }
                                        else
                                        {
                                            firstsentenceLength += Arr[i + 1].Length + _wordtoSearch.Length;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                richtextBox.Focus();
                            }
                        }

                    }
                    catch (Exception ex)
                    {

                        _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                    }
                }));
                return selectPreviousFieldresponse;
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                // An exception before the Invoke calls is logged and reported as true, so
                // SelectWord does not fall back to SelectNextWord.
                return true;
            }
        }
        /// <summary>
        /// Puts the caret right after the first occurrence of matchWord whose end lies after the
        /// caret, wrapping to the first occurrence, without selecting it. It uses the same forward
        /// walk as SelectNextWord. The text is lowercased but matchWord is used as passed, so it
        /// has to be lower-case to match. The work is queued with BeginInvoke and is not waited
        /// for.
        /// </summary>
        public bool InsertAfter(string matchWord, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            try
            {
                bool selectnextFieldResponse = false;
                wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                        {
                            // Two Right keystrokes move past a current selection, so an occurrence
                            // that is already selected is skipped.
                            System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                            System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                        }
                        int startPointToSelect = 0;
                        TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                        TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                        TextRange range = new TextRange(tp1, tp2);
                        int caretPosition = range.Text.Length + (range.Text.Count(c => c == '\r'))
                            + (range.Text.Count(c => c == '\n'));
                        TextRange totalRange = new TextRange(richtextBox.speechtextbox.Document.ContentStart, richtextBox.speechtextbox.Document.ContentEnd);
                        string selectedText = totalRange.Text.ToLower();
                        if (selectedText.Contains(matchWord))
                        {
                            String[] Arr = selectedText.Split(new string[] { matchWord }, StringSplitOptions.None);
                            int firstsentenceLength = Arr[0].Length + (Arr[0].Count(c => c == '\r')) + (Arr[0].Count(c => c == '\n')) + matchWord.Length;
                            for (int i = 0; i < Arr.Length; i++)
                            {
                                if (i == Arr.Length - 1)
                                {
                                    caretPosition = 1;
                                    firstsentenceLength = Arr[0].Length + (Arr[0].Count(c => c == '\r')) + (Arr[0].Count(c => c == '\n')) + matchWord.Length;
                                }
                                if (caretPosition < firstsentenceLength)
                                {
                                    startPointToSelect = firstsentenceLength - matchWord.Length;
                                    wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                                    {
                                        var startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(startPointToSelect + 2, LogicalDirection.Forward);
                                        var endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(firstsentenceLength + 2, LogicalDirection.Forward);
                                        if (startPointer == null || endPointer == null)
                                        {
                                            richtextBox.speechtextbox.Focus();
                                        }
                                        else
                                        {

                                            // Only the caret moves; the match is not selected.
                                            richtextBox.speechtextbox.CaretPosition = endPointer;
                                            selectnextFieldResponse = true;
                                        }
                                    }));
                                    break;
                                }
                                else
                                {
                                    if (Arr[i + 1].Contains("\r\n"))
                                    {
                                        int countOfNewLines = (Arr[i + 1].Count(c => c == '\r')) + (Arr[i + 1].Count(c => c == '\n'));
                                        firstsentenceLength += Arr[i + 1].Length + matchWord.Length + countOfNewLines;
                                    }
                                    else
                                    {
                                        firstsentenceLength += Arr[i + 1].Length + matchWord.Length;
                                    }
                                }
                            }
                        }
                        else
                        {

                            richtextBox.Focus();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                    }
                }));
                return selectnextFieldResponse;
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                return true;
            }
        }
        /// <summary>
        /// Runs the same forward search as InsertAfter but places the caret at the start of the
        /// matched word, ready for text to be typed in front of it.
        /// </summary>
        public bool InsertBefore(string matchWord, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            try
            {
                bool selectpreviousfieldresponse = false;
                wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                        {
                            System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                            System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                        }
                        int startPointToSelect = 0;
                        TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                        TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                        TextRange range = new TextRange(tp1, tp2);
                        int caretPosition = range.Text.Length + (range.Text.Count(c => c == '\r'))
                            + (range.Text.Count(c => c == '\n'));
                        TextRange totalRange = new TextRange(richtextBox.speechtextbox.Document.ContentStart, richtextBox.speechtextbox.Document.ContentEnd);
                        string selectedText = totalRange.Text.ToLower();
                        if (selectedText.Contains(matchWord))
                        {
                            String[] Arr = selectedText.Split(new string[] { matchWord }, StringSplitOptions.None);
                            int firstsentencelength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                + (Arr[0].Count(c => c == '\n')) + matchWord.Length;
                            for (int i = 0; i < Arr.Length; i++)
                            {
                                if (i == Arr.Length - 1)
                                {
                                    caretPosition = 1;
                                    firstsentencelength = Arr[0].Length + (Arr[0].Count(c => c == '\r'))
                                        + (Arr[0].Count(c => c == '\n')) + matchWord.Length;
                                }
                                if (caretPosition < firstsentencelength)
                                {
                                    startPointToSelect = firstsentencelength - matchWord.Length;
                                    wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
                                    {
                                        var startPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(startPointToSelect + 2, LogicalDirection.Forward);
                                        var endPointer = richtextBox.speechtextbox.Document.ContentStart.GetPositionAtOffset(firstsentencelength + 2, LogicalDirection.Forward);
                                        if (startPointer == null || endPointer == null)
                                        {
                                            richtextBox.speechtextbox.Focus();
                                        }
                                        else
                                        {

                                            // startPointer is the offset of the match's first
                                            // character, so text typed next goes before the word.
                                            richtextBox.speechtextbox.CaretPosition = startPointer;
                                            selectpreviousfieldresponse = true;
                                        }
                                    }));
                                    break;
                                }
                                else
                                {
                                    if (Arr[i + 1].Contains("\r\n"))
                                    {
                                        int countOfNewLines = (Arr[i + 1].Count(c => c == '\r')) + (Arr[i + 1].Count(c => c == '\n'));
                                        firstsentencelength += Arr[i + 1].Length + matchWord.Length + countOfNewLines;
                                    }
                                    else
                                    {
                                        firstsentencelength += Arr[i + 1].Length + matchWord.Length;
                                    }
                                }
                            }
                        }
                        else
                        {
                            richtextBox.Focus();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                    }
                }));
                return selectpreviousfieldresponse;
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                return true;
            }
        }
        #endregion

        #region Undo Operation
        /// <summary>
        /// Sends Ctrl+Z to the focused control. When text is selected it only collapses the
        /// selection with a Left keystroke, so undoing with a selection takes two calls.
        /// </summary>
        public void Undo(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox)
        {
            wpfControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(delegate
            {
                try
                {
                    if (!string.IsNullOrEmpty(richtextBox.speechtextbox.Selection.Text))
                    {
                        System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    }
                    else
                    {
                        // "^{z}" is SendKeys notation for Z pressed while Ctrl is held.
                        System.Windows.Forms.SendKeys.SendWait("^{z}");
                    }
                }
                catch (Exception ex)
                {

                    _logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                }
            }));
        }
        #endregion

        #region Common Helper Methods
        /// <summary>
        /// Returns the whole document text as TextRange.Text, where paragraph breaks appear as line
        /// breaks. All helper indexes are character positions in this string or in a widened copy
        /// of it.
        /// </summary>
        private string GetSpeechBoxText(SpellCheckRichTextBoxControl richtextBox)
        {
            TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
            TextPointer tp2 = richtextBox.speechtextbox.Document.ContentEnd;
            TextRange range = new TextRange(tp1, tp2);
            return range.Text;
        }
        /// <summary>
        /// Counts the characters in TextRange.Text between the document start and the caret, which
        /// is directly an index into GetSpeechBoxText's string. On failure it returns -1, which
        /// makes the callers' Substring throw.
        /// </summary>
        private int GetSpeechBoxCaretPosition(SpellCheckRichTextBoxControl richtextBox)
        {
            try
            {
                TextPointer tp1 = richtextBox.speechtextbox.Document.ContentStart;
                TextPointer tp2 = richtextBox.speechtextbox.CaretPosition;
                TextRange range = new TextRange(tp1, tp2);
                return range.Text.Length;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Counts \r and \n separately, so one CRLF counts 2. Adding this count to a character
        /// length turns it into a symbol offset for plain paragraph content.
        /// </summary>
        private static int CountNewLine(string startPositionSubstring)
        {
            return Regex.Matches(startPositionSubstring, "\\r|\\n").Count;
        }
        /// <summary>
        /// Returns character bounds, in the widened text, of the sentence around the caret.
        /// StartIndex is one past the last terminator before the caret, or 0 if there is none.
        /// EndIndex is one past the first terminator after the caret, or past the second one when
        /// the word straddling the caret is an abbreviation. Leading four-space blocks are then
        /// skipped.
        /// </summary>
        private IndexorDto CurrentSentencePointers(string firstPart, string secondPart, SpellCheckRichTextBoxControl richtextBox)
        {
            IndexorDto sentencePointers = new IndexorDto();
            try
            {
                // Construct the regular expression pattern
                string pattern = @"(?<!\b(?:" + string.Join("|", _abbreviations) + @"))[\.:?!]";

                // Environment.NewLine becomes four spaces in all three strings, so indexes match
                // symbol offsets and line breaks read as whitespace to the pattern. Because both
                // halves are widened the same way, the first half's length plus a second-half
                // index is still an index into the widened whole.
                string pl_TextBoxContent = GetSpeechBoxText(richtextBox).Replace(Environment.NewLine, "    ");
                string pl_FirstPart = firstPart.Replace(Environment.NewLine, "    ");
                string pl_SecondPart = secondPart.Replace(Environment.NewLine, "    ");
                // IgnoreCase lets the abbreviations in the lookbehind match whatever the case of
                // the text.
                MatchCollection matches = Regex.Matches(pl_FirstPart, pattern, RegexOptions.IgnoreCase);
                if (matches.Count > 0)
                {
                    int lastIndex = matches.Count - 1;
                    sentencePointers.StartIndex = matches[lastIndex].Index + 1;
                }
                else
                {
                    sentencePointers.StartIndex = 0;
                }

                int forMatchWord = 0;
                MatchCollection matchesInSecondPart = Regex.Matches(pl_SecondPart, pattern, RegexOptions.IgnoreCase);
                if (matchesInSecondPart.Count > 0)
                {
                    // The word straddling the caret is rebuilt from the text after the last space
                    // before the caret and the text before the first space after it, minus that
                    // text's last character. Example: with the caret between D and r in "Dr.
                    // Smith", the pieces are "D" and "r", joined as "Dr".
                    int spaceIndexInfirstPart = pl_FirstPart.LastIndexOf(" ");
                    int spaceIndexInSecondPart = pl_SecondPart.IndexOf(" ");
                    // With no space after the caret, the rest of the text counts as the word.
                    if (spaceIndexInSecondPart == -1) spaceIndexInSecondPart = pl_SecondPart.Length;
                    // A space right at the caret means no word straddles it, so forMatchWord stays
                    // 0.
                    if (spaceIndexInSecondPart != 0)
                    {
                        string matchWordFirstPart = pl_FirstPart.Substring(spaceIndexInfirstPart + 1);
                        string matchWordSecondPart = pl_SecondPart.Substring(0, spaceIndexInSecondPart - 1);
                        if (!string.IsNullOrEmpty(matchWordFirstPart))
                        {
                            string _replaceselection = string.Join("", matchWordFirstPart, matchWordSecondPart);
                            if (_abbreviations.Contains(_replaceselection, StringComparer.OrdinalIgnoreCase))
                            {
                                // forMatchWord 1 marks the first terminator after the caret as
                                // belonging to the abbreviation, so the match at index 1 is used
                                // for the end instead.
                                forMatchWord = 1;
                            }
                            else
                            {
                                forMatchWord = 0;
                            }
                        }
                        else
                        {
                            forMatchWord = 0;
                        }
                    }
                    // This IsMatch call does not ignore case, unlike the Matches call above. When
                    // it finds nothing, or when the only terminator belongs to the straddling
                    // abbreviation, the sentence runs to the end: combined length plus 1 minus 4.
                    // For a widened text of 20 characters that gives 17.
                    if (!Regex.IsMatch(pl_SecondPart, pattern) || (matchesInSecondPart.Count == 1 && forMatchWord == 1))
                    {
                        int finalsentencelength = pl_FirstPart.Length + pl_SecondPart.Length + 1;
                        sentencePointers.EndIndex = finalsentencelength - 4;
                    }
                    else
                    {
                        // EndIndex is one past the chosen terminator, so the terminator itself is
                        // part of the sentence.
                        sentencePointers.EndIndex = pl_FirstPart.Length + matchesInSecondPart[forMatchWord].Index + 1;
                    }


                }
                else
                {
                    // No terminator after the caret when case is ignored. The sentence then runs
                    // to the end unless the case-sensitive check does find one, in which case
                    // EndIndex is 0.
                    if (!Regex.IsMatch(pl_SecondPart, pattern))
                    {
                        int finalsentencelength = pl_FirstPart.Length + pl_SecondPart.Length + 1;
                        sentencePointers.EndIndex = finalsentencelength - 4;
                    }
                    else
                    {
                        sentencePointers.EndIndex = 0;
                    }
                }
                string sentence = pl_TextBoxContent.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                // Leading four-space blocks are dropped, so the sentence starts on text and not on
                // the line break after the previous terminator. Each pass moves StartIndex by 4.
                while (sentence.Contains("    ") && sentence.IndexOf("    ") == 0)
                {
                    sentencePointers.StartIndex += 4;
                    sentence = pl_TextBoxContent.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                }
                return sentencePointers;
            }
            catch (IndexOutOfRangeException)
            {
                // Only an IndexOutOfRangeException produces the -1 pair. A Substring range error
                // is an ArgumentOutOfRangeException and goes to the general handler below, which
                // logs it and rethrows to the command.
                sentencePointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }

            return sentencePointers;
        }
        /// <summary>
        /// Returns the sentence-terminator matches in input, not split pieces. It uses the same
        /// abbreviation-aware pattern as CurrentSentencePointers and ignores case.
        /// </summary>
        private MatchCollection SplitString(string input)
        {
            // Construct the regular expression pattern
            string pattern = @"(?<!\b(?:" + string.Join("|", _abbreviations) + @"))[\.:?!]";
            MatchCollection matches = Regex.Matches(input, pattern, RegexOptions.IgnoreCase);
            return matches;
        }
        /// <summary>
        /// Returns the bounds, in the widened text before the caret, of the last complete sentence
        /// there. The sentence ends one past the last terminator and starts one past the terminator
        /// before that.
        /// </summary>
        private IndexorDto PreviousSentencePointers(string firstPart)
        {
            IndexorDto sentencePointers = new IndexorDto();
            try
            {
                // Widening matches the other helpers, so the returned indexes line up with symbol
                // offsets after the +2 shift.
                string pl_FirstPart = firstPart.Replace(Environment.NewLine, "    ");
                MatchCollection matches = SplitString(pl_FirstPart);
                string sentence = pl_FirstPart;
                if (matches.Count > 0)
                {
                    int lastIndex = matches.Count - 1;
                    // With only one terminator before the caret, the start is 0, so the previous
                    // sentence can be the first one in the text.
                    sentencePointers = new IndexorDto()
                    {
                        EndIndex = matches[lastIndex].Index + 1,
                        StartIndex = lastIndex == 0 ? 0 : ((matches[lastIndex - 1].Index + 1))
                    };

                    string s1 = sentence.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                    string s2 = s1;
                    // Leading four-space blocks, the widened line break after the earlier
                    // terminator, are skipped four characters at a time.
                    while (s2.Contains("    ") && s2.IndexOf("    ") == 0)
                    {
                        sentencePointers.StartIndex += 4;
                        s2 = sentence.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                    }
                    sentencePointers.NewLineFound = s1.Contains(Environment.NewLine);
                    return sentencePointers;
                }
            }
            catch (IndexOutOfRangeException)
            {
                sentencePointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
            // With no terminator before the caret, the method returns the IndexorDto as
            // constructed.
            return sentencePointers;
        }
        /// <summary>
        /// Returns the bounds, in the widened text, of the sentence that follows the one holding
        /// the caret. Its terminators come from the text after the caret, and the same
        /// straddling-word abbreviation test as in CurrentSentencePointers decides which one to
        /// skip.
        /// </summary>
        private IndexorDto NextSentencePointers(string firstPart, string secondPart, SpellCheckRichTextBoxControl richtextBox)
        {
            IndexorDto sentencePointers = new IndexorDto();
            try
            {
                string pl_FirstPart = firstPart.Replace(Environment.NewLine, "    ");
                string pl_SecondPart = secondPart.Replace(Environment.NewLine, "    ");
                string pl_TextBoxContent = GetSpeechBoxText(richtextBox).Replace(Environment.NewLine, "    ");
                // These matches are indexed within the widened second half, so pl_FirstPart.Length
                // is added to place them in the whole text.
                MatchCollection matches = SplitString(pl_SecondPart);

                int forMatchWord = 0;
                // If the word around the caret is an abbreviation, forMatchWord becomes 1 and the
                // next branch skips one extra terminator.
                if (SplitString(pl_SecondPart).Count > 0)
                {
                    int spaceIndexInfirstPart = pl_FirstPart.LastIndexOf(" ");
                    int spaceIndexInSecondPart = pl_SecondPart.IndexOf(" ");
                    if (spaceIndexInSecondPart == -1) spaceIndexInSecondPart = pl_SecondPart.Length;
                    if (spaceIndexInSecondPart != 0)
                    {
                        string matchWordFirstPart = pl_FirstPart.Substring(spaceIndexInfirstPart + 1);
                        string matchWordSecondPart = pl_SecondPart.Substring(0, spaceIndexInSecondPart - 1);
                        if (string.IsNullOrEmpty(matchWordFirstPart))
                        {
                            forMatchWord = 0;
                        }
                        else
                        {
                            string _replaceselection = string.Join("", matchWordFirstPart, matchWordSecondPart);
                            forMatchWord = _abbreviations.Contains(_replaceselection, StringComparer.OrdinalIgnoreCase)? 1 : 0;
                        }
                    }
                }
                if (forMatchWord == 1)
                {
                    if (matches.Count > 0)
                    {
                        bool isResult = matches.Count == 2;
                        // Because an abbreviation consumed the first match, the next sentence
                        // starts after the second match and ends after the third. With only two
                        // matches it runs to the end of the text.
                        sentencePointers = new IndexorDto()
                        {
                            StartIndex = pl_FirstPart.Length + matches[1].Index + 1,
                            EndIndex = isResult ? pl_TextBoxContent.Length - 4 : pl_FirstPart.Length + matches[2].Index + 1
                        };
                    }
                }
                else
                {
                    if (matches.Count > 0)
                    {
                        // Without an abbreviation at the caret, the next sentence lies between the
                        // first and second terminators after the caret. With only one terminator,
                        // it runs to the widened text length minus 4, the width of one widened
                        // line break.
                        bool isResult = matches.Count == 1;
                        sentencePointers = new IndexorDto()
                        {
                            StartIndex = pl_FirstPart.Length + matches[0].Index + 1,
                            EndIndex = isResult ? pl_TextBoxContent.Length - 4 : pl_FirstPart.Length + matches[1].Index + 1
                        };
                    }
                }
                string sentence = pl_TextBoxContent.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                string s = sentence;
                // Leading four-space blocks are skipped so the selection starts on the next line's
                // text when the sentence begins on a new line.
                while (s.Contains("    ") && s.IndexOf("    ") == 0)
                {
                    sentencePointers.StartIndex += 4;
                    s = pl_TextBoxContent.Substring(sentencePointers.StartIndex, sentencePointers.EndIndex - sentencePointers.StartIndex);
                }
                sentencePointers.NewLineFound = sentence.Contains(Environment.NewLine);
                return sentencePointers;
            }
            catch (IndexOutOfRangeException)
            {
                sentencePointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
            return sentencePointers;
        }
        /// <summary>
        /// Works on the halves without widening them. The start of the caret's line is the last
        /// piece left after splitting the first half on runs of \r and \n, and the rest of the line
        /// is the first piece of the second half. Adding each string's newline count to its length
        /// turns indexes into symbol offsets.
        /// </summary>
        private IndexorDto CurrentParagraphPointers(string firstPart, string secondPart)
        {
            IndexorDto paragraphPointers = new IndexorDto();
            try
            {
                string pl_firstPart = firstPart;
                string pl_secondPart = secondPart;
                string fpText = System.Text.RegularExpressions.Regex.Split(pl_firstPart, @"[\r\n]+").Last();
                string spText = System.Text.RegularExpressions.Regex.Split(pl_secondPart, @"[\r\n]+").First();
                // The start equals the whole first half in symbols minus the part of the caret's
                // line before the caret, which is the offset where the caret's line begins.
                int startPosToSelect = (pl_firstPart.Length + CountNewLine(pl_firstPart)) - (fpText.Length + CountNewLine(fpText));
                // The end equals the first half in symbols plus the rest of the caret's line;
                // spText has no line break after the split, so its count adds nothing.
                int endPosToSelect = pl_firstPart.Length + spText.Length + CountNewLine(pl_firstPart) + CountNewLine(spText);

                if (spText.EndsWith("\r\n"))
                {
                    endPosToSelect -= 2;
                }
                if (fpText.EndsWith("\r\n"))
                {
                    startPosToSelect -= 2;
                }

                paragraphPointers = new IndexorDto()
                {
                    StartIndex = startPosToSelect,
                    EndIndex = endPosToSelect,
                };
                return paragraphPointers;
            }
            catch (IndexOutOfRangeException)
            {
                paragraphPointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
            return paragraphPointers;
        }
        /// <summary>
        /// Finds the line before the caret's line in the first half. Each Environment.NewLine is
        /// first widened to a double CRLF, so a line break spans four characters, like the four
        /// symbols at a paragraph boundary.
        /// </summary>
        private IndexorDto PreviousParagraphPointers(string firstPart, string commandType)
        {
            IndexorDto paragraphPointers = new IndexorDto();
            try
            {
                int endPosToSelect = 0;
                string pl_firstPart = firstPart.Replace(Environment.NewLine, "\r\n\r\n");
                // Inside square brackets the repeated \r\n is a single character class, so the
                // pattern matches any run of \r and \n characters.
                string pattern1 = @"[\r\n\r\n]+";
                MatchCollection matches = Regex.Matches(pl_firstPart, pattern1);
                int startPosToSelect = 0;
                // The start is just after the second-to-last break run before the caret, or 0 when
                // only one break exists. The previous line can therefore be the first line of the
                // text.
                if (matches.Count > 1)
                {
                    Match m1 = matches[matches.Count - 2];
                    int lengthMatch = m1.Length;
                    startPosToSelect = m1.Index + lengthMatch;
                }
                // For selection, the end is the start of the last break run, just after the
                // previous line's text. Any other command ends after the run, so the break is
                // included.
                if (commandType.ToLower() == "selectpreviousparagraph")
                {
                    // Example: "P1", "P2" and "P3" on separate lines with the caret after P3 widen
                    // to break runs at 2 and 8, each 4 long. That gives a start of 6 and an end of
                    // 8 for select or 12 for delete, and after the +2 shift, offsets 8 to 10 cover
                    // P2.
                    endPosToSelect = matches[matches.Count - 1].Index;
                }
                else
                {
                    Match m = matches[matches.Count - 1];
                    int matchLength = m.Length;
                    endPosToSelect = m.Index + matchLength;
                }
                paragraphPointers = new IndexorDto()
                {
                    StartIndex = startPosToSelect,
                    EndIndex = endPosToSelect,
                };
                string sentence = pl_firstPart.Substring(paragraphPointers.StartIndex, paragraphPointers.EndIndex - paragraphPointers.StartIndex);
                string s = sentence;
                // Leading double-CRLF blocks are skipped four characters at a time.
                while (s.Contains("\r\n\r\n") && s.IndexOf("\r\n\r\n") == 0)
                {
                    paragraphPointers.StartIndex += 4;
                    s = pl_firstPart.Substring(paragraphPointers.StartIndex, paragraphPointers.EndIndex - paragraphPointers.StartIndex);
                }
                return paragraphPointers;
            }
            catch (IndexOutOfRangeException)
            {
                paragraphPointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
            return paragraphPointers;
        }
        /// <summary>
        /// Finds the line after the caret's line in the widened second half. It starts just after
        /// the first break run following the caret and ends just before (select) or after (any
        /// other command) the second run, or at the end of the text when only one run exists.
        /// newlineLength returns the first run's length.
        /// </summary>
        private IndexorDto NextParagraphPointers(string firstPart, string secondPart, string commandType, SpellCheckRichTextBoxControl richtextBox, ref int newlineLength)
        {
            IndexorDto paragraphPointers = new IndexorDto();
            try
            {
                string pl_firstPart = firstPart.Replace(Environment.NewLine, "\r\n\r\n");
                string pl_secondPart = secondPart.Replace(Environment.NewLine, "\r\n\r\n");
                string pl_TextBoxContent = GetSpeechBoxText(richtextBox).Replace(Environment.NewLine, "\r\n\r\n");
                int contentLength = pl_TextBoxContent.Length;
                string pattern1 = @"[\r\n\r\n]+";
                MatchCollection matches = Regex.Matches(pl_secondPart, pattern1);
                Match m = null;
                // The default end is the whole widened text length, used when only one break
                // follows the caret.
                int endPosToSelect = pl_firstPart.Length + pl_secondPart.Length;
                if (matches.Count > 1)
                {
                    m = matches[1];
                    // m.Index is relative to the second half, so the first half's length is added.
                    // For select, the run's own length is taken back out so the end stops before
                    // the break.
                    int matchLength = pl_firstPart.Length + m.Length;
                    if (commandType.ToLower() == "selectnextparagraph")
                    {
                        endPosToSelect = m.Index + matchLength - m.Length;
                    }
                    else
                    {
                        endPosToSelect = m.Index + matchLength;
                    }
                }

                // At least one break has to follow the caret. With none, matches[0] throws; the
                // exception is logged and rethrown, so the command only refocuses the box.
                m = matches[0];
                int lengthMatch = pl_firstPart.Length + m.Length;
                // Example: "P1", "P2" and "P3", each ending in a line break, with the caret right
                // after P1. The widened second half has break runs at 0, 6 and 12, each 4 long, so
                // the start is 0 + 2 + 4 = 6 and the select end is 6 + 2 = 8, covering P2.
                int startPosToSelect = m.Index + lengthMatch;
                newlineLength = m.Length;
                paragraphPointers = new IndexorDto()
                {
                    StartIndex = startPosToSelect,
                    EndIndex = endPosToSelect,
                };

                string sentence = pl_TextBoxContent.Substring(paragraphPointers.StartIndex, paragraphPointers.EndIndex - paragraphPointers.StartIndex);
                string s = sentence;
                while (s.Contains("\r\n\r\n") && s.IndexOf("\r\n\r\n") == 0)
                {
                    paragraphPointers.StartIndex += 4;
                    s = pl_TextBoxContent.Substring(paragraphPointers.StartIndex, paragraphPointers.EndIndex - paragraphPointers.StartIndex);
                }
                // When the range runs to the very end of the widened text, its end is pulled back
                // by 2.
                if (paragraphPointers.EndIndex == contentLength)
                {
                    paragraphPointers.EndIndex -= 2;
                }
                return paragraphPointers;
            }
            catch (IndexOutOfRangeException)
            {
                paragraphPointers = new IndexorDto()
                {
                    StartIndex = -1,
                    EndIndex = -1,
                };
            }
            catch (Exception ex)
            {
                _logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
            return paragraphPointers;
        }
        /// <summary>
        /// Returns the index of the first regex match of pattern in range, or -1 if there is none.
        /// The pattern is compiled as a regex, so callers wrap bracket characters in a character
        /// class.
        /// </summary>
        private int FindFirstOccurrence(string range, string pattern)
        {
            Regex regex = new Regex(pattern);
            Match f = regex.Match(range);
            if (f.Success)
            {
                int startIndex = f.Index;
                return startIndex;
            }
            return -1;
        }
        #endregion
    }
}
