/*
 * Names the command groups: text units, cursor, toggle, caps lock, undo and select.
 */
namespace GalraNo.Mobile.D2d.CommanEntity.Enum
{
    public enum CommandGroupType
    {
        Sentence,
        Paragraph,
        Word,
        Field,
        Cursor,
        Toggle,
        CapsLock,
        Undo,
        Select
    }
}
