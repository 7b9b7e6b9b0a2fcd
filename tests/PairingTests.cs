/*
 * Drives the desktop pairing flow end to end against the shared StandInServer process, with the
 * test acting as the phone. Pair generates a four-digit code and calls the secret-key service
 * twice, once before the phone enters the code and once after. It then checks that the issued key
 * has been copied into the static ApplicationConfig. Every test pairs first and then reads or
 * overwrites that static state directly. RecordingMessageStream takes the place of the UI message
 * sink, so WebSocketClient frames can be read back in arrival order.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Service.Otp;
using GalraNo.Mobile.D2d.Service.SecretKey;
using GalraNo.Mobile.D2d.Windows.Helpers;
using GalraNo.Mobile.D2d.Windows.MessageProcess;
using GalraNo.Mobile.D2d.Windows.Socket;
using Newtonsoft.Json;
using Xunit;

namespace GalraNo.Mobile.D2d.Tests
{
    /// <summary>
    /// Stands in for OnMessageStream, which builds a WPF SpeechBox: records each frame in order.
    /// </summary>
    public class RecordingMessageStream : IMessageStream
    {
        /// <summary>
        /// A BlockingCollection lets frames added on one thread be taken on another without extra
        /// locking; the test also reads Frames.Count directly to check that nothing further
        /// arrived.
        /// </summary>
        public readonly BlockingCollection<string> Frames = new BlockingCollection<string>();

        public StreamType ProcessData(string streamData)
        {
            Frames.Add(streamData);
            // Every frame is reported as a message, whatever its type field holds.
            return StreamType.message;
        }

        public AwsStreamDto Next()
        {
            // Waits at most ten seconds, so a missing frame fails the test through Assert instead
            // of hanging; a frame that does arrive is parsed as AwsStreamDto.
            Assert.True(Frames.TryTake(out string frame, TimeSpan.FromSeconds(10)), "no frame arrived");
            return JsonConvert.DeserializeObject<AwsStreamDto>(frame);
        }
    }

    /// <summary>
    /// Joins the collection whose fixture is a single StandInServer, so every test here shares one
    /// backend process, and xUnit passes it in through the constructor.
    /// </summary>
    [Collection("stand-in")]
    public class PairingTests
    {
        private readonly StandInServer standIn;

        public PairingTests(StandInServer standIn)
        {
            this.standIn = standIn;
            // xUnit builds a new instance for each test, so the folders are created and
            // Bootstrapper.Init runs again before every test.
            Directory.CreateDirectory(LocationProperties.LogFolderPath);
            Directory.CreateDirectory(LocationProperties.SecretKeyFolderPath);
            Bootstrapper.Init();
        }

        /// <summary>
        /// Code, key, stored key, signed socket: the pairing as LaunchScreen runs it.
        /// </summary>
        private async Task<string> Pair()
        {
            OtpResultDto otp = DependencyInjector.Retrieve<IOtpService>().GenerateOTP();
            Assert.Matches("^[0-9]{4}$", otp.otp);

            ISecretKeyService secretKeyService = DependencyInjector.Retrieve<ISecretKeyService>();
            // First call, before the phone has entered the code: the service must report no secure
            // connection and leave IsSecureConnectionEstablished false.
            SecureConnectionKey waiting = await secretKeyService.CallSecretkeyAPI();
            Assert.False(waiting.isSecureConnection);
            Assert.False(ApplicationConfig.IsSecureConnectionEstablished);

            // Only after the phone posts the code must the second call report pairing and put the
            // same key into ApplicationConfig.SecretKey.
            string desktopID = standIn.EnterCode(otp.otp);
            SecureConnectionKey paired = await secretKeyService.CallSecretkeyAPI();
            Assert.True(paired.isSecureConnection);
            Assert.Equal(paired.apiData.secretKey, ApplicationConfig.SecretKey);
            return desktopID;
        }

        [Fact]
        public async Task Pairing_stores_the_key_and_the_signed_socket_relays_frames_in_order()
        {
            string desktopID = await Pair();
            // The ID is the host name and Windows user name joined by an underscore, e.g. PC1 and
            // user give PC1_user.
            Assert.Equal(ServiceUrls.DesktopHostName + "_" + ServiceUrls.WinCurrentUserName, desktopID);
            Assert.True(GetActiveProcess.isSecuredConnection());
            Assert.Equal(ApplicationConfig.SecretKey, GetActiveProcess.SecretKey);

            var messages = new RecordingMessageStream();
            var client = new WebSocketClient(messages, DependencyInjector.Retrieve<ISeriLogger>());
            Assert.True(client.InitializeConnection(socketConnection: true));
            // The first frame on a new socket is the connected frame, carrying the userName and
            // NGMUserID 42 that EnterCode posted.
            AwsStreamDto connected = messages.Next();
            Assert.Equal("connected", connected.type);
            Assert.Equal("Dr. Test (Ward 5)", connected.data);
            Assert.Equal(42, connected.NGMUserID);

            Assert.Equal(HttpStatusCode.OK, standIn.Send(desktopID, new { type = "message", data = "hello ", seq = 1 }));
            Assert.Equal(HttpStatusCode.OK, standIn.Send(desktopID, new { type = "command", data = "23" }));
            Assert.Equal(HttpStatusCode.OK, standIn.Send(desktopID, new { type = "message", data = "world", seq = 2 }));
            // Two messages with a command between them must come out as three frames in send
            // order, the command's data passed through like a message's.
            Assert.Equal(new[] { "hello ", "23", "world" }, new[] { messages.Next(), messages.Next(), messages.Next() }.Select(frame => frame.data));

            // An open socket is kept unless a new one is asked for.
            Assert.True(client.InitializeConnection(socketConnection: false));
            // No reconnect took place, so no second connected frame was recorded.
            Assert.True(messages.Frames.Count == 0);

            // The close at exit: the relay no longer has the desktop.
            Assert.True(await client.ApplicationClosed());
            HttpStatusCode afterClose = HttpStatusCode.OK;
            // The relay may drop the desktop only after a delay, so the send is retried every 100
            // ms, for up to 50 attempts (about five seconds), until the answer is no longer OK.
            for (int attempt = 0; attempt < 50 && afterClose == HttpStatusCode.OK; attempt++)
            {
                Thread.Sleep(100);
                afterClose = standIn.Send(desktopID, new { type = "message", data = "late", seq = 3 });
            }
            Assert.Equal(HttpStatusCode.NotFound, afterClose);
        }

        [Fact]
        public async Task Pairing_again_replaces_the_stored_key()
        {
            await Pair();
            string firstKey = ApplicationConfig.SecretKey;
            await Pair();
            // A second pairing must issue a different key, and both the stored key and
            // GetActiveProcess must follow it.
            Assert.NotEqual(firstKey, ApplicationConfig.SecretKey);
            Assert.True(GetActiveProcess.isSecuredConnection());
            Assert.Equal(ApplicationConfig.SecretKey, GetActiveProcess.SecretKey);
        }

        [Fact]
        public async Task A_socket_signed_with_another_key_or_none_is_refused()
        {
            await Pair();
            var client = new WebSocketClient(new RecordingMessageStream(), DependencyInjector.Retrieve<ISeriLogger>());
            // A wrong key and then no key must each make InitializeConnection return false.
            ApplicationConfig.SecretKey = "not the issued key";
            Assert.False(client.InitializeConnection(socketConnection: true));
            ApplicationConfig.SecretKey = string.Empty;
            Assert.False(client.InitializeConnection(socketConnection: true));
        }

        [Fact]
        public async Task Try_again_fetches_the_key_of_a_paired_desktop()
        {
            await Pair();
            string key = ApplicationConfig.SecretKey;
            // Clearing the key and the flag leaves a desktop that is paired but holds no key;
            // GetCallSecretkeyAPI must restore the same key, not a new one.
            ApplicationConfig.SecretKey = null;
            ApplicationConfig.IsSecureConnectionEstablished = false;
            DependencyInjector.Retrieve<ISecretKeyService>().GetCallSecretkeyAPI();
            Assert.True(ApplicationConfig.IsSecureConnectionEstablished);
            Assert.Equal(key, ApplicationConfig.SecretKey);
        }
    }
}
