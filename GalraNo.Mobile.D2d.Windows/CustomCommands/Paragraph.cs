/*
 * Finds paragraph boundaries around the caret in the active process's text area, then selects or
 * deletes the current, next or previous paragraph, or moves the caret to either end of the current
 * one. Each public command reads the window text and splits it at the caret through
 * CustomCommandsHandler. It runs RemovePlaceHolder and passes the split to one of three private
 * index methods. Paragraph breaks are runs of CR and LF characters, so a blank line between
 * paragraphs counts as one separator. An index method returns an IndexorDto whose -1 pair tells
 * the caller to do nothing; otherwise the caller applies the range with EM_SETSEL and, for
 * deletions, a simulated key press.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    public class Paragraph
    {
        /// <summary>
        /// The handle is static, so every Paragraph instance shares it. Each constructor call
        /// overwrites it with the text area of whichever process is active at that moment, and
        /// older instances then act on that newest window.
        /// </summary>
        private static IntPtr textArea;

        private readonly ISeriLogger logger;

        /// <summary>
        /// Within this class it is used only for EM_REPLACESEL with an unmanaged UTF-16 buffer;
        /// selection changes go through CustomCommandWinDllRef.SendMessage instead.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Resolves the text area once, at construction, and moves the cursor through
        /// AdjustCursorPosition with CursorPosition.Beginning. Commands called later reuse that
        /// handle and do not look it up again.
        /// </summary>
        public Paragraph(ISeriLogger logger)
        {
            this.logger = logger;

            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
            CustomCommandsHandler.AdjustCursorPosition(CursorPosition.Beginning);

        }

        #region Select Paragraph
        /// <summary>
        /// Selects the paragraph holding the caret, from just after the preceding break run to just
        /// before the next one. Failures are logged and swallowed, so the caller gets no signal
        /// beyond the log.
        /// </summary>
        public void SelectCurrentParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                // The split was taken before RemovePlaceHolder runs, and the paragraph indexes
                // below are computed from that split rather than from re-read text.
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);
                // Replaces the current selection with an empty string, and wParam 1 marks the
                // replacement as undoable. The unmanaged copy can be freed right after, because
                // SendMessage returns only once the control has processed the message.
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                var indexors = CurrentParagraphIndexes(splitUsingCursor);
                // Both values are -1 only in the index method's sentinel case; nothing is then
                // selected and no success is logged.
                if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
                {
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.StartIndex, (IntPtr)indexors.EndIndex);

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        #endregion Select Paragraph

        #region Delete Paragraph

        /// <summary>
        /// Selects the current paragraph and deletes it with a Delete key press sent to the focused
        /// window; unlike the select commands it sends no empty EM_REPLACESEL first. The break runs
        /// around the paragraph are outside the range, so they remain.
        /// </summary>
        public void DeleteCurrentParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);

                var indexors = CurrentParagraphIndexes(splitUsingCursor);
                if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
                {
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.StartIndex, (IntPtr)indexors.EndIndex);

                    // SendWait blocks until the key has been processed, so the success log follows
                    // the deletion.
                    SendKeys.SendWait("{DEL}");
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
        #endregion Delete Paragraph

        #region Current Paragraph Indexes

        /// <summary>
        /// Computes the current paragraph range in whole-text positions. Example: with before
        /// "Hello\r\nWor" and after "ld\r\nNext", the last break run before the caret is at 5 with
        /// length 2, so StartIndex is 7. The first run after the caret is at 2, plus the 10
        /// before-characters, giving EndIndex 12, which selects "World".
        /// </summary>
        private IndexorDto CurrentParagraphIndexes(string[] splitUsingCursor)
        {
            try
            {
                // One or more consecutive CR or LF characters form a single match, so "\r\n" and
                // blank lines each count as one break.
                string regexPattern = @"[\r\n]+";

                string beforeCursorText = splitUsingCursor.First();
                string afterCursorText = splitUsingCursor.Last();

                MatchCollection beforeMatches = Regex.Matches(beforeCursorText, regexPattern);
                MatchCollection afterMatches = Regex.Matches(afterCursorText, regexPattern);

                // Without a break before the caret, the paragraph starts at the beginning of the
                // text.
                int startIndex = 0;
                // Without a break after the caret, the paragraph runs to the end of the text.
                int endIndex = beforeCursorText.Length + afterCursorText.Length;

                if (beforeMatches.Count > 0)
                {
                    var predecessorMatch = beforeMatches[beforeMatches.Count - 1];

                    var predecessorNewLine = predecessorMatch.Length;

                    startIndex = predecessorMatch.Index + predecessorNewLine;
                }

                if (afterMatches.Count > 0)
                {
                    // Match indexes in the after text are relative to the caret, so adding the
                    // before text's length turns them into whole-text positions.
                    endIndex = afterMatches[0].Index + beforeCursorText.Length;
                }

                return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
            }
            catch (IndexOutOfRangeException)
            {
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        #endregion Current Paragraph Indexes

        #region Select Next Paragraph
        /// <summary>
        /// Selects the paragraph after the current one, leaving out the break runs on both sides of
        /// it. Unlike the other commands, it first calls AdjustCursorPositionUsingMean before
        /// reading the text.
        /// </summary>
        public void SelectNextParagraph()
        {
            try
            {
                CustomCommandsHandler.AdjustCursorPositionUsingMean(textArea);

                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                int newLineSize = 0;
                // The command type string picks the range end: "Select" stops before the following
                // break run, and any other value includes it.
                IndexorDto nextIndexes = NextParagraphIndexes(splitUsingCursor, "Select", ref newLineSize);

                if (nextIndexes.StartIndex != -1 && nextIndexes.EndIndex != -1)
                {
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)nextIndexes.StartIndex, (IntPtr)nextIndexes.EndIndex);

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
        #endregion Select Next Paragraph

        #region Delete Next Paragraph
        /// <summary>
        /// Deletes the next paragraph together with its trailing break run, then puts the caret
        /// back at the end of the current paragraph.
        /// </summary>
        public void DeleteNextParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);

                int newLineSize = 0;
                IndexorDto nextIndexes = NextParagraphIndexes(splitUsingCursor, "Delete", ref newLineSize);

                // StartIndex minus the first break run's length is where that break begins, which
                // is the end of the current paragraph. The deleted range lies after this position,
                // so the deletion does not shift it.
                int nextCaretPosition = nextIndexes.StartIndex - newLineSize;

                if (nextIndexes.StartIndex != -1 && nextIndexes.EndIndex != -1)
                {
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)nextIndexes.StartIndex, (IntPtr)nextIndexes.EndIndex);

                    SendKeys.SendWait("{DEL}");

                    // Collapses the selection at nextCaretPosition so the caret does not stay
                    // where the deleted text was.
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)nextCaretPosition, (IntPtr)nextCaretPosition);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        #endregion Delete Next Paragraph

        #region Next Paragraph Indexes
        /// <summary>
        /// Returns the range of the paragraph after the caret's paragraph and sets newLinesSize to
        /// the length of the break run before it. Example: with before "Ab" and after
        /// "c\r\nDef\r\n\r\nGh", the runs are at 1 (length 2) and 6 (length 4). StartIndex is
        /// 1+2+2=5. "Select" ends at 6+2=8, giving "Def"; any other type ends at 12, so the
        /// blank-line characters go too.
        /// </summary>
        private IndexorDto NextParagraphIndexes(string[] splitUsingCursor, string commandType, ref int newLinesSize)
        {
            try
            {
                string regexPattern = @"[\r\n]+";

                string beforeCursorText = splitUsingCursor.First();
                string afterCursorText = splitUsingCursor.Last();

                MatchCollection afterMatches = Regex.Matches(afterCursorText, regexPattern);

                Match afterMatch = null;
                // With fewer than two break runs after the caret, the next paragraph is the last
                // one and runs to the end of the text.
                int endIndex = beforeCursorText.Length + afterCursorText.Length;

                if (afterMatches.Count > 1)
                {
                    afterMatch = afterMatches[1];
                    newLinesSize = afterMatch.Length;

                    if (commandType == "Select")
                    {
                        endIndex = afterMatch.Index + beforeCursorText.Length;
                    }
                    else
                    {
                        // Including the following break run means the deletion also removes that
                        // separator, so the paragraph after it moves up directly behind the
                        // current paragraph's break.
                        endIndex = afterMatch.Index + beforeCursorText.Length + newLinesSize;
                    }
                }

                // With no break after the caret this indexer throws ArgumentOutOfRangeException,
                // which becomes the -1 sentinel meaning there is no next paragraph. newLinesSize
                // is reassigned here, so on a normal return callers get the first run's length,
                // not the second's.
                afterMatch = afterMatches[0];
                newLinesSize = afterMatch.Length;

                int startIndex = afterMatch.Index + beforeCursorText.Length + newLinesSize;

                return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
            }
            catch (ArgumentOutOfRangeException)
            {
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }
        }
        #endregion Next Paragraph Indexes

        #region Select Previous Paragraph
        /// <summary>
        /// Selects the previous paragraph together with the break run that separates it from the
        /// current one.
        /// </summary>
        public void SelectPreviousParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                var indexors = PreviousParagraphIndexes(splitUsingCursor);

                if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
                {
                    // The arguments are passed end first, which selects the same range with the
                    // active end at StartIndex rather than at EndIndex.
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.EndIndex, (IntPtr)indexors.StartIndex);

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
        #endregion Select Previous Paragraph

        #region Delete Previous Paragraph
        /// <summary>
        /// Selects the previous paragraph and its separating break run and removes them with
        /// Backspace, so the current paragraph then starts where the previous one did.
        /// </summary>
        public void DeletePreviousParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);

                var indexors = PreviousParagraphIndexes(splitUsingCursor);

                if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
                {
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.StartIndex, (IntPtr)indexors.EndIndex);

                    SendKeys.SendWait("{BKSP}");

                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
        #endregion Delete Previous Paragraph

        #region Previous Paragraph Indexes

        /// <summary>
        /// Example: with before "One\r\nTwo\r\nTh", the runs are at 3 and 8, each of length 2.
        /// StartIndex is 3+2=5 from the second-to-last run and EndIndex is 8+2=10 from the last,
        /// covering "Two\r\n". With only one run, StartIndex stays 0 and the previous paragraph is
        /// the first one.
        /// </summary>
        private IndexorDto PreviousParagraphIndexes(string[] splitUsingCursor)
        {
            try
            {
                string regexPattern = @"[\r\n]+";

                var beforeCursorText = splitUsingCursor.First();

                var beforeMatches = Regex.Matches(beforeCursorText, regexPattern);

                int startIndex = 0;
                int endIndex;

                if (beforeMatches.Count > 1)
                {
                    var predecessorMatch = beforeMatches[beforeMatches.Count - 2];
                    var predecessorNewLine = predecessorMatch.Length;
                    startIndex = predecessorMatch.Index + predecessorNewLine;
                }

                // With no break before the caret, the caret is in the first paragraph. Count-1 is
                // then -1, the indexer throws ArgumentOutOfRangeException, and the sentinel pair
                // is returned.
                var precedingMatch = beforeMatches[beforeMatches.Count - 1];
                var precedingNewLine = precedingMatch.Length;
                endIndex = precedingMatch.Index + precedingNewLine;

                return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
            }
            catch (ArgumentOutOfRangeException)
            {
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        #endregion Previous Paragraph Indexes

        /// <summary>
        /// Moves the caret to the end of the current paragraph, just before its break run. There is
        /// no try block here, so exceptions rethrown by CurrentParagraphIndexes or raised by the
        /// handler calls reach the caller.
        /// </summary>
        public void CursorEndParagraph()
        {
            string wholeText = CustomCommandsHandler.GetWindowText(textArea);
            string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

            CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);
            IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
            SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, (IntPtr)1, emptyText);
            Marshal.FreeHGlobal(emptyText);

            var indexors = CurrentParagraphIndexes(splitUsingCursor);

            if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                CustomCommandsHandler.HighLightSelectedArea(textArea);
                // Equal start and end collapse the selection to a caret at EndIndex;
                // HighLightSelectedArea has already run before this collapse.
                CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.EndIndex, (IntPtr)indexors.EndIndex);
            }
        }

        /// <summary>
        /// Moves the caret to the first character of the current paragraph, right after the
        /// preceding break run or at 0, and logs any failure without rethrowing.
        /// </summary>
        public void CursorBeginParagraph()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(wholeText);

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref wholeText, splitUsingCursor.First().Length);
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                var indexors = CurrentParagraphIndexes(splitUsingCursor);

                if (indexors.StartIndex != -1 && indexors.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)indexors.StartIndex, (IntPtr)indexors.StartIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
