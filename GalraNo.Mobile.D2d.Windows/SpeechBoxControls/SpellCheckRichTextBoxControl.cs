using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GalraNo.Mobile.D2d.Windows.SpeechBoxControls
{
    /// <summary>
    /// The Speech Box editor: a spell-checked WPF RichTextBox hosted in SpeechBox's ElementHost.
    /// SpeechBox and SpeechBoxCommandHandler work on speechtextbox directly.
    /// </summary>
    public class SpellCheckRichTextBoxControl : UserControl
    {
        public RichTextBox speechtextbox { get; } = new RichTextBox();

        public SpellCheckRichTextBoxControl()
        {
            speechtextbox.SpellCheck.IsEnabled = true;
            speechtextbox.AcceptsReturn = true;
            speechtextbox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // Every change reports the whole text, which updates the character count and the copy button.
            speechtextbox.TextChanged += (sender, e) => SpeechBox.SpeechboxTextChanged(WholeText());
            Content = speechtextbox;
        }

        /// <summary>
        /// Sets the editor font from a size in pixels, as SpeechBox keeps it.
        /// </summary>
        public void Font_resized(int fontSize)
        {
            FontFamily = new FontFamily(MessageContent.DefaultFont);
            FontSize = fontSize * MessageContent.PixelToPointConversion;
        }

        /// <summary>
        /// Gives the editor the keyboard focus, so that typed keys and SendKeys reach it.
        /// </summary>
        public void OpenRichTextWindow()
        {
            Focus();
        }

        /// <summary>
        /// The command handler focuses the control: the editor inside takes the focus.
        /// </summary>
        public new bool Focus()
        {
            return speechtextbox.Focus();
        }

        public void CopyText()
        {
            Clipboard.SetText(WholeText());
        }

        /// <summary>
        /// The editor's text without the paragraph break that ends every document, so that an
        /// empty editor gives an empty string.
        /// </summary>
        private string WholeText()
        {
            string text = new TextRange(speechtextbox.Document.ContentStart, speechtextbox.Document.ContentEnd).Text;
            return text.EndsWith("\r\n") ? text.Substring(0, text.Length - 2) : text;
        }
    }
}
