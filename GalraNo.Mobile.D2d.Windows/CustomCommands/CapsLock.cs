/*
 * Changes the case of whatever is selected in the active process's edit control. The constructor
 * looks that control up once and stores its handle in a static field shared by all instances. Each
 * method reads the whole control text, asks the control for its selection bounds, cuts that span
 * out and sends it back as the replacement. Failures are logged rather than thrown.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Reflection;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    /// <summary>
    /// All methods that related to capslock goes here
    /// </summary>
    public class CapsLock
    {
        #region Constructor
        public CapsLock(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }
        #endregion

        #region Local Variables

        /// <summary>
        /// Win32 edit message that replaces the current selection with the string given as the last
        /// argument; a zero wParam marks the change as not undoable.
        /// </summary>
        private const uint EM_REPLACESEL = 0x00C2;

        private readonly ISeriLogger logger;
        /// <summary>
        /// Static, so the handle looked up by the most recently constructed instance is the one
        /// every instance uses.
        /// </summary>
        private static IntPtr textArea;
        /// <summary>
        /// Holds the control text read by the last call; it is overwritten on each call.
        /// </summary>
        private string text;

        #endregion

        #region Methods
        /// <summary>
        /// Converts the selected text to uppercase
        /// </summary>
        public void UppercaseSelection()
        {
            try
            {
                text = CustomCommandsHandler.GetWindowText(textArea);

                CustomCommandWinDllRef.SendMessage(textArea, (int)CustomCommandsHandler.EditControlMessages.EM_GETSEL, out int nSelStart, out int nSelEnd);

                int selectedTextLength = nSelEnd - nSelStart;

                // EM_GETSEL gives a start and an exclusive end. For "hello world" with "world"
                // selected, 6 and 11 give length 5 and the replacement is "WORLD". With nothing
                // selected the length is 0 and an empty string is written back.
                string selectedText = text.Substring(nSelStart, selectedTextLength);
                // ToUpper follows the current culture's casing rules.
                CustomCommandWinDllRef.SendMessage(textArea, EM_REPLACESEL, IntPtr.Zero, selectedText.ToUpper());
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Converts the selected text to lowercase
        /// </summary>
        public void LowercaseSelection()
        {
            try
            {
                text = CustomCommandsHandler.GetWindowText(textArea);

                CustomCommandWinDllRef.SendMessage(textArea, (int)CustomCommandsHandler.EditControlMessages.EM_GETSEL, out int nSelStart, out int nSelEnd);

                int selectedTextLength = nSelEnd - nSelStart;

                // Same span arithmetic as the uppercase path; ToLower also follows the current
                // culture.
                string selectedText = text.Substring(nSelStart, selectedTextLength);

                CustomCommandWinDllRef.SendMessage(textArea, EM_REPLACESEL, IntPtr.Zero, selectedText.ToLower());
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
        #endregion
    }
}
