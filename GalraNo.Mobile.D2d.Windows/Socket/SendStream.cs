using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GalraNo.Mobile.D2d.Windows.Socket
{
    /// <summary>
    /// Types text into the window that has the focus, as keyboard input of Unicode characters.
    /// </summary>
    public class SendStream : ISendStream
    {
        public string SendString(string streamText)
        {
            List<ComApi.INPUT> inputs = new List<ComApi.INPUT>();
            foreach (char character in streamText)
            {
                // Each character is a key down and a key up, carried in wScan.
                inputs.Add(UnicodeKey(character, CursorEvents.KEYEVENTF_UNICODE));
                inputs.Add(UnicodeKey(character, CursorEvents.KEYEVENTF_UNICODE | CursorEvents.KEYEVENTF_KEYUP));
            }
            ComApi.SendInput((uint)inputs.Count, inputs.ToArray(), Marshal.SizeOf(typeof(ComApi.INPUT)));
            return streamText;
        }

        private static ComApi.INPUT UnicodeKey(char character, uint flags)
        {
            return new ComApi.INPUT
            {
                type = CursorEvents.INPUT_KEYBOARD,
                U = new ComApi.InputUnion { ki = new ComApi.KEYBDINPUT { wScan = character, dwFlags = flags } }
            };
        }
    }
}
