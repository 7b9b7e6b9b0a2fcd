using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.Windows.Socket
{
    public interface IWebSocketClient
    {
        /// <summary>
        /// socketConnection requests a new connection even when one already exists.
        /// </summary>
        bool InitializeConnection(bool socketConnection = false);
        bool SocketConnectionClosed();
        Task<bool> ApplicationClosed();
    }
}
