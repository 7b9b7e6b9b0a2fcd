/*
 * Sends an undo keystroke to the foreground window unless the text area currently has a selection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Helpers;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    public class Undo
    {
        private readonly ISeriLogger logger;
        static IntPtr textArea;

        public Undo(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }

        public void PerformAction()
        {
            try
            {

                _ = CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_GETSEL, out int start, out int end);
                // A non-empty selection is collapsed with a Left arrow key instead of being
                // undone, so that call only clears the highlight. With no selection, Ctrl+Z is
                // sent, written "^{z}" in SendKeys notation.
                if (end - start != 0)
                {
                    SendKeys.SendWait("{LEFT}");
                }
                else
                {
                    SendKeys.SendWait("^{z}");
                }

            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
