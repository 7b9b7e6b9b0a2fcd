using System;
using System.IO;
using System.Linq;
using System.Threading;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Windows.Helpers;
using Xunit;

namespace GalraNo.Mobile.D2d.Tests
{
    [Collection("stand-in")]
    public class LogTests
    {
        private readonly StandInServer standIn;

        public LogTests(StandInServer standIn)
        {
            this.standIn = standIn;
            // Program.Main creates the log folder before the logger is resolved.
            Directory.CreateDirectory(LocationProperties.LogFolderPath);
            Bootstrapper.Init();
        }

        private static string ReadShared(string path)
        {
            // The logger may still hold the file open for writing, so the reader must share
            // ReadWrite and Delete or the open fails with a sharing violation.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void Logs_are_written_and_a_rolled_file_is_archived_at_start_and_uploaded()
        {
            ISeriLogger logger = DependencyInjector.Retrieve<ISeriLogger>();
            string marker = Guid.NewGuid().ToString("N");

            logger.WriteInformationLog("LogTests", "Write", "info " + marker);
            logger.WriteErrorLog("LogTests", "Write", "failure " + marker, "trace");
            string written = string.Join("", Directory.GetFiles(LocationProperties.LogFolderPath).Select(ReadShared));
            Assert.Contains("[INF] Class Name: LogTests, Method Name: Write, Info Msg: info " + marker, written);
            Assert.Contains("[ERR] Class Name: LogTests, Method Name: Write, Error Msg: failure " + marker, written);

            // The marker makes the file name unique to this run, so no earlier file can satisfy
            // the checks below.
            string rolled = "LogFile_" + marker + ".txt";
            File.WriteAllText(Path.Combine(LocationProperties.LogFolderPath, rolled), "rolled " + marker);
            logger.BackgroundThreadPostSeriLogOnAppStart();

            string uploaded = Path.Combine(standIn.LogFolder, ServiceUrls.DesktopHostName.Replace(".", "") + "_" + ServiceUrls.WinCurrentUserName, rolled);
            // The rolled file counts as kept while it is still in the log folder or in
            // DestinationFile.
            Func<bool> kept = () => Directory.GetFiles(LocationProperties.LogFolderPath).Concat(Directory.GetFiles(LocationProperties.DestinationFile)).Any(file => file.EndsWith(rolled));
            // The upload finishes after the call returns, so poll up to 100 × 100 ms, about 10 s,
            // until the file is uploaded and gone from the desktop.
            for (int attempt = 0; attempt < 100 && (!File.Exists(uploaded) || kept()); attempt++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("rolled " + marker, File.ReadAllText(uploaded));
            Assert.False(kept(), "the uploaded file is still kept on the desktop");
        }

        [Fact]
        public void An_uploaded_log_file_is_let_go_so_that_it_can_be_deleted()
        {
            string file = Path.Combine(Path.GetTempPath(), "LogFile_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "uploaded");
            Assert.True(DependencyInjector.Retrieve<ISeriLogger>().PostSeriLog(file));
            // Windows refuses to delete a file that is still open; Mono refuses this exclusive open alike.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            File.Delete(file);
        }
    }
}
