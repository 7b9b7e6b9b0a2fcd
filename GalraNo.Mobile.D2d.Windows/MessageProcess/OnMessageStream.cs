/*
 * Turns JSON frames from a mobile connection into desktop actions: ProcessData parses each frame,
 * filters it and, under a lock on the pending buffer, hands it to ManageStreamEvents, which
 * branches on the frame type. Dictated text chunks carry a sequence number and are released in
 * order from pendingMessages. The shared counter MessageContent.LastStreamSequenceNumber holds the
 * next number expected, and a timer flushes the buffer when a gap persists. Text goes to the
 * speech box form when GetActiveProcess._isSetTargetWindowEnabled is set and otherwise through
 * ISendStream. Commands go to INavigationControls, while connect, disconnect and dictation frames
 * update LaunchScreen and static session fields.
 */
using Newtonsoft.Json;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Forms;
using GalraNo.Mobile.D2d.Windows.Helpers;
using GalraNo.Mobile.D2d.Windows.NavigationCommand;
using GalraNo.Mobile.D2d.Windows.Socket;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GalraNo.Mobile.D2d.Windows.MessageProcess
{
    /// <summary>
    /// The constructor blocks until the speech box form exists, so _SpeechboxScreen is ready before
    /// the first frame is processed.
    /// </summary>
    public class OnMessageStream : IMessageStream
    {
        private INavigationControls inavigationControls;
        private ISendStream isendStream;
        private readonly ISeriLogger logger;
        /// <summary>
        /// Holds the editor that last received text, or "speechbox"; comparing it with
        /// activeProcessName decides when the first letter of a chunk is capitalised.
        /// </summary>
        private string previousActiveProcessName;
        private string activeProcessName;
        /// <summary>
        /// Set false when a chunk is buffered and true once the in-order loop delivers anything, so
        /// a false value after the loop means a gap remains and the timer is needed.
        /// </summary>
        private bool isSeqMissed;
        private System.Threading.Timer SeqTimer;
        /// <summary>
        /// Chunks waiting for delivery, keyed by sequence number; the same object is the lock
        /// shared by ProcessData and the timer callback.
        /// </summary>
        private Dictionary<int, string> pendingMessages = new Dictionary<int, string>();
        private SpeechBox _SpeechboxScreen;
        /// <summary>
        /// True while SeqTimer is live, so only one gap timer is started at a time and the in-order
        /// loop knows to dispose it.
        /// </summary>
        private bool isSeqTimerThreadStarted;
        private ISpeechBoxCommandHandler _speechBoxCommandHandler;

        public OnMessageStream(ISendStream isendStream, INavigationControls inavigationControls, ISeriLogger logger, ISpeechBoxCommandHandler speechBoxCommandHandler)
        {
            this.isendStream = isendStream;
            this.inavigationControls = inavigationControls;
            this.logger = logger;
            this._speechBoxCommandHandler = speechBoxCommandHandler;
            InitializeSpeechBoxThread();
        }

        /// <summary>
        /// Process the steram
        /// For each type .. data, navigation, connected, disconnected
        /// </summary>
        /// <param name="streamData"></param>
        public StreamType ProcessData(string streamData)
        {
            // Returned unchanged when the frame is a connection update or parsing fails, so
            // callers see message in those cases.
            StreamType eType = StreamType.message;
            try
            {
                // Connection-update frames are skipped entirely; malformed JSON or a missing type
                // throws here and is logged by the catch below.
                if (JsonConvert.DeserializeObject<AwsStreamDto>(streamData).type.ToLower() != "connectionupdate")
                {
                    AwsStreamDto awsStreamDto = JsonConvert.DeserializeObject<AwsStreamDto>(streamData);
                    // Dots are stripped from the foreground process name; the result is compared
                    // with previousActiveProcessName when text is delivered.
                    activeProcessName = GetActiveProcess.GetActiveProcessName().Replace(".", "");

                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Active Process name: " + activeProcessName);

                    StreamType type;
                    // If the lower-cased type matches no StreamType name, TryParse fails and type
                    // holds the enum's default value.
                    Enum.TryParse<StreamType>(awsStreamDto.type.ToLower(), out type);
                    if ("message" != awsStreamDto.type.ToLower())
                    {
                        logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Received Stream Data: " + streamData);
                    }
                    else
                    {
                        // Message text is logged by length and sequence number only, not by
                        // content.
                        logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Message received: " + awsStreamDto.data.Length + " Characters, Seq: " + awsStreamDto.seq);
                    }
                    eType = type;
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Is SpeechBox opened: " + GetActiveProcess._isSetTargetWindowEnabled.ToString());
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Active Editor: " + activeProcessName);

                    int commandValue;
                    // Non-numeric data, such as dictated text, leaves commandValue at 0.
                    int.TryParse(awsStreamDto.data, out commandValue);
                    // The only frame dropped here is an OpenSpeechBox command that arrives while
                    // the speech box is already open. The comparison with the lower-cased type relies on
                    // the enum names' ToString matching it.
                    if (!GetActiveProcess._isSetTargetWindowEnabled || (awsStreamDto.type.ToLower() == StreamType.connected.ToString() ||
                        awsStreamDto.type.ToLower() == StreamType.disconnected.ToString() || awsStreamDto.type.ToLower() == StreamType.dictation.ToString() ||
                        commandValue != (int)NavigationShortKey.OpenSpeechBox))
                    {
                        // The gap timer flushes the same buffer and sequence number from a pool thread.
                        lock (pendingMessages) ManageStreamEvents(awsStreamDto, type);
                    }
                    else
                    {
                        logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name,
                        string.Format("Invalid request for ManageStreamEvent as speech box enabled status is {0}, and text type is {1}", GetActiveProcess._isSetTargetWindowEnabled, awsStreamDto.type.ToLower()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a duplicate sequence number or a non-boolean dictation
                // value, ends here and the frame is dropped.
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, ex.Message, ex.StackTrace);
            }
            return eType;
        }

        /// <summary>
        /// To manage events as per message type
        /// </summary>
        /// <param name="streamText"></param>
        /// <param name="messageType"></param>
        private void ManageStreamEvents(AwsStreamDto streamText, StreamType messageType)
        {
            switch (messageType)
            {
                case StreamType.message:
                    //Send string to Active Editor
                    isSeqMissed = false;
                    // Dictionary.Add throws if this sequence number is already buffered; the
                    // exception reaches the catch in ProcessData.
                    pendingMessages.Add(streamText.seq, streamText.data);

                    // Delivers consecutive chunks starting at the expected number. Example:
                    // expected is 2 and chunk 3 arrives, so nothing is sent and a timer starts;
                    // then chunk 2 arrives, and 2 and 3 are sent, expected becomes 4 and the timer
                    // is disposed.
                    while (pendingMessages.Count > 0 && pendingMessages.ContainsKey(MessageContent.LastStreamSequenceNumber))
                    {
                        if (isSeqTimerThreadStarted)
                        {
                            // An in-order arrival makes the pending gap timer unnecessary.
                            SeqTimer.Dispose();
                            isSeqTimerThreadStarted = false;
                        }
                        isSeqMissed = true;
                        string text = pendingMessages[MessageContent.LastStreamSequenceNumber];
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                        {
                            // Marking the speech box as the last target means the next chunk sent
                            // to an editor counts as an editor switch and is capitalised.
                            previousActiveProcessName = "speechbox";
                            _SpeechboxScreen.OpenTargetWindow();
                            _SpeechboxScreen.SendStringToSpeechbox(text);
                        }
                        else
                        {
                            // The first non-blank chunk after the foreground editor changes is
                            // trimmed at the start and capitalised; later chunks to the same
                            // editor are sent unchanged.
                            if ((activeProcessName != previousActiveProcessName) && !string.IsNullOrWhiteSpace(text))
                            {
                                text = streamTextDataMassaging(text);
                                previousActiveProcessName = activeProcessName;
                                isendStream.SendString(text);
                            }
                            else
                            {
                                isendStream.SendString(text);
                            }
                        }

                        // The post-increment removes the delivered key and then advances the
                        // expected number, e.g. removes 5 and leaves 6.
                        pendingMessages.Remove(MessageContent.LastStreamSequenceNumber++);
                    }

                    // Starts a timer only when this frame delivered nothing, meaning a gap exists,
                    // and no timer is already running.
                    if (!isSeqMissed && !isSeqTimerThreadStarted)
                        StartSeqTimerThread();
                    break;

                case StreamType.command:
                    int commandValue;
                    int.TryParse(streamText.data, out commandValue);
                    // The speech box is brought forward so the keystrokes reach it. An
                    // OpenSpeechBox command is left alone.
                    if (GetActiveProcess._isSetTargetWindowEnabled && commandValue != (int)NavigationShortKey.OpenSpeechBox)
                        _SpeechboxScreen.OpenTargetWindow();

                    // data carries the numeric command and searchText the word used by word-based
                    // commands.
                    inavigationControls.NavigationCall(streamText.data, streamText.searchText);

                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Command received : " + streamText.data);
                    break;

                case StreamType.connected:
                    // On connect and disconnect the next expected sequence resets to 1, so
                    // numbering starts again with each session; a new session drops what the
                    // last one left buffered, whose numbers the new chunks reuse.
                    MessageContent.LastStreamSequenceNumber = 1;
                    pendingMessages.Clear();
                    // Session details are stored in static fields read by other classes.
                    GetActiveProcess.NgmUser = streamText.data;
                    CursorEvents.pairedMobileID = streamText.mobileID;

                    CursorEvents.ConnectUserName = streamText.data;
                    CursorEvents.NGMUserID = streamText.NGMUserID;

                    // Redraws the launch screen for the connected state and restores the window if
                    // it was minimised, so the change is visible.
                    LaunchScreen.ImageMaster(StreamType.connected);
                    if (LaunchScreen._LaunchScreen.WindowState == FormWindowState.Minimized)
                    {
                        LaunchScreen._LaunchScreen.WindowState = FormWindowState.Normal;
                    }

                    if (streamText.isAutoLaunchSpeechBox)
                    {
                        LaunchScreen.OpenSpeechBox("SpeechBox open, user have set it as default editor");
                    }

                    // Arms the disconnect branch below, so a later disconnect redraws the screen
                    // once and then disarms it.
                    GetActiveProcess._isDisconnected = true;
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Connected User Name : " + streamText.data);
                    break;

                case StreamType.disconnected:
                    MessageContent.LastStreamSequenceNumber = 1;
                    GetActiveProcess.NgmUser = streamText.data;
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Dev Disconnected User Name : " + streamText.data);
                    // Only the first disconnect after a connect changes the screen; repeats are
                    // just logged.
                    if (GetActiveProcess._isDisconnected)
                    {
                        LaunchScreen.ImageMaster(StreamType.disconnected);
                        if (LaunchScreen._LaunchScreen.WindowState == FormWindowState.Minimized)
                        {
                            LaunchScreen._LaunchScreen.WindowState = FormWindowState.Normal;
                        }
                        GetActiveProcess._isDisconnected = false;
                    }
                    logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Disconnected User Name : " + streamText.data);
                    break;

                case StreamType.dictation:
                    // bool.Parse accepts only "true" or "false", in any case; other values throw
                    // and are logged by ProcessData.
                    if (bool.Parse(streamText.data))
                        LaunchScreen.ImageMaster(StreamType.dictation);
                    else
                        LaunchScreen.ImageMaster(StreamType.pause);
                    break;
            }
        }

        /// <summary>
        /// Manage the stream text massaging
        /// </summary>
        /// <param name="streamTextData"></param>
        /// <returns></returns>
        private string streamTextDataMassaging(string streamTextData)
        {
            // Null or empty input is returned as is. Example: "  hello world" becomes "Hello
            // world"; the caller passes only non-blank text.
            string modifiedStreamTextData = streamTextData;
            if (!string.IsNullOrEmpty(streamTextData))
            {
                streamTextData = streamTextData.TrimStart();
                modifiedStreamTextData = Convert.ToString(streamTextData[0]).ToUpper() + streamTextData.Substring(1);
            }

            return modifiedStreamTextData;
        }

        private void InitializeSpeechBoxThread()
        {
            // The form is built on a dedicated single-threaded-apartment thread, which Windows
            // Forms controls require, and Join blocks until the field is assigned.
            Thread forThSpeechBox = new Thread(new ThreadStart(() => _SpeechboxScreen = new SpeechBox(logger, _speechBoxCommandHandler)));
            forThSpeechBox.SetApartmentState(ApartmentState.STA);
            forThSpeechBox.IsBackground = true;
            forThSpeechBox.Start();
            forThSpeechBox.Join();
        }

        private void StartSeqTimerThread()
        {
            // Captured by the callback, so the count persists between ticks.
            int tickCount = 0;
            isSeqTimerThreadStarted = true;
            var startTimeSpan = TimeSpan.Zero;
            var periodTimeSpan = TimeSpan.FromSeconds(1);
            // The first callback runs at once and only raises tickCount to 1; the second, about
            // one second later, flushes. A gap is therefore waited out for roughly one second
            // before buffered chunks are sent anyway.
            SeqTimer = new System.Threading.Timer((e) =>
            {
                lock (pendingMessages)
                if (++tickCount > 1)
                {
                    tickCount = 0;
                    // Keys are copied in ascending order so entries can be removed while
                    // iterating. Every buffered chunk is sent, jumping over missing numbers, and
                    // the expected number ends one past the largest key. Example: pending 4 and 6
                    // with expected 2 sends 4, then 6, leaving expected at 7.
                    foreach (var value in pendingMessages.Keys.OrderBy(k => k).ToList())
                    {
                        if (GetActiveProcess._isSetTargetWindowEnabled)
                        {
                            _SpeechboxScreen.OpenTargetWindow();
                            _SpeechboxScreen.SendStringToSpeechbox(pendingMessages[value]);
                        }
                        else
                            isendStream.SendString(pendingMessages[value]);

                        pendingMessages.Remove(value);
                        MessageContent.LastStreamSequenceNumber = value + 1;
                        // Disposing inside the callback stops further ticks, and clearing the flag
                        // lets the next gap start a new timer.
                        SeqTimer.Dispose();
                        isSeqTimerThreadStarted = false;
                    }
                }
            }, null, startTimeSpan, periodTimeSpan);

            if (tickCount > 1)
            {
                SeqTimer.Dispose();
            }
        }
    }
}
