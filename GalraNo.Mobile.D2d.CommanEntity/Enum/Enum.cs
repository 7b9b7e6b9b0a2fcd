/*
 * Defines the numeric codes for single-word navigation and editing commands, and the kinds of
 * entries in a message stream. Each command member has a fixed number, so its position in the
 * source does not set its value.
 */
using System;

namespace GalraNo.Mobile.D2d.CommanEntity.Enum
{
    // -----------------------------------------------------
    // Single word command Enums
    // -----------------------------------------------------
    public enum NavigationShortKey
    {
        /// <summary>
        /// The 38 command values are all different but leave gaps (12, 15, 20, 27 and others), so
        /// casting such an integer gives a value with no name.
        /// </summary>
        SCROLLDOWN = 21,
        SCROLLUP = 22,
        SELECTALL = 23,

        BEGINDOCUMENT = 1,
        ENDDOCUMENT = 5,

        UNDO = 35,

        // -----------------------------------------------------
        // Hot-Key Single Word Commands
        // -----------------------------------------------------
        CursorBeginSentence = 3,
        CursorEndSentence = 7,
        DeleteCurrentSentence = 11,
        DeleteNextSentence = 14,
        DeletePreviousSentence = 17,
        SelectCurrentSentence = 25,
        SelectNextSentence = 29,
        SelectPreviousSentence = 33,
        CursorBeginParagraph = 2,
        CursorEndParagraph = 6,
        DeleteCurrentParagraph = 10,
        DeleteNextParagraph = 13,
        DeletePreviousParagraph = 16,
        SelectCurrentParagraph = 24,
        SelectNextParagraph = 28,
        SelectPreviousParagraph = 32,

        DeleteSelection = 18,
        PasteSelection = 19,
        LowercaseSelection = 39,
        UppercaseSelection = 42,
        TOGGLECASE = 45,
        /// <summary>
        /// Zero makes this the default, so an unset NavigationShortKey field or variable reads as
        /// CopySelection.
        /// </summary>
        CopySelection = 0,
        CutSelection = 9,
        UnSelect = 36,
        NextField = 37 ,
        PreviousField = 38,
        SelectWord = 34,
        SelectNext = 26,
        SelectPrevious = 30,
        InsertAfter = 8,
        InsertBefore = 4,
        OpenSpeechBox = 48

    }
    // -----------------------------------------------------
    // Message Stream Enums
    // -----------------------------------------------------
    public enum StreamType
    {
        /// <summary>
        /// These values are implicit: 0 through 5 in declaration order. Reordering the members
        /// changes them, and message is the default.
        /// </summary>
        message,
        command,
        connected,
        disconnected,
        dictation,
        pause
    }
}
