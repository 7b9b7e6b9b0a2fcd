/*
 * Selects the next or previous bracketed field, a span running from a '[' through a ']', in the
 * active process's edit control. The constructor stores the control handle in a static field
 * shared by all instances. Each public method nudges the caret with a helper, reads the text,
 * splits it at the caret and calls RemovePlaceHolder. It then replaces the current selection with
 * an empty string, computes the bracket span and selects it with EM_SETSEL. When nothing is found
 * on the caret's side, the search wraps to the whole text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Helpers;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    /// <summary>
    /// All methods that are related to filed changes goes here
    /// </summary>
    public class Field
    {
        #region Local Variables

        /// <summary>
        /// Win32 edit message that replaces the selection with the string whose pointer is passed
        /// as lParam.
        /// </summary>
        private const uint EM_REPLACESEL = 0x00C2;

        private readonly ISeriLogger logger;
        /// <summary>
        /// Static, so the handle set by the most recently constructed instance is used by every
        /// instance.
        /// </summary>
        private static IntPtr textArea;

        #endregion

        #region Methods
        /// <summary>
        /// Overload taking a raw lParam pointer, so an unmanaged string buffer can be passed
        /// directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public Field(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }
        /// <summary>
        /// Finding the next field between the "[ ]"items and selecting the text
        /// </summary>
        public void NextField()
        {
            try
            {
                // The caret is moved right before the text and caret are read, so the split
                // reflects the adjusted position.
                CustomCommandsHandler.AdjustCursorPositionToRight(textArea);
                string originalText = CustomCommandsHandler.GetWindowText(textArea);
                string[] contentAfterCursorPosition = CustomCommandsHandler.GetCursorPosition(originalText);
                int cursorPosition = contentAfterCursorPosition.First().Length;

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref originalText, cursorPosition);

                // Unmanaged UTF-16 copy of an empty string, sent with wParam 1 so the removal of
                // the selection is undoable, and freed once SendMessage returns.
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                // The text passed here is as RemovePlaceHolder left it, while the split still
                // comes from before that call.
                IndexorDto indexer = NextFieldIndexes(originalText, contentAfterCursorPosition);

                if (indexer.StartIndex != -1 && indexer.EndIndex !=-1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    // Start and end differ, so the whole field is selected, brackets included,
                    // since EndIndex is one past the ']'.
                    CustomCommandWinDllRef.SendMessage(textArea, (uint)CustomCommandsHandler.EditControlMessages.EM_SETSEL, (IntPtr)indexer.StartIndex, (IntPtr)indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }

            }

            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finding the current/next field indexes
        /// </summary>
        /// <param name="text">current text</param>
        /// <param name="splitUsingCursor">content after cursor position</param>
        /// <returns></returns>
        private IndexorDto NextFieldIndexes(string text, string[] splitUsingCursor)
        {
            try
            {
                // The character classes match a literal '[' and a literal ']'.
                Regex openBracket = new Regex(@"[[]");
                Regex closeBracket = new Regex(@"[]]");

                int cursorPosition = splitUsingCursor.First().Length;
                string contentAfterCursor = splitUsingCursor.Last();

                IndexorDto indexer = new IndexorDto();

                // Example: "Name [first] Age [years]" with the caret at 8 has after-text "rst] Age
                // [years]". Its first '[' is at 9, so StartIndex is 17. The first ']' in "[years]"
                // is at 6, giving EndIndex 24 and the selection "[years]".
                MatchCollection openBracketMatch = openBracket.Matches(contentAfterCursor);
                if (openBracketMatch.Count > 0)
                {
                    indexer.StartIndex = cursorPosition + openBracketMatch[0].Index;
                }
                else
                {
                    // No '[' after the caret: wraps to the first '[' in the whole text.
                    openBracketMatch = openBracket.Matches(text);
                    indexer.StartIndex = openBracketMatch[0].Index;
                }

                // Text from the field start to the end, so the first ']' found below is the first
                // one at or after that '['.
                string input = text.Substring(indexer.StartIndex, (text.Length - indexer.StartIndex));

                MatchCollection closeBracketMatch = closeBracket.Matches(input);

                if (closeBracketMatch.Count > 0)
                {
                    // The +1 makes EndIndex exclusive, so the ']' falls inside the selection.
                    indexer.EndIndex = indexer.StartIndex + closeBracketMatch[0].Index + 1;
                }
                else
                {
                    cursorPosition = 0;
                    indexer.EndIndex = cursorPosition + closeBracketMatch[0].Index + 1;
                }

                return indexer;
            }
            catch (IndexOutOfRangeException)
            {
                // Index errors reach NextField as the -1 pair, which skips the selection.
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                // Logged and rethrown; NextField catches and logs it again.
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Finding the previous field between the "[ ]"items and selecting the text
        /// </summary>
        public void PreviousField()
        {
            try
            {
                // The caret is moved left before the text and caret are read.
                CustomCommandsHandler.AdjustCursorPositionToLeft(textArea);
                string originalText = CustomCommandsHandler.GetWindowText(textArea);
                string[] contentAfterCursorPosition = CustomCommandsHandler.GetCursorPosition(originalText);
                int cursorPosition = contentAfterCursorPosition.First().Length;

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref originalText, cursorPosition);

                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                IndexorDto indexer = PreviousFieldIndexes(originalText, contentAfterCursorPosition);

                if (indexer.StartIndex != -1 && indexer.EndIndex !=-1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, (uint)CustomCommandsHandler.EditControlMessages.EM_SETSEL, (IntPtr)indexer.StartIndex, (IntPtr)indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }

            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finding the previous field indexes
        /// </summary>
        /// <param name="text">current text</param>
        /// <param name="splitUsingCursor">content before cursor position</param>
        /// <returns></returns>
        private IndexorDto PreviousFieldIndexes(string text, string[] splitUsingCursor)
        {

            try
            {
                Regex openBracket = new Regex(@"[[]");
                Regex closeBracket = new Regex(@"[]]");

                // Only the text before the caret is searched first.
                string contentBeforeCursor = splitUsingCursor.First();

                IndexorDto indexer = new IndexorDto();

                MatchCollection closeBracketMatch = closeBracket.Matches(contentBeforeCursor);
                if (closeBracketMatch.Count > 0)
                {
                    int lastindex = closeBracketMatch.Count - 1;

                    // Last ']' before the caret, plus one for an exclusive end.
                    indexer.EndIndex = closeBracketMatch[lastindex].Index + 1;
                }
                else
                {
                    // No ']' before the caret: wraps to the last ']' in the whole text.
                    closeBracketMatch = closeBracket.Matches(text);
                    int lastindex = closeBracketMatch.Count - 1;

                    indexer.EndIndex = closeBracketMatch[lastindex].Index + 1;
                }
                // Cuts the text at EndIndex, so the last '[' found is the nearest one before that
                // ']'. Example: "Name [first] Age [years]" with the caret at 15 gives EndIndex 12
                // and result "Name [first]", so StartIndex is 5 and "[first]" is selected.
                string result = text.Remove(indexer.EndIndex);

                MatchCollection openBracketMatch = openBracket.Matches(result);
                // If no '[' precedes the ']', StartIndex keeps the value the new IndexorDto was
                // created with.
                if (openBracketMatch.Count > 0)
                {
                    int lastindex = openBracketMatch.Count - 1;
                    indexer.StartIndex = openBracketMatch[lastindex].Index;
                }
                return indexer;
            }
            catch (IndexOutOfRangeException)
            {
                // Index errors become the -1 pair, so PreviousField leaves the selection as it is.
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                // Logged and rethrown; PreviousField catches and logs it again.
                throw;
            }
        }
        #endregion
    }
}
