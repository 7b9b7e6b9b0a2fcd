using GalraNo.Mobile.D2d.Windows.Constant;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows.Forms
{
    /// <summary>
    /// Asks Yes or No before the Speech Box closes.
    /// </summary>
    public class CloseSpeechboxConfirmationScreen : CloseConfirmationScreen
    {
        public CloseSpeechboxConfirmationScreen() : base(MessageContent.CloseSpeechboxMessage)
        {
        }

        public static new DialogResult ShowDialog(IWin32Window owner)
        {
            return Ask(new CloseSpeechboxConfirmationScreen(), owner);
        }
    }
}
