/*
 * Checks a remote version file against the build version, downloads the installer package, and
 * runs msiexec either to install it or to remove the product by the code configured under
 * MsiProjectGUID. CheckUpdate also starts background splitting of dictionary files before it
 * fetches the version, and does not wait for that work. The remote version read by CheckUpdate
 * stays in _NewVersion. InstallUpdate runs the package at the path DownloadMsi writes to, so
 * DownloadMsi has to finish before InstallUpdate.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Threading.Tasks;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public static class AutoUpdate
    {
        /// <summary>
        /// Holds the trimmed remote version text once CheckUpdate has run, and is null before then.
        /// </summary>
        public static string _NewVersion;
        private static string _CurrentVersion = BuildVersion.BuildVersionNumber.Trim();
        private static readonly string _MsiProjectGUID = ConfigurationManager.AppSettings["MsiProjectGUID"];
        /// <summary>
        /// Returns true when the installed build is at least as new as the remote version, so false
        /// means an update is available. Version compares each part as a number, so current 1.2.3
        /// against remote 1.2.10 gives false. Text that Version cannot parse throws.
        /// </summary>
        public static bool CheckUpdate()
        {
            ProcessDictionaryFile();
            using (WebClient client = new WebClient())
            {
                _NewVersion = client.DownloadString(ServiceUrls.S3BucketMsiInstallerVersionFile).Trim();
            }
            return new Version(_CurrentVersion) >= new Version(_NewVersion);
        }

        private static void ProcessDictionaryFile()
        {
            Task.Run(() =>
            {
                string[] dictionaryFileExtensions = ApplicationConstants.ValidDictionaryExtensions;
                string dictionaryDirectoryPath = string.Join("", Path.GetPathRoot(Environment.SystemDirectory), @"GalraNo\Dictionaries\");
                string newDictionaryDirectoryPath = string.Join("", Path.GetPathRoot(Environment.SystemDirectory), @"D2D\DictionaryHelper\");

                FileProcessor.ProcessFiles(dictionaryFileExtensions , dictionaryDirectoryPath , newDictionaryDirectoryPath);
            });
        }

        public static void InstallUpdate()
        {
            Process newProcess = new Process
            {
                StartInfo =
                {
                    FileName = "msiexec.exe",
                    Arguments = $"/i \"{LocationProperties.MsiDownloadFolderPath}\" /passive"
                    // '/passive' or '/quiet' Unattended mode - progress bar only.
                    // '/i' - To configure or modify.
                }
            };
            newProcess.Start();
            // Blocks until msiexec is idle and then until it exits, so the caller resumes only
            // after the installer ends.
            newProcess.WaitForInputIdle();
            newProcess.WaitForExit();
            newProcess.Close();
        }

        public static void Uninstall()
        {
            Process newProcess = new Process
            {
                StartInfo =
                {
                    FileName = "msiexec.exe ",
                    Arguments = $"/X \"{_MsiProjectGUID}\" /passive"
                }
            };
            newProcess.Start();
            newProcess.WaitForInputIdle();
            newProcess.WaitForExit();
            newProcess.Close();
        }

        public static void DownloadMsi()
        {
            using (WebClient webClient = new WebClient())
            {
                webClient.DownloadFile(ServiceUrls.S3BucketMsiInstallerFile, LocationProperties.MsiDownloadFolderPath);
            }
        }

        public static bool IsAdministrator()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
