/*
 * Selects all text in the text area of the process that was active when the object was built, and
 * highlights it through CustomCommandsHandler.
 */
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Helpers;
using System;
using System.Reflection;

namespace GalraNo.Mobile.D2d.Windows.CustomCommands
{
    public class SelectAll
    {
        /// <summary>
        /// Static, so constructing a new SelectAll replaces the handle used by every existing
        /// instance.
        /// </summary>
        private static IntPtr textArea;

        private readonly ISeriLogger logger;

        public SelectAll(ISeriLogger logger)
        {
            this.logger = logger;
            textArea = CustomCommandsHandler.GetTextArea(CustomCommandsHandler.GetActiveProcess());
        }

        #region Select All
        /// <summary>
        /// Selects from 0 to the length of the text read just before, so the whole content is
        /// covered. Empty text leaves the selection unchanged and logs nothing. Errors are logged
        /// and swallowed.
        /// </summary>
        public void SelectAllText()
        {
            try
            {
                string wholeText = CustomCommandsHandler.GetWindowText(textArea);
                if (wholeText.Length > 0)
                {                   
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Succeeded");
                    CustomCommandWinDllRef.SendMessage(textArea, CustomCommandsHandler.EM_SETSEL, (IntPtr)0, (IntPtr)wholeText.Length);
                    CustomCommandsHandler.HighLightSelectedArea(textArea);
                }
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        #endregion Select All
    }
}
