using System;
using System.Runtime.InteropServices;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    /// <summary>
    /// The SendMessage forms that the custom commands send to the focused edit control, and the
    /// word that Word keeps between its commands.
    /// </summary>
    public static class CustomCommandWinDllRef
    {
        /// <summary>
        /// Set by Word.SelectWord and read by SelectNext and SelectPrev.
        /// </summary>
        public static string WordtoSearch;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, out int wParam, out int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, string lParam);
    }

    /// <summary>
    /// Edit control and window messages.
    /// </summary>
    public static class WindowMessage
    {
        public const uint EM_GETSEL = 0x00B0;
        public const uint EM_SETSEL = 0x00B1;
        public const uint WM_SETTEXT = 0x000C;
    }
}
