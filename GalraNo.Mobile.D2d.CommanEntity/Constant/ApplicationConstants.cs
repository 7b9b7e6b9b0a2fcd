/*
 * Shared constants: log file name parts and date format, accepted dictionary extensions, default
 * abbreviations, the salt that AccessTokenManager adds to its signed string, and secure-connection
 * status messages.
 */
using System.Collections.Generic;

namespace GalraNo.Mobile.D2d.CommanEntity.Constant
{
    public static class ApplicationConstants
    {
        public const string LogFileExtension = ".txt";
        public const string LogSubFolderPath = "\\LogFile";
        public const string LogFileDateFormat = "yyyyMMdd";
        public static readonly string[] ValidDictionaryExtensions = new string[] { ".dic", ".txd" };
        /// <summary>
        /// readonly fixes only the reference, so any caller can still change the list's contents,
        /// and every user of it sees the change.
        /// </summary>
        public static readonly List<string> DefaultAbbreviations = new List<string> { "Mr", "Dr", "Mrs", "Ms", "Mg" };
        public const string SaltValue = "SALT_PLACEHOLDER";
        public const string SecureConnectionSuccessfulMsg = "secure connection successful";
        public const string SecureConnectionUnSuccessfulMsg = "secure connection failed";
    }
}
