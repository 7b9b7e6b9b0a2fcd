/*
 * Manages one ClientWebSocket at a time. InitializeConnection signs and opens it, stores it in
 * webSocket and starts a background loop on it. The close methods take the socket out of the field
 * and send a normal close. Each receive loop holds its own socket reference, so replacing the
 * field does not redirect a running loop. Connecting and the user's close block the calling thread
 * until they finish.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.Windows.MessageProcess;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.Windows.Socket
{
    /// <summary>
    /// Keeps the signed WebSocket to the backend open and hands each text frame, in the order
    /// received, to IMessageStream.
    /// </summary>
    public class WebSocketClient : IWebSocketClient
    {
        private readonly IMessageStream imessageStream;
        private readonly ISeriLogger logger;
        /// <summary>
        /// Null before the first connect, after any close, and after a failed reconnect, because
        /// the close step clears it before the new socket is assigned.
        /// </summary>
        private ClientWebSocket webSocket;

        public WebSocketClient(IMessageStream imessageStream, ISeriLogger logger)
        {
            this.imessageStream = imessageStream;
            this.logger = logger;
        }

        /// <summary>
        /// Opens the socket signed with ApplicationConfig.SecretKey. With socketConnection false an
        /// open socket is kept; with true a new one replaces it. Returns whether the socket is open.
        /// </summary>
        public bool InitializeConnection(bool socketConnection = false)
        {
            try
            {
                // Passing true skips this check, so a new socket is made even when the current one
                // is open.
                if (!socketConnection && webSocket?.State == WebSocketState.Open)
                {
                    return true;
                }
                AccessTokenDto accessToken = AccessTokenManager.GenerateAccessToken(ApplicationConfig.SecretKey);
                if (string.IsNullOrEmpty(accessToken.hashString))
                {
                    // Returning here leaves any existing socket untouched, because the old socket
                    // is closed only after a token exists.
                    return false;
                }
                SocketConnectionClosed();
                ClientWebSocket socket = new ClientWebSocket();
                // Wait blocks until the handshake completes; a failed connect is caught below,
                // returning false with webSocket still null.
                socket.ConnectAsync(new Uri(ServiceUrls.D2DWebSocketBaseURL + ServiceUrls.WebSocketPath + accessToken.hashString
                                            + "&isoDateString=" + Uri.EscapeDataString(accessToken.isoDateString)), CancellationToken.None).Wait();
                webSocket = socket;
                // Not awaited, so failures inside the loop reach only the log written by
                // ReceiveFrames.
                Task.Run(() => ReceiveFrames(socket));
                logger.WriteInformationLog(GetType().Name, MethodBase.GetCurrentMethod().Name, "Socket connected");
                return true;
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// The user's close.
        /// </summary>
        public bool SocketConnectionClosed()
        {
            // Result blocks the caller; CloseSocket's ConfigureAwait(false) lets its continuation
            // run without the caller's synchronization context, which a blocked UI thread could
            // not provide.
            return CloseSocket("Closed by the user").Result;
        }

        /// <summary>
        /// The close at exit.
        /// </summary>
        public Task<bool> ApplicationClosed()
        {
            return CloseSocket("Application closed");
        }

        private async Task<bool> CloseSocket(string reason)
        {
            // The field is cleared before any await, so a second close finds nothing. True is also
            // returned when there was no socket or it was not Open.
            ClientWebSocket socket = webSocket;
            webSocket = null;
            try
            {
                if (socket?.State == WebSocketState.Open)
                {
                    await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, reason, CancellationToken.None).ConfigureAwait(false);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
                return false;
            }
        }

        private async Task ReceiveFrames(ClientWebSocket socket)
        {
            // One buffer is reused for every read. A 20,000-byte message needs at least three
            // reads, and the MemoryStream joins them before decoding.
            byte[] buffer = new byte[8192];
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    using (MemoryStream frame = new MemoryStream())
                    {
                        WebSocketReceiveResult result;
                        do
                        {
                            result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                            frame.Write(buffer, 0, result.Count);
                        }
                        while (!result.EndOfMessage);

                        // A close frame ends the loop without a close reply here.
                        if (result.MessageType == WebSocketMessageType.Close)
                        {
                            break;
                        }
                        if (result.MessageType == WebSocketMessageType.Text)
                        {
                            // Runs on this loop, so the next frame is read only after ProcessData
                            // returns; its result is ignored and binary frames are dropped.
                            imessageStream.ProcessData(Encoding.UTF8.GetString(frame.ToArray()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any receive error ends the loop after logging; nothing here reconnects.
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, GetType().Name, ex.Message, ex.StackTrace);
            }
        }
    }
}
