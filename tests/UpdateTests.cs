/*
 * Tests two helpers against local resources: AutoUpdate against a throwaway HTTP listener that
 * plays the package host, and FileProcessor against files in a temporary folder. Serve starts the
 * listener and answers each request on a background task, with bytes chosen by the request path.
 * It runs the check callback on the calling thread and then stops the listener, which ends the
 * serving loop. The update test changes a captured variable between calls, so each CheckUpdate
 * sees whatever version is served at that moment.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.Windows.Helpers;
using Xunit;

namespace GalraNo.Mobile.D2d.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Serves one answer for each path under the package host that the tests' App.config names.
        /// </summary>
        private static void Serve(Func<string, byte[]> answer, Action check)
        {
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:5182/");
                listener.Start();
                Task serving = Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        // Stopping or disposing the listener makes the blocked GetContext throw
                        // one of these, which ends the serving task.
                        try { context = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                        // Only the path decides the reply, and no status is set, so every answer
                        // goes out as 200.
                        byte[] body = answer(context.Request.Url.AbsolutePath);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                check();
                listener.Stop();
            }
        }

        [Fact]
        public void The_update_check_tells_a_newer_served_version_from_the_same_one_and_downloads_the_package()
        {
            string served = "1.0.0";
            byte[] package = Encoding.ASCII.GetBytes("msi package");
            Serve(path => path == "/MSI-installer/version.txt" ? Encoding.ASCII.GetBytes(served + "\n") : package, () =>
            {
                // CheckUpdate returns true for 1.0.0 and 0.9.10 but false for 1.0.1, so false is
                // the answer that signals a newer served version.
                Assert.True(AutoUpdate.CheckUpdate());

                // The lambda captures served, so the next request for version.txt gets the new
                // value; the trailing newline must not end up in _NewVersion.
                served = "1.0.1";
                Assert.False(AutoUpdate.CheckUpdate());
                Assert.Equal("1.0.1", AutoUpdate._NewVersion);

                // Compared part by part: 0.9.10 is older than 1.0.0, though 910 is more than 100.
                served = "0.9.10";
                Assert.True(AutoUpdate.CheckUpdate());

                // Any path other than version.txt receives the package bytes, which must land
                // unchanged at MsiDownloadFolderPath.
                AutoUpdate.DownloadMsi();
                Assert.Equal(package, File.ReadAllBytes(LocationProperties.MsiDownloadFolderPath));
            });
        }

        [Fact]
        public void Dictionary_files_are_split_in_parts_of_7000_words_and_other_files_left_out()
        {
            string source = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string target = Directory.CreateDirectory(Path.Combine(source, "split")).FullName;
            // With 7001 words, word0 to word6999 fill the first part and word7000 alone makes the
            // second; the .txt file must be skipped.
            File.WriteAllText(Path.Combine(source, "medical.dic"), string.Join(" ", Enumerable.Range(0, 7001).Select(i => "word" + i)));
            File.WriteAllText(Path.Combine(source, "notes.txt"), "not a dictionary");

            FileProcessor.ProcessFiles(ApplicationConstants.ValidDictionaryExtensions, source, target);

            // Each part is named after the source file plus a zero-based index and keeps its
            // extension; the line counts show that every word ends up on its own line.
            Assert.Equal(new[] { "medical0.dic", "medical1.dic" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Equal(7000, File.ReadAllLines(Path.Combine(target, "medical0.dic")).Length);
            Assert.Equal(new[] { "word7000" }, File.ReadAllLines(Path.Combine(target, "medical1.dic")));
        }
    }
}
