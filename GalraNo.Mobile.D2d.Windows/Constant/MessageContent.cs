using GalraNo.Mobile.D2d.CommanEntity.Enum;
using System;
using System.Configuration;
using System.Deployment.Application;
using System.Reflection;

namespace GalraNo.Mobile.D2d.Windows.Constant
{
    /// <summary>
    /// Provides access to various textual messages available in the application.
    /// </summary>
    public static class MessageContent
    {
        /// <summary>
        /// Defines the value of otp of the device that is need to be connected. 
        /// </summary>
        public const string EnterOtpCodeMsg = "Enter this 4-digit OTP to complete device pairing";
        /// <summary>
        /// Defines the message to be displayed when device is connected
        /// </summary>
        public const string D2DConnectToNgmAPP = "You are connected to ";
        /// <summary>
        /// Describes message when mic on
        /// </summary>
        public const string D2D_MicOn = "Dictation ongoing on ";
        /// <summary>
        /// Describes message when mic off
        /// </summary>
        public const string D2D_MicOff = "Dictation Paused on ";
        /// <summary>
        /// Defines the message to be displayed when device is disconnected 
        /// </summary>
        public const string AppSocketDisconnected = "You are disconnected from ";
        /// <summary>
        /// Describes message when network is not available
        /// </summary>
        public const string OopsNetworklost = "Unable to connect to the internet";
        /// <summary>
        /// Describes message when D2D waiting for NGMApp to connect
        /// </summary>
        public const string D2DWaitingForNgmAppConnection = "Reconnect your paired device";
        /// <summary>
        /// Defines the message to be displayed when of OTP loading
        /// </summary>
        public const string LblOtpWaitMsg = "Please wait, generating OTP";
        /// <summary>
        /// Defines the message for time 
        /// </summary>
        public const string TimeRemaining = "seconds remaining";
        /// <summary>
        /// Defines the messqge when time about to lapse
        /// </summary>
        public const string TimeAboutToLapse = "Time About to Lapse";
        /// <summary>
        /// Defines the message displayed in the confirmation dialog box when closing the application.
        /// </summary>
        public const string ClosedApplication = "Are you sure you want to close the D2D App?";
        /// <summary>
        /// Defines the value of Lable Speech box.
        /// </summary>
        public const string LblSpeechbox = "Open speech box";
        /// <summary>
        /// Defines the value of Lable 'Close speech box?'  Message.
        /// </summary>
        public const string CloseSpeechboxMessage = "Are you sure you want to close the Speech Box?";
        /// <summary>
        /// Defines the value of Lable 'Close speech box Before close the '  Message.
        /// </summary>
        public const string CloseSpeechboxBeforeD2dMessage = "Please close the Speech Box and then try to exit D2D.";
        /// <summary>
        /// Defines the value of Lable 'Close speech box Before close the '  Message.
        /// </summary>
        public const string NetworklossCloseSpeechboxBeforeD2dMessage = "Please close the Speech Box and try again.";
        /// <summary>
        /// Defines the value of Lable 'Connection error. Please restart the application'  Message.
        /// </summary>
        public const string SocketConnectionError = "Connection error. Please restart the application.";

        /// <summary>
        /// Defines the value of Total Characters
        /// </summary>
        public const string LblCharacterCount = "Characters";
        /// <summary>
        /// Define the value of version update information message to rub app as adminstration
        /// </summary>
        public const string VersionUpdateWithoutAdminRightInfoMessage = "Run this app as administration mode or contact your IT support";

        /// <summary>
        /// Describes the value of Message .
        /// </summary>
        public static readonly string VersionUpdateMessage = "The latest version #version of GalraNo D2D is ready\nto install. Would you like to update?";

        /// <summary>
        /// Describes the value of Message .
        /// </summary>
        public static readonly string VersionUpdateMessageWithoutAdmin = "The latest version #version of GalraNo D2D is available to install.\nClick OK to continue with current version.";

        /// <summary>
        /// Mutable shared state despite living in a constants class; any caller can change it.
        /// </summary>
        public static int LastStreamSequenceNumber = 1;
        /// <summary>
        /// Describes message when one instance of application already running
        /// </summary>
        public const string OneInstanceWarning = "Another instance of this application is already running. Only one instance of this application can run at a time.";
        /// <summary>
        /// Describes message when process is not microsoft or any weebrowser
        /// </summary>
        public const string UnauthorizedApplicationMessage = "Cursor is pointing to an unauthorized application.";

