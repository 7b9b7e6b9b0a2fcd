/*
 * Puts the active process's caret just after or just before an occurrence of a phrase, searched
 * case-insensitively around the current caret. The constructor finds the edit control, stores its
 * handle in a static field shared by all instances and calls AdjustCursorPosition with the
 * beginning position. Each public method reads the text, splits it at the caret and calls
 * RemovePlaceHolder. It then replaces the current selection with an empty string, works out the
 * match span from the split and places the caret with EM_SETSEL. Errors are logged, not thrown.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    /// <summary>
    /// All methods that related to cursor goes here
    /// </summary>
    public class Cursor
    {
        #region Constructor
        public Cursor(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
            CustomCommandsHandler.AdjustCursorPosition(CursorPosition.Beginning);
        }
        #endregion

        #region Local Variables

        /// <summary>
        /// Win32 edit message that replaces the selection with the string whose pointer is passed
        /// as lParam.
        /// </summary>
        private const uint EM_REPLACESEL = 0x00C2;

        /// <summary>
        /// Static, so each new instance overwrites the handle for all instances with the control
        /// active at construction.
        /// </summary>
        private static IntPtr textArea;
        private readonly ISeriLogger logger;

        #endregion

        #region Methods

        /// <summary>
        /// Overload taking a raw lParam pointer, so an unmanaged string buffer can be passed
        /// directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Finding the given text and selecting the specific word or phrase and corrects the cursor behind the searched text
        /// </summary>
        /// <param name="textToSelect">Text to be selected</param>
        public void InsertAfter(string textToSelect)
        {
            try
            {
                string originalText = CustomCommandsHandler.GetWindowText(textArea);
                string[] contentAfterCursorPosition = CustomCommandsHandler.GetCursorPosition(originalText);
                // The split's first element is the text before the caret, so its length is the
                // caret's character offset.
                int cursorPosition = contentAfterCursorPosition.First().Length;

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref originalText, cursorPosition);

                // The empty string is copied into unmanaged UTF-16 memory and sent with wParam 1,
                // so the deletion of the selection is undoable. The buffer is freed straight
                // after, which holds because SendMessage returns only once the control has handled
                // the message.
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                // The indexes come from the split taken before RemovePlaceHolder and the deletion
                // ran.
                IndexorDto indexer = InsertAfterIndexes(textToSelect, contentAfterCursorPosition);

                // A -1 in either index means no match or an index error; in that case nothing
                // further is sent to the control.
                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    // Equal start and end put a caret with no selection right after the match. For
                    // example, before-text "abc cat dog " (12 chars) and after-text "cat" give
                    // start 12 and end 15, so the caret lands at 15.
                    CustomCommandWinDllRef.SendMessage(textArea, (uint)CustomCommandsHandler.EditControlMessages.EM_SETSEL, (IntPtr)indexer.EndIndex, (IntPtr)indexer.EndIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finding the text after the cursor position
        /// </summary>
        /// <param name="textToSelect">text to select</param>
        /// <param name="splitUsingCursor">finding the text thrcursor position</param>
        /// <returns></returns>
        private IndexorDto InsertAfterIndexes(string textToSelect, string[] splitUsingCursor)
        {
            try
            {
                string textBeforeCursor = splitUsingCursor.First();
                string textAfterCursor = splitUsingCursor.Last();

                // Used only as a presence test; the position itself is not read later.
                int indexBeforeCursor = textBeforeCursor.LastIndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);

                bool isBeforeCursor = indexBeforeCursor != -1;
                bool isAfterCursor = textAfterCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) != -1;

                if (!isBeforeCursor && !isAfterCursor)
                {
                    return new IndexorDto { StartIndex = -1, EndIndex = -1 };
                }
                // Offset of the first match after the caret, shifted by the before-text length
                // into whole-text coordinates. When nothing matches after the caret, this is -1
                // plus that length and is never returned.
                int startIndex = textAfterCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) + textBeforeCursor.Length;
                int endIndex = startIndex + textToSelect.Length;

                // if the word only exists after cursor position
                if (!isBeforeCursor & isAfterCursor)
                {
                    return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
                }

                // Match only before the caret: the first occurrence in the before-text is taken,
                // not the nearest, so "cat, cat, dog" before the caret gives the span 0 to 3.
                if (!isAfterCursor)
                {
                    var indexOfText = textBeforeCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);
                    var end = (indexOfText + textToSelect.Length);

                    return new IndexorDto { StartIndex = indexOfText, EndIndex = end };
                }

                // Matches on both sides: the one after the caret is used.
                return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
            }
            catch (IndexOutOfRangeException)
            {
                // Index errors reach the caller as the -1 no-match pair.
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                // Other errors are logged here and rethrown, so the public caller logs them a
                // second time.
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Finding the given text and selecting the specific word or phrase and corrects the cursor before the searched text
        /// </summary>
        /// <param name="textToSelect">Text to be selected</param>
        public void InsertBefore(string textToSelect)
        {
            try
            {
                // Same sequence as InsertAfter; only the caret target differs.
                string originalText = CustomCommandsHandler.GetWindowText(textArea);
                string[] contentAfterCursorPosition = CustomCommandsHandler.GetCursorPosition(originalText);
                int cursorPosition = contentAfterCursorPosition.First().Length;

                CustomCommandsHandler.RemovePlaceHolder(textArea, ref originalText, cursorPosition);

                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, EM_REPLACESEL, (IntPtr)1, emptyText);
                Marshal.FreeHGlobal(emptyText);

                IndexorDto indexer = InsertBeforeIndexes(textToSelect, contentAfterCursorPosition);

                if (indexer.StartIndex != -1 && indexer.EndIndex != -1)
                {
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    // The caret goes to StartIndex, directly before the match; with "abc cat dog "
                    // before the caret and "cat" after it, it lands at 12.
                    CustomCommandWinDllRef.SendMessage(textArea, (uint)CustomCommandsHandler.EditControlMessages.EM_SETSEL, (IntPtr)indexer.StartIndex, (IntPtr)indexer.StartIndex);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finding the text after the cursor position
        /// </summary>
        /// <param name="textToSelect">text to select</param>
        /// <param name="splitUsingCursor">finding the text thrcursor position</param>
        /// <returns></returns>
        private IndexorDto InsertBeforeIndexes(string textToSelect, string[] splitUsingCursor)
        {
            try
            {
                string textBeforeCursor = splitUsingCursor.First();
                string textAfterCursor = splitUsingCursor.Last();

                // Search logic identical to InsertAfterIndexes, so both return the same span for
                // the same input.
                int indexBeforeCursor = textBeforeCursor.LastIndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);

                bool isBeforeCursor = indexBeforeCursor != -1;
                bool isAfterCursor = textAfterCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) != -1;

                if (!isBeforeCursor && !isAfterCursor)
                {
                    return new IndexorDto { StartIndex = -1, EndIndex = -1 };
                }
                // First match after the caret in whole-text coordinates; only returned when such a
                // match exists.
                int startIndex = textAfterCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) + textBeforeCursor.Length;
                int endIndex = startIndex + textToSelect.Length;

                // if the word only exists after cursor position
                if (!isBeforeCursor & isAfterCursor)
                {
                    return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
                }

                // Only before the caret: the first occurrence in the before-text is used.
                if (!isAfterCursor)
                {
                    var indexOfText = textBeforeCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);
                    var end = (indexOfText + textToSelect.Length);

                    return new IndexorDto { StartIndex = indexOfText, EndIndex = end };
                }

                // Matches on both sides: the one after the caret wins.
                return new IndexorDto { StartIndex = startIndex, EndIndex = endIndex };
            }
            catch (IndexOutOfRangeException)
            {
                // Index errors become the -1 pair, which makes InsertBefore skip placing the
                // caret.
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception ex)
            {
                // Logged and rethrown; InsertBefore catches and logs it again.
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
    }
}
