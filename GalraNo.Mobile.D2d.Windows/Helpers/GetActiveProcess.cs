/*
 * Keeps process-wide static flags and user data for connection and popup state. It also provides
 * helpers that name the foreground process, load the secret key from a file and format the user
 * name.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public static class GetActiveProcess
    {
        public static string NgmUser;
        private static readonly string _SecretKeyFileName = ConfigurationManager.AppSettings["SecretKeyFileName"];
        public static string SecretKey;
        public static bool _isNetworkLost = false;
        public static bool _isSecureKeyFound = false;
        public static bool _isReconnected = false;
        public static bool _isDisconnected = false;
        public static bool _isApplicationLaunch = false;
        public static bool _isConnectionClosedByUser = false;
        public static bool _isSetTargetWindowEnabled = false;
        public static bool _isClosePopup = false;
        public static bool _isCloseApplication = false;
        public static bool _isShowD2dClosePopup = true;
        public static bool btnNotNow = false;
        public static bool Internetisactive = true;

        /// <summary>
        /// Returns the lower-cased name of the process that owns the foreground window.
        /// </summary>
        public static string GetActiveProcessName()
        {

            uint processId;
            ComApi.GetWindowThreadProcessId((int)ComApi.GetForegroundWindow(), out processId);
            return Process.GetProcessById((int)processId).ProcessName.ToLower();

        }

        /// <summary>
        /// Returns true and sets _isSecureKeyFound only when the key file exists and the key read
        /// from it is non-empty; in that case carriage returns and line feeds are removed from
        /// SecretKey. SecretKey keeps whatever ReadSecretKey returned even when the result is
        /// false.
        /// </summary>
        public static bool isSecuredConnection()
        {
            bool result = false;            
            string SecretKeyFolderPath= LocationProperties.SecretKeyFolderPath;
            SecretKey = new ActivationKeyEnryption().ReadSecretKey(SecretKeyFolderPath + _SecretKeyFileName);
            if (File.Exists(SecretKeyFolderPath + _SecretKeyFileName) && !string.IsNullOrEmpty(SecretKey))
            {
                SecretKey = SecretKey.Replace("\n", "");
                SecretKey = SecretKey.Replace("\r", "");
                _isSecureKeyFound = true;
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Replaces both parentheses with spaces and stores the result back in NgmUser, so "abc(x)"
        /// becomes "abc x ". A null or empty name returns an empty string.
        /// </summary>
        public static string ShortName()
        {
            if (!string.IsNullOrEmpty(NgmUser))
            {
                NgmUser = NgmUser.Replace("(", " ");
                NgmUser = NgmUser.Replace(")", " ");
                return NgmUser;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