        /// <summary>
        /// Defines the value of Timmer Total TimeIn Sec
        /// </summary>
        public const int TimerTotalTimeInSec = 120;
        /// <summary>
        /// Defines the value of Start Polling Sec
        /// </summary>
        public const int StartPollingApiSec = 2;
        /// <summary>
        /// Defines the value of Time About Laps Sec
        /// </summary>
        public const int TimeAboutToLapseSec = 5;
        /// <summary>
        /// Defines the value of Otp Max Length
        /// </summary>
        public const int OtpMaxLength = 4;
        /// <summary>
        /// Defines the value of Order MissMatch MissMatch Sec
        /// </summary>
        public const int OrderMismatchSeqTimeSec = 1;

        /// <summary>
        /// Font size range and step for resizing. From the default of 16 in steps of 2, there are
        /// four steps to 20 and two steps to 12.
        /// </summary>
        public static int FontMaxSize = 20;
        public static int FontMinSize = 12;
        public static int FontResize = 2;
        public static int DefaultFontSize = 16;
        /// <summary>
        /// Milliseconds, which is two seconds.
        /// </summary>
        public static int BtnCopiedTimeInterval = 2000;
        public static double defaultopacity = 1;
        /// <summary>
        /// Same value as 96 divided by 72, the pixels per point at 96 DPI.
        /// </summary>
        public static double PixelToPointConversion = 1.3333333333333333;

        public static string DefaultFont = "Microsoft Sans Serif";
        
        /// <summary>
        /// The name compared against to tell whether content holds an image.
        /// </summary>
        public static string ContainsImage = "Bitmap";

        /// <summary>
        /// Cap on the loop count used when a paragraph is selected.
        /// </summary>
        public static int selectParagraphIterationCount = 5;
    }

    /// <summary>
    /// To provide produvt version 
    /// </summary>
    public static class ProductVersion
    {
        /// <summary>
        /// To get version number based on read setting file "Environmentkey" key value
        /// </summary>
        /// <returns></returns>
        private static string GetVersionNumber()
        {
            // Stays empty only if both version sources fail to give a value, and then nothing is
            // appended.
            string versionNumber = string.Empty;
            try
            {
                // A ClickOnce install reports its deployment version, which can differ from the
                // assembly version.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                    versionNumber = "Version: " + Convert.ToString(ad.CurrentVersion) + ", Copyright © 2023";
                }

                //case when application has been installed locally
                if (string.IsNullOrEmpty(versionNumber))
                {
                    // GetEntryAssembly can be null when no managed entry point started the
                    // process, which would throw here.
                    Version version = Assembly.GetEntryAssembly().GetName().Version;
                    versionNumber = "Version: " + Convert.ToString(version) + ", Copyright © 2023";
                }
                
                //Append the environment name read from the config file, except for Production
                if (!string.IsNullOrEmpty(versionNumber) && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["Environmentkey"]))
                {
                    // The setting is lowercased before it is compared, so the EnvironmentType name
                    // has to be lowercase for production to match and get no suffix.
                    if (ConfigurationManager.AppSettings["Environmentkey"].ToLower() != EnvironmentType.prod.ToString())
                    {
                        versionNumber = versionNumber + "(" + ConfigurationManager.AppSettings["Environmentkey"] + ")";
                    }
                }
            }
            catch (Exception)
            {
                // Rethrowing inside the static initializer makes the first use of ProductVersion
                // fail with TypeInitializationException.
                throw;
            }

            return versionNumber;
        }

        /// <summary>
        /// to get product version number
        /// </summary>
        public static readonly string VersionNumber = GetVersionNumber();
    }

    /// <summary>
    /// Provide the value of command helper field
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// Placeholder marking the cursor, which GetCursorPosition splits on.
        /// </summary>
        public const string CursorSplitter = "``";
        /// <summary>
        /// Key codes in SendKeys syntax; ^ stands for Ctrl.
        /// </summary>
        public const string DeleteKey = "{DEL}";
        public const string SpaceKey = " ";
        public const string BackSpaceKey = "{BKSP}";
        public const string LeftArrowKey = "{LEFT}";
        public const string RightArrowKey = "{RIGHT}";
        /// <summary>
        /// Win32 window class of the Notepad text area.
        /// </summary>
        public const string NotePadInnerWindowClass = "Edit";
        public const string DownKey = "{DOWN}";
        public const string EnterKey = "{ENTER}";
        
        public const string NewLine = "\r\n";
        public const char CarriageReturnOccurence = '\r';
        public const char NewLineOccurence = '\n';
        public const char Period = '.';
        public const string UndoCommand = "^{z}";

        /// <summary>
        /// Doubles a Windows line break to make a blank line between paragraphs.
        /// </summary>
        public const string NewLineReplacement = "\r\n\r\n";
        public const string FourSpaces = "    ";
        public const string TwoSpaces = "  ";
        public const string MacNewLine = "\n";
        /// <summary>
        /// Same for text with bare "\n" line breaks.
        /// </summary>
        public const string MacNewLineReplacement = "\n\n";
    }
}
