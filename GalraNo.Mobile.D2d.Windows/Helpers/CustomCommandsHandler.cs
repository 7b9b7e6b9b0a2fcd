/*
 * Reads and edits the focused text control of another application. UI Automation finds the
 * control's window handle, and Win32 SendMessage calls handle selection and text. Caret moves end
 * by typing a double backtick marker with SendKeys. GetWindowText can then read the text,
 * GetCursorPosition splits it at the marker, and RemovePlaceHolder writes it back without markers
 * and puts the caret at a chosen index.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Automation;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using Point = System.Drawing.Point;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public class CustomCommandsHandler
    {
        readonly ISeriLogger logger;

        /// <summary>
        /// Three overloads share one user32 entry point: the StringBuilder form receives text, the
        /// string form sends text, and the integer form passes plain values.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(nint hWnd, uint Msg, nint wParam, nint lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(nint hWnd, uint Msg, nint wParam, StringBuilder lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(nint hWnd, uint Msg, nint wParam, string lParam);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        public static extern nint GetForegroundWindow();
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessId(int hWnd, out uint lpdwProcessId);
        private const uint WM_GETTEXTLENGTH = 0x000E;
        private const uint WM_GETTEXT = 0x000D;
        private const uint EM_SCROLLCARET = 0x00B7;
        public const uint EM_GETSEL = WindowMessage.EM_GETSEL;
        public const uint EM_SETSEL = WindowMessage.EM_SETSEL;
        public const uint EM_REPLACESEL = 0x00C2;
        public enum EditControlMessages : uint
        {
            EM_GETSEL = WindowMessage.EM_GETSEL,
            EM_SETSEL = WindowMessage.EM_SETSEL
        }
        /// <summary>
        /// Returns the native handle of the element with keyboard focus, and throws when that
        /// element reports zero because it has no window handle of its own.
        /// </summary>
        public static nint GetTextArea(Process activeProcess)
        {
            try
            {
                    var focusedElement = AutomationElement.FocusedElement;                
                    var hwnd = new IntPtr(focusedElement.Current.NativeWindowHandle);
                    if (hwnd == IntPtr.Zero)
                    {
                        throw new Exception("Form window not found.");
                    }
                    return hwnd;
                
            }
            catch (Exception)
            {
                throw;
            }
        }       
        /// <summary>
        /// Text with one marker splits into the part before it and the part after it; text without
        /// a marker gives a single part.
        /// </summary>
        public static string[] GetCursorPosition(string text)
        {
            return text.Split(new string[] { "``" }, StringSplitOptions.None);            
        }

        /// <summary>
        /// Collapses the selection to its midpoint, types the marker there and returns that index.
        /// Integer division makes a selection from 10 to 15 give 10 + 5/2 = 12, and an empty
        /// selection at 7 stays at 7.
        /// </summary>
        public static int AdjustCursorPositionUsingMean(nint textArea)
        {
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_GETSEL, out int selectionStart, out int selectionEnd);
            int selectionDifference = (selectionEnd - selectionStart) / 2;
            int meanValue = selectionStart + selectionDifference;
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_SETSEL, meanValue, meanValue);

            System.Windows.Forms.SendKeys.SendWait("``");
            return meanValue;
        }

        /// <summary>
        /// Collapses the selection to its end index before typing the marker.
        /// </summary>
        public static void AdjustCursorPositionToRight(nint textArea)
        {
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_GETSEL, out int selectionStart, out int selectionEnd);
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_SETSEL, selectionEnd, selectionEnd);

            System.Windows.Forms.SendKeys.SendWait("``");
        }
        public static void AdjustCursorPositionToLeft(nint textArea)
        {
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_GETSEL, out int selectionStart, out int selectionEnd);
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_SETSEL, selectionStart, selectionStart);

            System.Windows.Forms.SendKeys.SendWait("``");
        }

        /// <summary>
        /// Beginning sends Left then Right, End sends Right then Left, and the one-index cases send
        /// a single arrow. Any other value skips the arrows but still types the marker.
        /// </summary>
        public static void AdjustCursorPosition(CursorPosition cursorLocator = CursorPosition.Beginning)
        {
            switch (cursorLocator)
            {                
                case CursorPosition.Beginning:
                    System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                    break;
                case CursorPosition.End:
                    System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                    System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    break;
                case CursorPosition.OneIndexToLeft:
                    System.Windows.Forms.SendKeys.SendWait("{LEFT}");
                    break;
                case CursorPosition.OneIndexToRight:
                    System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
                    break;
            }
            System.Windows.Forms.SendKeys.SendWait("``");
        }
        public static void HighLightSelectedArea(nint textArea)
        {
            SendMessage(textArea, EM_SCROLLCARET, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Removes every marker, also from the caller's string through ref. It then replaces the
        /// control's whole text with the result and puts the caret at textPosition within that new
        /// text.
        /// </summary>
        public static void RemovePlaceHolder(nint textArea, ref string text,int textPosition)
        {
            text = text.Replace("``", "");
            SendMessage(textArea, WindowMessage.WM_SETTEXT, IntPtr.Zero, text);
            CustomCommandWinDllRef.SendMessage(textArea, WindowMessage.EM_SETSEL, textPosition, textPosition);
        }

        /// <summary>
        /// Sizes the buffer as the reported length plus one for the terminating null, so text of 5
        /// characters gets a buffer of 6.
        /// </summary>
        public static string GetWindowText(nint hWnd)
        {
            var capacity = SendMessage(hWnd, WM_GETTEXTLENGTH, IntPtr.Zero, IntPtr.Zero) + 1;
            var stringBuilder = new StringBuilder(capacity);
            SendMessage(hWnd, WM_GETTEXT, stringBuilder.Capacity, stringBuilder);
            return stringBuilder.ToString();
        }
        public static Process GetActiveProcess()
        {
            uint processId;
            GetWindowThreadProcessId((int)GetForegroundWindow(), out processId);
            return Process.GetProcessById((int)processId);
        }
        /// <summary>
        /// Carriage returns and line feeds count separately, so each \r\n line break adds 2 to the
        /// total.
        /// </summary>
        public static int CountNewLines(string text)
        {
            return Regex.Matches(text, @"\r|\n").Count;
        }
    }
}
