namespace GalraNo.Mobile.D2d.CommanEntity.Constant
{
    /// <summary>
    /// Win32 SendInput flags, window-message constants, and the mutable session values sent with
    /// log uploads.
    /// </summary>
    public static class CursorEvents
    {

        public const int INPUT_MOUSE = 0;
        public const int INPUT_KEYBOARD = 1;
        public const int INPUT_HARDWARE = 2;
        public const uint KEYEVENTF_EXTENDEDKEY = 0x0001;
        public const uint KEYEVENTF_KEYUP = 0x0002;
        public const uint KEYEVENTF_UNICODE = 0x0004;
        public const uint KEYEVENTF_SCANCODE = 0x0008;
        //Mouse Buttons
        public const uint XBUTTON1 = 0x0001;
        public const uint XBUTTON2 = 0x0002;
        public const uint MOUSEEVENTF_MOVE = 0x0001;//Movement occurred.
        public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;   //The left button was pressed.
        public const uint MOUSEEVENTF_LEFTUP = 0x0004; //The left button was released.
        public const uint MOUSEEVENTF_RIGHTDOWN = 0x0008; //The right button was pressed.
        public const uint MOUSEEVENTF_RIGHTUP = 0x0010; //The right button was released.
        public const uint MOUSEEVENTF_MIDDLEDOWN = 0x0020; //The middle button was pressed.
        public const uint MOUSEEVENTF_MIDDLEUP = 0x0040; //The middle button was released.
        public const uint MOUSEEVENTF_XDOWN = 0x0080; //An X button was pressed.
        public const uint MOUSEEVENTF_XUP = 0x0100; //An X button was released.
        public const uint MOUSEEVENTF_WHEEL = 0x0800; //The wheel was moved, if the mouse has a wheel. The amount of movement is specified in mouseData.
        public const uint MOUSEEVENTF_VIRTUALDESK = 0x4000; //The WM_MOUSEMOVE messages will not be coalesced
        public const uint MOUSEEVENTF_ABSOLUTE = 0x8000;   //The dx and dy members contain normalized absolute coordinates.
        public const int WM_NCLBUTTONDOWN = 0xA1;

        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Both sizes are in pixels. They are used for the borderless window's resize grip and drag
        /// area.
        /// </summary>
        public const int cGrip = 16;      // Grip size

        public const int cCaption = 32;   // Caption bar height;
        public const int CS_DropShadow = 0x00020000;
        public const uint SWP_NOSIZE = 0x0001;

        public const uint SWP_NOMOVE = 0x0002;

        /// <summary>
        /// With this combination SetWindowPos changes only the z-order and keeps the window's size
        /// and position.
        /// </summary>
        public const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;
        public const int WS_MINIMIZEBOX = 0x20000;
        public const int CS_DBLCLKS = 0x8;

        /// <summary>
        /// Set at run time. PostSeriLog reads both values for each upload, so they must be filled
        /// in before logs are sent.
        /// </summary>
        public static int NGMUserID = 0;
        public static string ConnectUserName = string.Empty;
        public static string pairedMobileID = string.Empty;
    }
}
