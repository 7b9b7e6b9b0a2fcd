/*
 * Builds, once on first use, the folders for dictionaries, logs, the archive of rolled logs, the
 * stored secret key and the downloaded installer. Most of them come from the current user's
 * AppData folder.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Principal;

namespace GalraNo.Mobile.D2d.CommanEntity.Constant
{
    public static class LocationProperties
    {
        public const string DictionaryFolderPath = "D2D\\DictionaryHelper\\";
        public const string EhrDictionaryFolderPath = "GalraNo\\Dictionaries\\";
        /// <summary>
        /// The parent of the roaming AppData folder is AppData itself, so this is
        /// AppData\Local\D2D\Log\. DestinationFile, on the next line, is the folder just above it.
        /// </summary>
        public static readonly string LogFolderPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName + "\\Local\\D2D\\Log\\";
        public static readonly string DestinationFile = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName + "\\Local\\D2D\\";
        public static readonly string SecretKeyFolderPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName + "\\Roaming\\D2D\\AppsecData\\" 
                                                            + Dns.GetHostName().Replace(".", "").ToLower() + "_" 
                                                            + WindowsIdentity.GetCurrent().Name.Replace(@"\", "").ToLower() + "\\"
                                                            + ServiceUrls.Environment + "\\";
        public static readonly string MsiDownloadFolderPath = Path.GetTempPath()+ "\\GalraNoD2D.msi";

    }
}
