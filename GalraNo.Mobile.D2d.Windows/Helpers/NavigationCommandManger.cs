/*
 * Dispatches a navigation command to the text-editing class for its group: sentence, paragraph,
 * word, field, cursor, toggle, caps, select or undo. CommandInstanceCreator picks a private
 * handler by CommandGroupType. Each handler builds a fresh command object with the shared logger,
 * turns the action string into a NavigationShortKey and calls the matching method. No command
 * object is kept between calls, and groups or keys outside the handled cases do nothing.
 */
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.CustomCommands;
using System;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    /// <summary>
    /// Holds no state besides the logger, so one instance can serve repeated calls.
    /// </summary>
    public class NavigationCommandManger
    {
        /// <summary>
        /// Logger handed to every command object the handlers create.
        /// </summary>
        readonly ISeriLogger logger;
        /// <summary>
        /// The logger is stored as given and passed on without a null check.
        /// </summary>
        public NavigationCommandManger(ISeriLogger logger)
        {
            this.logger = logger;
        }
        /// <summary>
        /// Only the Word and Cursor groups use textdata, and Undo also ignores actionCommand. A
        /// group value without a case falls to default, and nothing runs.
        /// </summary>
        public void CommandInstanceCreator(CommandGroupType commandGroupType, string actionCommand,string textdata="")
        {
            switch (commandGroupType)
            {
                case CommandGroupType.Sentence:
                    Sentence(actionCommand);
                    break;
                case CommandGroupType.Paragraph:
                    Paragraph(actionCommand);
                    break;
                case CommandGroupType.Word:
                    Word(actionCommand, textdata);
                    break;
                case CommandGroupType.Field:
                    NextField(actionCommand);
                    break;
                case CommandGroupType.Cursor:
                    Cursor(actionCommand,textdata);
                    break;
                case CommandGroupType.Toggle:
                    ToggleCase(actionCommand);
                    break;
                case CommandGroupType.CapsLock:
                    capsOnOff(actionCommand);
                    break;
                case CommandGroupType.Undo:
                    Undo();
                    break;
                case CommandGroupType.Select:
                    Select(actionCommand);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// actionCommand must be the numeric value of a NavigationShortKey, written as text.
        /// Convert.ToInt32 throws FormatException for non-numeric text such as "abc" and turns null
        /// into 0. Casting a number that no member has does not throw; it just reaches default.
        /// Every handler below parses its key the same way.
        /// </summary>
        private void Sentence(string actionCommand)
        {
            Sentence _sentenceObj = new Sentence(logger);
            // For "3" this yields the member whose value is 3, and the switch then runs the
            // matching Sentence method.
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SelectCurrentSentence:
                    _sentenceObj.SelectCurrentSentence();
                    break;
                case NavigationShortKey.SelectPreviousSentence:
                    _sentenceObj.SelectPreviousSentence();
                    break;
                case NavigationShortKey.SelectNextSentence:
                    _sentenceObj.SelectNextSentence();
                    break;
                case NavigationShortKey.DeleteCurrentSentence:
                    _sentenceObj.DeleteCurrentSentence();
                    break;
                case NavigationShortKey.DeletePreviousSentence:
                    _sentenceObj.DeletePreviousSentence();
                    break;
                case NavigationShortKey.DeleteNextSentence:
                    _sentenceObj.DeleteNextSentence();
                    break;
                case NavigationShortKey.CursorBeginSentence:
                    _sentenceObj.CursorBeginSentence();
                    break;
                case NavigationShortKey.CursorEndSentence:
                    _sentenceObj.CursorEndSentence();
                    break;

                // Keys from other groups, such as a paragraph key sent with the Sentence group,
                // land here and do nothing.
                default:
                    break;
            }
        }
        /// <summary>
        /// Offers the same eight operations as Sentence, applied to paragraphs through a new
        /// Paragraph object on each call.
        /// </summary>
        private void Paragraph(string actionCommand)
        {
            Paragraph paragraphCustomCommands = new Paragraph(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SelectCurrentParagraph:
                    paragraphCustomCommands.SelectCurrentParagraph();
                    break;
                case NavigationShortKey.SelectPreviousParagraph:
                    paragraphCustomCommands.SelectPreviousParagraph();
                    break;
                case NavigationShortKey.SelectNextParagraph:
                    paragraphCustomCommands.SelectNextParagraph();
                    break;
                case NavigationShortKey.DeleteCurrentParagraph:
                    paragraphCustomCommands.DeleteCurrentParagraph();
                    break;
                case NavigationShortKey.DeletePreviousParagraph:
                    paragraphCustomCommands.DeletePreviousParagraph();
                    break;
                case NavigationShortKey.DeleteNextParagraph:
                    paragraphCustomCommands.DeleteNextParagraph();
                    break;
                case NavigationShortKey.CursorEndParagraph:
                    paragraphCustomCommands.CursorEndParagraph();
                    break;
                case NavigationShortKey.CursorBeginParagraph:
                    paragraphCustomCommands.CursorBeginParagraph();
                    break;

                default:
                    break;
            }


        }
        /// <summary>
        /// Only SelectWord receives textToSelect; SelectNext and SelectPrevious take no text, and
        /// SelectPrevious calls the method named SelectPrev.
        /// </summary>
        private void Word(string actionCommand, string textToSelect)
        {
            CustomCommands.Word wordCommands = new CustomCommands.Word(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SelectNext:
                    wordCommands.SelectNext();
                    break;
                case NavigationShortKey.SelectPrevious:
                    wordCommands.SelectPrev();
                    break;
                case NavigationShortKey.SelectWord:
                    wordCommands.SelectWord(textToSelect);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Only the NextField and PreviousField keys do anything in this group.
        /// </summary>
        private void NextField(string actionCommand)
        {
            Field nextField = new Field(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.NextField:
                    nextField.NextField();
                    break;
                case NavigationShortKey.PreviousField:
                    nextField.PreviousField();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Passes textToSelect to InsertBefore or InsertAfter; other keys do nothing.
        /// </summary>
        private void Cursor(string actionCommand, string textToSelect)
        {
            Cursor cursor = new Cursor(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.InsertBefore:
                    cursor.InsertBefore(textToSelect);
                    break;
                case NavigationShortKey.InsertAfter:
                    cursor.InsertAfter(textToSelect);
                    break;

                default:
                    break;
            }

        }
        /// <summary>
        /// Only the TOGGLECASE key acts; any other value in this group does nothing.
        /// </summary>
        private void ToggleCase(string actionCommand)
        {
            Toggle _toggleCaseCommand = new Toggle(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.TOGGLECASE:
                    _toggleCaseCommand.ToggleText();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Only the SELECTALL key acts, and it calls SelectAllText.
        /// </summary>
        private void Select(string actionCommand)
        {
            SelectAll _selectAllCase = new SelectAll(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECTALL:
                    _selectAllCase.SelectAllText();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Chooses between LowercaseSelection and UppercaseSelection by key; other keys do nothing.
        /// </summary>
        private void capsOnOff(string actionCommand)
        {
            CapsLock capsLock = new CapsLock(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.LowercaseSelection:
                    capsLock.LowercaseSelection();
                    break;
                case NavigationShortKey.UppercaseSelection:
                    capsLock.UppercaseSelection();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs undo without parsing any key, so this group works with any actionCommand, even
        /// non-numeric text.
        /// </summary>
        private void Undo()
        {
            // Each call builds a new Undo object, so nothing carries over from one undo to the
            // next within this class.
            CustomCommands.Undo _undoCase = new CustomCommands.Undo(logger);
            _undoCase.PerformAction();
        }

    }
}
