/*
 * Writes error and information entries to the shared Serilog file log, and uploads rolled log
 * files to the D2D API. The log folder sits inside the archive folder. When the log rolls, every
 * log file except the new one moves up into the archive. Each file that appears there starts an
 * upload of all archive files, and each file the server answers with 200 is deleted.
 * BackgroundThreadPostSeriLogOnAppStart empties the archive and then moves the current logs into
 * it, which starts the same uploads.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.CommanEntity.SeriLog
{
    public class SeriLogger : ISeriLogger
    {
        private readonly HttpClient _httpClient;
        ILogger logger;
        /// <summary>
        /// Both watchers report only Created events and do not look into subfolders. So the archive
        /// watcher does not see files made in the Log folder below it. Their events arrive on
        /// thread-pool threads.
        /// </summary>
        public SeriLogger(HttpClient httpClient, ILogger logger)
        {
            _httpClient = httpClient;
            this.logger = logger;
            FileSystemWatcher watcher = new FileSystemWatcher(LocationProperties.LogFolderPath);
            watcher.Created += OnFileCreated;
            watcher.EnableRaisingEvents = true;


            FileSystemWatcher archiveWatcher = new FileSystemWatcher(LocationProperties.DestinationFile);
            archiveWatcher.Created += OnArchiveFileCreated;
            archiveWatcher.EnableRaisingEvents = true;
        }

        private void OnFileCreated(object sender, FileSystemEventArgs e)
        {
            try
            {
                string originalFilesPath = LocationProperties.LogFolderPath;
                string destinationFile = LocationProperties.DestinationFile;
                // The file just created is the one Serilog now writes to, so it stays in place and
                // every older file moves.
                string ignoredFileName = Path.GetFileName(e.FullPath); // Get the ignored file name from the event arguments

                // One try covers the whole loop, so the first file that cannot be moved ends this
                // pass. A name that already exists in the archive also makes File.Move throw.
                foreach (string file in Directory.GetFiles(originalFilesPath))
                {
                    string fileName = Path.GetFileName(file);

                    if (fileName != ignoredFileName)
                    {
                        string newFilePath = Path.Combine(destinationFile, fileName);

                        File.Move(file, newFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OnArchiveFileCreated(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Every archive file is uploaded each time, not just the new one, so a file left
                // by an earlier failure is retried here.
                PushLogToSource(Directory.GetFiles(LocationProperties.DestinationFile));                
            }
            catch (Exception ex)
            {
            }
        }

        public bool WriteErrorLog(string className, string methodName, string ExceptionMessage, string ExceptionStackTrace)
        {
            bool flag = false;
            // Returns false and writes nothing when the log folder is missing.
            if (Directory.Exists(LocationProperties.LogFolderPath))
            {
                // The level switch is shared by every logger built from the DependencyInjector
                // configuration. Each write sets it to this call's level, holding it until written.
                lock (DependencyInjector.levelSwitch)
                {
                    DependencyInjector.levelSwitch.MinimumLevel = Serilog.Events.LogEventLevel.Error;
                    logger.Error("Class Name: " + className + ", Method Name: " + methodName + ", Error Msg: " + ExceptionMessage + ", Error StackTrace: " + ExceptionStackTrace + ", Version: " + BuildVersion.BuildVersionNumber + " ");
                }
                flag = true;

                //Custom Error count handling 
                int? count = Convert.ToInt32(Environment.GetEnvironmentVariable("ExceptionCount", EnvironmentVariableTarget.User));
                Environment.SetEnvironmentVariable("ExceptionCount", count != null ? (count + 1).ToString() : "0", EnvironmentVariableTarget.User);
            }
            return flag;
        }

        public bool WriteInformationLog(string className, string methodName, string InformationMessage)
        {
            bool flag = false;
            if (Directory.Exists(LocationProperties.LogFolderPath))
            {
                lock (DependencyInjector.levelSwitch)
                {
                    DependencyInjector.levelSwitch.MinimumLevel = Serilog.Events.LogEventLevel.Information;
                    logger.Information("Class Name: " + className + ", Method Name: " + methodName + ", Info Msg: " + InformationMessage + ", Version: " + BuildVersion.BuildVersionNumber + " ");
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Only the response body is used: the message is its detail or error field, or the raw
        /// text when the body is not JSON.
        /// </summary>
        private Exception LogAndThrowHttpException(string apiUrl,string jsonResultString, HttpRequestException exception)
        {
            // Extract error message from jsonResultString
            return ExceptionBuilder.GetErrorMessage(jsonResultString, exception).errorException;
        }

        /// <summary>
        /// Clears the archive folder and moves the current log files into it when the application starts
        /// </summary>
        /// <returns></returns>
        public void BackgroundThreadPostSeriLogOnAppStart()
        {
            // Here sourceFilePaths lists the archive and destinationFilePaths lists the log
            // folder. Both lists are taken first, and then the archive is emptied. Files from
            // earlier runs are deleted whether or not they were uploaded, and only the moved logs
            // are left for the archive watcher to upload.
            var sourceFilePaths = Directory.GetFiles(LocationProperties.DestinationFile);
            string[] destinationFilePaths = Directory.GetFiles(LocationProperties.LogFolderPath);
            CleanArchive(sourceFilePaths);
            MoveLogFileIntoArchive(destinationFilePaths);
        }

        private void MoveLogFileIntoArchive(string[] sourceFilePaths)
        {
            // Each file has its own try, so one file that cannot be moved does not stop the rest.
            // The existence check skips files that the log watcher has already moved.
            foreach (var sourceFilePath in sourceFilePaths)
            {
                try
                {
                    string fileName = Path.GetFileName(sourceFilePath);
                    string destinationPath = Path.Combine(LocationProperties.DestinationFile, fileName);

                    if (File.Exists(sourceFilePath))
                    {
                        File.Move(sourceFilePath, destinationPath);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
                
        private void PushLogToSource(string[] sourceFilePaths)
        {
            foreach (var sourceFilePath in sourceFilePaths)
            {
                try
                {
                    string fileName = Path.GetFileName(sourceFilePath);
                    // The path is rebuilt from the file name inside the archive folder. The file
                    // is deleted only when PostSeriLog returns true; if PostSeriLog throws, the
                    // file stays for a later pass.
                    string sourcePath = Path.Combine(LocationProperties.DestinationFile, fileName);

                    if (PostSeriLog(sourcePath))
                    {
                        File.Delete(sourcePath);
                    }
                }
                catch (Exception ex)
                {
                }                
            }
        }

        private static void CleanArchive(string[] destinationFilePaths)
        {
            foreach (var destinationFilePath in destinationFilePaths)
            {
                try
                {
                    if (File.Exists(destinationFilePath))
                    {
                        File.Delete(destinationFilePath);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Uploads the log file to the D2D API
        /// </summary>
        /// <returns></returns>
        public bool PostSeriLog(string FileName)
        {
            bool isSucceeded = false;
            string result = string.Empty;
            string absoluteURI = string.Empty;
            try
            {
                // The base URL must end with "/", as the built-in default does, because "log" is
                // appended to it directly.
                absoluteURI = $"{ServiceUrls.D2DApiBaseURL}{ServiceUrls.LogAPIPath}";
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, absoluteURI);
                request.Headers.Add("ContentType", "text/plain");

                // Disposing the content closes the file stream, so the caller can delete the file.
                using MultipartFormDataContent multiContent = new MultipartFormDataContent
                {
                    CreateValueContent("desktopID", Dns.GetHostName()+ "_" + System.Security.Principal.WindowsIdentity.GetCurrent().Name.Replace(@"\", "")),
                    CreateValueContent("NGMUserID", Convert.ToString(CursorEvents.NGMUserID)),
                    CreateValueContent("pairedMobileID", CursorEvents.pairedMobileID),
                    CreateFileContent(new FileInfo(FileName)),
                };

                // Blocks the calling watcher thread until the response arrives.
                using var uploadResult = _httpClient.PostAsync(absoluteURI, multiContent).Result;
                result = uploadResult.Content.ReadAsStringAsync().Result;
                // Only 200 counts as success. Any other status returns false, and the file stays
                // in the archive.
                if (uploadResult.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    result = uploadResult.Content.ReadAsStringAsync().Result;
                    uploadResult.EnsureSuccessStatusCode();
                    isSucceeded = true;
                }
            }
            catch (HttpRequestException exception)
            {
                // Thrown to PushLogToSource, whose per-file catch keeps the file.
                throw LogAndThrowHttpException(absoluteURI, result, exception);
            }
            catch (Exception ex)
            {
            }
            return isSucceeded;
        }

        /// <summary>
        /// Builds the part named "logfile", quoted, carrying the file's own name and a text/plain
        /// type.
        /// </summary>
        private StreamContent CreateFileContent(FileInfo fileInfo)
        {
            // The opened file stream is not disposed here. It stays open until the content object
            // that holds it is disposed.
            var fileContent = new StreamContent(File.OpenRead(fileInfo.FullName))
            {
                Headers =
                {

                    ContentDisposition=new ContentDispositionHeaderValue("form-data")
                    {
                        Name="\"logfile\"",
                        FileName="\""+fileInfo.Name+"\"",
                    },
                    ContentType = new MediaTypeHeaderValue("text/plain")
                }
            };
            return fileContent;
        }

        private StringContent CreateValueContent(string Key, string Value)
        {
            // The value is sent wrapped in quotes: key NGMUserID with value 0 gives a part named
            // NGMUserID whose body is "0". Removing Content-Type leaves the part with only its
            // Content-Disposition header.
            var content = new StringContent("\"" + Value + "\"")
            {
                Headers =
                    {
                        ContentDisposition = new ContentDispositionHeaderValue("form-data")
                        {
                            Name = "\"" + Key + "\""
                        }
                    }
            };
            content.Headers.Remove("Content-Type");
            return content;
        }
    }
}
