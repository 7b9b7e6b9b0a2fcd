using GalraNo.Mobile.D2d.CommanEntity.Enum;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.CustomCommands;
using System;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public class NavigationCommandManger
    {
        readonly ISeriLogger logger;
        public NavigationCommandManger(ISeriLogger logger)
        {
            this.logger = logger;
        }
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
                case CommandGroupType.Caps:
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
        private void Sentence(string actionCommand)
        {
            Sentence _sentenceObj = new Sentence(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECT_CURRENT_SENTENCE:
                    _sentenceObj.SelectCurrentSentence();
                    break;
                case NavigationShortKey.SELECT_PREV_SENTENCE:
                    _sentenceObj.SelectPreviousSentence();
                    break;
                case NavigationShortKey.SELECT_NEXT_SENTENCE:
                    _sentenceObj.SelectNextSentence();
                    break;
                case NavigationShortKey.DELETE_CURRENT_SENTENCE:
                    _sentenceObj.DeleteCurrentSentence();
                    break;
                case NavigationShortKey.DELETE_PREV_SENTENCE:
                    _sentenceObj.DeletePreviousSentence();
                    break;
                case NavigationShortKey.DELETE_NEXT_SENTENCE:
                    _sentenceObj.DeleteNextSentence();
                    break;
                case NavigationShortKey.CURSOR_BEGIN_SENTENCE:
                    _sentenceObj.CursorBeginSentence();
                    break;
                case NavigationShortKey.CURSOR_END_SENTENCE:
                    _sentenceObj.CursorEndSentence();
                    break;

                default:
                    break;
            }
        }
        private void Paragraph(string actionCommand)
        {
            Paragraph paragraphCustomCommands = new Paragraph(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECT_CURRENT_PARAGRAPH:
                    paragraphCustomCommands.SelectCurrentParagraph();
                    break;
                case NavigationShortKey.SELECT_PREV_PARAGRAPH:
                    paragraphCustomCommands.SelectPreviousParagraph();
                    break;
                case NavigationShortKey.SELECT_NEXT_PARAGRAPH:
                    paragraphCustomCommands.SelectNextParagraph();
                    break;
                case NavigationShortKey.DELETE_CURRENT_PARAGRAPH:
                    paragraphCustomCommands.DeleteCurrentParagraph();
                    break;
                case NavigationShortKey.DELETE_PREV_PARAGRAPH:
                    paragraphCustomCommands.DeletePreviousParagraph();
                    break;
                case NavigationShortKey.DELETE_NEXT_PARAGRAPH:
                    paragraphCustomCommands.DeleteNextParagraph();
                    break;
                case NavigationShortKey.CURSOR_END_PARAGRAPH:
                    paragraphCustomCommands.CursorEndParagraph();
                    break;
                case NavigationShortKey.CURSOR_BEGIN_PARAGRAPH:
                    paragraphCustomCommands.CursorBeginParagraph();
                    break;

                default:
                    break;
            }


        }
        private void Word(string actionCommand, string textToSelect)
        {
            CustomCommands.Word wordCommands = new CustomCommands.Word(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECT_NEXT_WORD:
                    wordCommands.SelectNext();
                    break;
                case NavigationShortKey.SELECT_PREV_WORD:
                    wordCommands.SelectPrev();
                    break;
                case NavigationShortKey.SELECT_WORD:
                    wordCommands.SelectWord(textToSelect);
                    break;

                default:
                    break;
            }
        }
        private void NextField(string actionCommand)
        {
            Field nextField = new Field(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECT_NEXT_FIELD:
                    nextField.NextField();
                    break;
                case NavigationShortKey.SELECT_PREV_FIELD:
                    nextField.PreviousField();
                    break;

                default:
                    break;
            }
        }
        private void Cursor(string actionCommand, string textToSelect)
        {
            Cursor cursor = new Cursor(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.INSERT_BEFORE:
                    cursor.InsertBefore(textToSelect);
                    break;
                case NavigationShortKey.INSERT_AFTER:
                    cursor.InsertAfter(textToSelect);
                    break;

                default:
                    break;
            }

        }
        private void ToggleCase(string actionCommand)
        {
            Toggle _toggleCaseCommand = new Toggle(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.TOGGLE_TEXT:
                    _toggleCaseCommand.ToggleText();
                    break;
                default:
                    break;
            }
        }
        private void Select(string actionCommand)
        {
            SelectAll _selectAllCase = new SelectAll(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.SELECT_ALL:
                    _selectAllCase.SelectAllText();
                    break;
                default:
                    break;
            }
        }
        private void capsOnOff(string actionCommand)
        {
            CapsLock capsLock = new CapsLock(logger);
            NavigationShortKey key = (NavigationShortKey)Convert.ToInt32(actionCommand);
            switch (key)
            {
                case NavigationShortKey.LOWERCASE_TEXT:
                    capsLock.LowercaseSelection();
                    break;
                case NavigationShortKey.UPPERCASE_TEXT:
                    capsLock.UppercaseSelection();
                    break;
                default:
                    break;
            }
        }
        private void Undo()
        {
            CustomCommands.Undo _undoCase = new CustomCommands.Undo(logger);
            _undoCase.PerformAction();
        }

    }
}
