/*
 * Runs the backend stub as a child dotnet process for a whole test collection and talks to it over
 * HTTP, playing the phone's part. The constructor finds the most recently built stub DLL and
 * starts it with a log folder unique to this run. It then blocks until validate-desktop answers
 * with success. EnterCode and Send post to the phone endpoints, and Dispose kills the process.
 * Parallel test runs are switched off for the assembly, since every test shares this server, its
 * fixed port and static application state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalraNo.Mobile.D2d.Tests
{
    /// <summary>
    /// Starts the backend stand-in from stubs/ on the port that the tests' App.config names, and
    /// plays the phone's part against it.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:5181/";
        /// <summary>
        /// A fresh GUID folder keeps this run's stub logs apart from any other run's.
        /// </summary>
        public readonly string LogFolder = Path.Combine(Path.GetTempPath(), "d2d-standin-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;
        private readonly HttpClient client = new HttpClient { BaseAddress = new Uri(Url) };

        public StandInServer()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder containing stubs/ is found; at the
            // drive root GetDirectoryName returns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            {
                stubs = Path.GetDirectoryName(stubs);
            }
            // If several builds exist under bin, the newest file wins; First throws when none is
            // found.
            string dll = Directory.GetFiles(Path.Combine(stubs, "stubs", "bin"), "GalraNo.D2d.BackendStub.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url} --LogFolder \"{LogFolder}\"") { UseShellExecute = false });
            // Connection failures surface from .Result as AggregateException and are swallowed,
            // with a 200 ms wait, while attempt is below 150 (about 30 s); after that the
            // exception escapes and the fixture fails. A non-success reply loops again without
            // waiting.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    if (client.GetAsync("validate-desktop?desktopID=ready").Result.IsSuccessStatusCode) return;
                }
                catch (AggregateException) when (attempt < 150)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// The phone enters a desktop's code; returns the paired desktop's ID.
        /// </summary>
        public string EnterCode(string otp, string userName = "Dr. Test (Ward 5)")
        {
            // The userName and NGMUserID 42 posted here are what the desktop later sees in its
            // connected frame.
            string body = JsonConvert.SerializeObject(new { otp, userName, mobileID = "phone-1", NGMUserID = 42, isAutoLaunchSpeechBox = false });
            HttpResponseMessage response = client.PostAsync("phone/enter-code", new StringContent(body, Encoding.UTF8, "application/json")).Result;
            // A refused code throws here, so callers never receive an empty ID.
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeAnonymousType(response.Content.ReadAsStringAsync().Result, new { desktopID = "" }).desktopID;
        }

        /// <summary>
        /// The phone sends a frame to a connected desktop.
        /// </summary>
        public HttpStatusCode Send(string desktopID, object frame)
        {
            // Returns the status code rather than throwing, so tests can expect NotFound once the
            // desktop has gone; the ID is URL-escaped for the query string.
            return client.PostAsync("phone/send?desktopID=" + Uri.EscapeDataString(desktopID),
                new StringContent(JsonConvert.SerializeObject(frame), Encoding.UTF8, "application/json")).Result.StatusCode;
        }

        public void Dispose()
        {
            // Waiting after Kill ensures the process has exited before Dispose returns.
            process.Kill();
            process.WaitForExit();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandInServer>
    {
    }
}
