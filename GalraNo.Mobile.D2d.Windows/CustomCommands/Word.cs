/*
 * Selects occurrences of a search word in the text area of the active process by sending
 * edit-control messages to its window handle. SelectWord stores the word in
 * CustomCommandWinDllRef.WordtoSearch, and SelectNext and SelectPrev read it from there, so
 * SelectWord must run first. Each method moves the cursor, reads the window text, splits it at the
 * cursor and calls RemovePlaceHolder. It then sets the selection from character offsets into the
 * before-cursor and after-cursor parts joined, and highlights it.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using System;
using System.Linq;
using System.Windows.Automation;
using System.Runtime.InteropServices;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System.Reflection;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    /// <summary>
    /// This class deals with controls inside the text area
    /// </summary>
    public class Word
    {
        private const uint ReplaceSelectionMessage = CustomCommandsHandler.EM_REPLACESEL;
        private const uint SetSelectionMessage = CustomCommandsHandler.EM_SETSEL;
        private const string Succeeded = "Succeeded";

        private readonly ISeriLogger logger;
        /// <summary>
        /// Static, so every Word instance shares the handle captured by the most recent constructor
        /// call, and the methods keep using that window even if focus has since moved.
        /// </summary>
        private static IntPtr textArea;
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Constructor to receive instance of logger
        /// </summary>
        /// <param name="logger"></param>
        public Word(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }

        /// <summary>
        /// This method will be triggered to select a word that matches with incoming cursor location.
        /// </summary>
        /// <param name="textToSelect">Text to search in notepad area</param>
        public void SelectWord(string textToSelect)
        {
            CustomCommandsHandler.AdjustCursorPosition(CursorPosition.Beginning);
            // Stored globally rather than on this instance, so SelectNext and SelectPrev on any
            // Word object reuse this word.
            CustomCommandWinDllRef.WordtoSearch = textToSelect;
            string notePadText = CustomCommandsHandler.GetWindowText(textArea);
            string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(notePadText);
            // The length of the first split part is passed as the number of characters before the
            // cursor, and notePadText is updated in place through ref.
            CustomCommandsHandler.RemovePlaceHolder(textArea, ref notePadText, splitUsingCursor.First().Length);
            // SendMessage waits until the window has processed the message, so the unmanaged copy
            // can be freed right after it returns; without FreeHGlobal every command would leak
            // this allocation.
            IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
            // Replaces whatever is selected in the text area with an empty string before the new
            // selection is computed.
            SendMessage(textArea, ReplaceSelectionMessage, new IntPtr(1), emptyText);
            Marshal.FreeHGlobal(emptyText);
            IndexorDto indexes = WordIndexes(textToSelect, splitUsingCursor);

            // A miss leaves the cleared selection in place, with no log entry and no highlight.
            if (indexes.StartIndex != -1 && indexes.EndIndex != -1)
            {
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, Succeeded);
                CustomCommandWinDllRef.SendMessage(textArea, SetSelectionMessage, (IntPtr)indexes.StartIndex, (IntPtr)indexes.EndIndex);
                CustomCommandsHandler.HighLightSelectedArea(textArea);
            }
        }

        /// <summary>
        /// to get indexes of the word to be selected.
        /// </summary>
        /// <param name="textToSelect">Command to select text</param>
        /// <param name="splitUsingCursor">Text around cursor in the notpad window</param>
        /// <returns></returns>
        private IndexorDto WordIndexes(string textToSelect, string[] splitUsingCursor)
        {
            // Picks whichever match lies closer to the cursor, case-insensitively. Example: before
            // is "the cat sat on the " (19 chars), after is "mat the dog", and the word is "the".
            // The before match spans 15 to 18, so its distance is 19 - 18 = 1. The after match is
            // at 4, which is 23 to 26 overall, distance 4. Since 1 < 4, 15..18 wins; equal
            // distances pick the after match.
            try
            {
                string splitBeforeCursor = splitUsingCursor.First();
                string splitStartingAtCursor = splitUsingCursor.Last();
                // indexBeforeEnd is meaningless when indexBefore is -1, but it is only used once
                // isBeforeFound has been checked.
                int indexBefore = splitBeforeCursor.LastIndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);
                int indexBeforeEnd = indexBefore + textToSelect.Length;
                bool isBeforeFound = indexBefore != -1;
                bool isAfterFound = splitStartingAtCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) != -1;

                if (!isBeforeFound && !isAfterFound)
                {
                    // (-1, -1) is the not-found signal that SelectWord checks.
                    return new IndexorDto { StartIndex = -1, EndIndex = -1 };
                }
                else if (!isAfterFound && isBeforeFound)
                {
                    return new IndexorDto { StartIndex = indexBefore, EndIndex = indexBeforeEnd };
                }

                // Adding the before part's length turns an offset within the after part into an
                // offset in the whole text.
                int indexAfter = splitStartingAtCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase) + splitBeforeCursor.Length;
                int indexAfterEnd = indexAfter + textToSelect.Length;

                if (!isBeforeFound && isAfterFound)
                {
                    return new IndexorDto { StartIndex = indexAfter, EndIndex = indexAfterEnd };
                }

                // Distance runs from the match's end to the cursor on the left, and from the
                // cursor to the match's start on the right.
                int distanceBeforeMatch = splitBeforeCursor.Length - indexBeforeEnd;
                int distanceAfterMatch = splitStartingAtCursor.IndexOf(textToSelect, StringComparison.OrdinalIgnoreCase);

                if (distanceBeforeMatch < distanceAfterMatch)
                {
                    return new IndexorDto { StartIndex = indexBefore, EndIndex = indexBeforeEnd };
                }
                return new IndexorDto { StartIndex = indexAfter, EndIndex = indexAfterEnd };
            }
            catch (IndexOutOfRangeException)
            {
                //No search word found
                return new IndexorDto { StartIndex = -1, EndIndex = -1 };
            }
            catch (Exception exp)
            {
                // Rethrown, so SelectWord fails after the selection has already been cleared.
                logger.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, exp.Message, exp.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method will be called if we want to navigate to the next word. This needs a preceeding select words method to be called before.
        /// </summary>
        public void SelectNext()
        {
            // Searches forward from the cursor and, when no match is left after it, wraps to the
            // first match before the cursor. Errors are logged and swallowed, so callers get no
            // failure signal.
            try
            {
                CustomCommandsHandler.AdjustCursorPosition(CursorPosition.Beginning);
                string notePadText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(notePadText);
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref notePadText, splitUsingCursor.First().Length);
                string splitBeforeCursor = splitUsingCursor.First();
                string splitStartingAtCursor = splitUsingCursor.Last();
                IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                SendMessage(textArea, ReplaceSelectionMessage, new IntPtr(1), emptyText);
                Marshal.FreeHGlobal(emptyText);
                //If there are more occurences of search word in the same line select that occurrence
                if (splitStartingAtCursor.IndexOf(CustomCommandWinDllRef.WordtoSearch, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    // For example, a before part of length 19 and a match at 4 select 23 to 23
                    // plus the word length.
                    int startIndex = splitStartingAtCursor.IndexOf(CustomCommandWinDllRef.WordtoSearch, StringComparison.OrdinalIgnoreCase) + splitBeforeCursor.Length;
                    int endIndex = startIndex + CustomCommandWinDllRef.WordtoSearch.Length;
                    CustomCommandWinDllRef.SendMessage(textArea, SetSelectionMessage, (IntPtr)startIndex, (IntPtr)endIndex);
                }
                //to find around the corner of all the text to search.
                else
                {
                    // Wrap-around; the before part starts at position 0, so its offsets are
                    // already whole-text offsets.
                    int startIndex = splitBeforeCursor.IndexOf(CustomCommandWinDllRef.WordtoSearch, StringComparison.OrdinalIgnoreCase);
                    int endIndex = startIndex + CustomCommandWinDllRef.WordtoSearch.Length;
                    CustomCommandWinDllRef.SendMessage(textArea, SetSelectionMessage, (IntPtr)startIndex, (IntPtr)endIndex);
                }
                CustomCommandsHandler.HighLightSelectedArea(textArea);
            }
            catch (Exception exp)
            {
               logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, exp.Message,exp.StackTrace);
            }
        }

        /// <summary>
        /// This method will be called if we want to navigate to the previous word. This needs a preceeding select words method to be called before.
        /// </summary>
        public void SelectPrev()
        {
            try
            {
                // Searches backward for the last match before the cursor, or else for the last
                // match anywhere in the text.
                CustomCommandsHandler.AdjustCursorPosition(CursorPosition.OneIndexToLeft);
                string notePadText = CustomCommandsHandler.GetWindowText(textArea);
                string[] splitUsingCursor = CustomCommandsHandler.GetCursorPosition(notePadText);
                // The wrap-around search below runs on notePadText as this call updated it.
                CustomCommandsHandler.RemovePlaceHolder(textArea, ref notePadText, splitUsingCursor.First().Length);
                string splitBeforeCursor = splitUsingCursor.First();
                int startIndex = splitBeforeCursor.LastIndexOf(CustomCommandWinDllRef.WordtoSearch, StringComparison.OrdinalIgnoreCase);
                if (startIndex != -1)
                {
                    int endIndex = startIndex + CustomCommandWinDllRef.WordtoSearch.Length;
                    // Unlike SelectWord and SelectNext, the selection is cleared only after the
                    // offsets are known.
                    IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                    SendMessage(textArea, ReplaceSelectionMessage, new IntPtr(1), emptyText);
                    Marshal.FreeHGlobal(emptyText);
                    CustomCommandWinDllRef.SendMessage(textArea, SetSelectionMessage, (IntPtr)startIndex, (IntPtr)endIndex);
                }
                else
                {
                    // This match may lie after the cursor, since the whole text is searched.
                    int startIndexOne = notePadText.LastIndexOf(CustomCommandWinDllRef.WordtoSearch, StringComparison.OrdinalIgnoreCase);
                    int endIndex = startIndexOne + CustomCommandWinDllRef.WordtoSearch.Length;
                    IntPtr emptyText = Marshal.StringToHGlobalUni(string.Empty);
                    SendMessage(textArea, ReplaceSelectionMessage, new IntPtr(1), emptyText);
                    Marshal.FreeHGlobal(emptyText);
                    CustomCommandWinDllRef.SendMessage(textArea, SetSelectionMessage, (IntPtr)startIndexOne, (IntPtr)endIndex);
                }
                CustomCommandsHandler.HighLightSelectedArea(textArea);
            }
            catch (Exception exp)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, exp.Message, exp.StackTrace);
            }
        }
    }
}
