using GalraNo.Mobile.D2d.Windows.SpeechBoxControls;
using System.Windows;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    /// <summary>
    /// Sets the rule for speechbox custom commands
    /// </summary>
    public interface ISpeechBoxCommandHandler
    {
        /// <summary>
        /// Select the completed previous sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectPreviousSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select the completed current sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectCurrentSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete the current completed sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeleteCurrentSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete the completed previous sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeletePreviousSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// focus the begining of the sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void BeginningOfSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Focus the end of the sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void EndOfSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select text of next sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectNextSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete text of next sentence
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeleteNextSentence(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select all text in the current paragraph (where the focus is)
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectCurrentParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete all text in the current paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeleteCurrentParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Focus the end of the paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void CursorEndParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// focus the begining of the paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void CursorBeginningOfParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select text of previous paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectPreviousParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete text of previous Paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeletePreviousParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select text of next Paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectNextParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Delete text of next Paragraph
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void DeleteNextParagraph(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Make the selected Text in lower case
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void TextLowerCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Make the selected Text in Upper case
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void TextUpperCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// toggle the Text Case
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void TextToggleCase(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select the field above which the cursor is placed
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void selectPreviousField(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select the field beneath which the cursor is placed
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectNextField(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);
        /// <summary>
        /// Select words with incoming search Text
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void SelectWord(string searchText, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);
        /// <summary>
        /// Select words next to the currently Selected word
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        bool SelectNextWord(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Select the previous matched word
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        bool SelectPreviousWord(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);

        /// <summary>
        /// Insert the Text after the provided match name.
        /// </summary>
        /// <param name="matchWord"></param>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        bool InsertAfter(string matchWord, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);
        /// <summary>
        /// Insert the Text before the provided match name
        /// </summary>
        /// <param name="matchWord"></param>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        bool InsertBefore(string matchWord, UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);
        /// <summary>
        /// Undo any actions performed on the rich text box
        /// </summary>
        /// <param name="wpfControl"></param>
        /// <param name="richtextBox"></param>
        void Undo(UIElement wpfControl, SpellCheckRichTextBoxControl richtextBox);
    }
}
