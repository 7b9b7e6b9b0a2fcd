using System.Drawing;

namespace GalraNo.Mobile.D2d.Windows.Constant
{
    /// <summary>
    /// Provides access to various Css classes.
    /// </summary>
    public static class FormCss
    {
        /// <summary>
        /// Defines the value of Border Thickness
        /// </summary>
        public static readonly int BorderThickness = 2; //px
        /// <summary>
        /// Defines the form specific colour 
        /// </summary>
        public static class FormColor
        {
            /// <summary>
            /// Describes the form border Colour.
            /// </summary>
            public static readonly Color BorderColor = Color.FromArgb(2, 69, 152);
            /// <summary>
            /// Describes the form bottom border Colour.
            /// </summary>
            public static readonly Color BorderBottomColor = Color.FromArgb(2, 69, 152);
            /// <summary>
            /// Defines the background colour of launch screen
            /// </summary>
            public static readonly Color LaunchScreenColor = Color.FromArgb(255, 255, 255);
            /// <summary>
            /// Defines the background colour of disabled pairing code
            /// </summary>
            public static readonly Color DisablePairNewDeviceButtonColor = Color.FromArgb(236, 235, 235);
            /// <summary>
            /// Defines the background colour of enabled pairing code button
            /// </summary>
            public static readonly Color EnablePairNewDeviceButtonColor = Color.FromArgb(14, 116, 131);
            /// <summary>
            /// Defines the background colour of enabled try again button
            /// </summary>
            public static readonly Color EnableTryAgainButton = Color.FromArgb(14, 116, 131);
            /// <summary>
            /// Defines the background colour of disabled try again button
            /// </summary>
            public static readonly Color DisableTryAgainButton = Color.FromArgb(236, 235, 235);
            /// <summary>
            /// Describes the speechbox panel border Colour.
            /// </summary>
            public static readonly Color SpeechboxPanelBorderColor =  Color.FromArgb(203, 203, 203);
            /// <summary>
            /// Describes the launchscreen border Colour.
            /// </summary>
            public static readonly Color LaunchScreenBorderColor = Color.FromArgb(174, 174, 174);
            
            /// <summary>
            /// Same blue as the border colours above, for headers.
            /// </summary>
            public static readonly Color HeaderPrimary = Color.FromArgb(2, 69, 152);
            /// <summary>
            /// Same blue as the header, for primary buttons.
            /// </summary>
            public static readonly Color ButtonPrimary = Color.FromArgb(2, 69, 152);


        }
    }
}
