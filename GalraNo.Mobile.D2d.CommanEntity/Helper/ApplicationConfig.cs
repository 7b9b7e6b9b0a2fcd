/*
 * Process-wide mutable state: whether the secure connection is up, and the current secret key.
 */
namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public static class ApplicationConfig
    {
        public static bool IsSecureConnectionEstablished;
        public static string SecretKey;
    }
}
