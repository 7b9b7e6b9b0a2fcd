using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Forms;
using GalraNo.Mobile.D2d.Windows.Helpers;
using GalraNo.Mobile.D2d.Windows.Socket;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The mutex is created already owned and stays held until the using block ends, so a
            // second start shows the warning and quits for as long as this process runs.
            using (Mutex instance = new Mutex(true, "GalraNoD2D", out bool isFirstInstance))
            {
                if (!isFirstInstance)
                {
                    MessageBox.Show(MessageContent.OneInstanceWarning);
                    return;
                }
                // The log watchers and the key file need their folders; the archive holds the log folder.
                Directory.CreateDirectory(LocationProperties.LogFolderPath);
                Directory.CreateDirectory(LocationProperties.SecretKeyFolderPath);

                // Bootstrapper.Init runs before any DependencyInjector.Retrieve call in this
                // method.
                Bootstrapper.Init();
                ISeriLogger logger = DependencyInjector.Retrieve<ISeriLogger>();
                logger.BackgroundThreadPostSeriLogOnAppStart();
                // The update check comes before the stored key is read and before any form opens.
                // A true result ends this start at once.
                if (UpdateInstalled(logger))
                {
                    return;
                }
                try
                {
                    // If no key is stored, or reading it throws, the flag stays unset and the
                    // launch screen starts unpaired.
                    if (GetActiveProcess.isSecuredConnection())
                    {
                        ApplicationConfig.IsSecureConnectionEstablished = true;
                        ApplicationConfig.SecretKey = GetActiveProcess.SecretKey;
                    }
                }
                catch (Exception ex)
                {
                    // No key is stored before the first pairing.
                    logger.WriteInformationLog(typeof(Program).Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(DependencyInjector.Retrieve<LaunchScreen>());
                // This runs after the message loop ends and is still inside the mutex block. Wait
                // keeps the process alive until the socket has closed.
                DependencyInjector.Retrieve<IWebSocketClient>().ApplicationClosed().Wait();
            }
        }

        /// <summary>
        /// Offers a newer served version; returns true when it has been installed and this start ends.
        /// </summary>
        private static bool UpdateInstalled(ISeriLogger logger)
        {
            try
            {
                // A true CheckUpdate means nothing is offered. _NewVersion is read only after it
                // has returned false.
                if (AutoUpdate.CheckUpdate())
                {
                    return false;
                }
                // Without administrator rights the user only gets the message, and the app starts
                // on its current version.
                if (!AutoUpdate.IsAdministrator())
                {
                    MessageBox.Show(MessageContent.VersionUpdateMessageWithoutAdmin.Replace("#version", AutoUpdate._NewVersion));
                    return false;
                }
                if (MessageBox.Show(MessageContent.VersionUpdateMessage.Replace("#version", AutoUpdate._NewVersion), "GalraNo D2D", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return false;
                }
                AutoUpdate.DownloadMsi();
                AutoUpdate.InstallUpdate();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the check, download or install is logged and lets the app start
                // as usual.
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, typeof(Program).Name, ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
