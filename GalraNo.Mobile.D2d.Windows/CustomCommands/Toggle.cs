/*
 * Swaps the letter case of the current selection in the active window's text area. It reads the
 * window text, gets the selection bounds with EM_GETSEL, flips each letter, and writes the result
 * back over the selection with EM_REPLACESEL.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Linq;
using System.Reflection;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    public class Toggle
    {
        private readonly ISeriLogger logger;
        static IntPtr textArea;
        string text;

        public Toggle(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }

        public void ToggleText()
        {
            try
            {
                text = CustomCommandsHandler.GetWindowText(textArea);
                _ = CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_GETSEL, out int start, out int end);
                int length = end - start;
                // Letters flip case and all other characters pass through unchanged, so "aB1"
                // becomes "Ab1"; an empty selection yields an empty replacement.
                string updatedText = new string(text.Substring(start, length).Select(c => Char.IsLetter(c) ? (Char.IsUpper(c) ? Char.ToLower(c) : Char.ToUpper(c)) : c).ToArray());
                _ = CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_REPLACESEL, IntPtr.Zero, updatedText);

            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
