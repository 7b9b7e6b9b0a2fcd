/*
 * Wraps the wininet connection check in a single call.
 */
using System.Runtime.InteropServices;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public static class InternetCS
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedToInternet()
        {
            // Returns the API's boolean result and discards the connection flags it writes.
            return InternetGetConnectedState(out int Desc, 0);
        }
    }

}
