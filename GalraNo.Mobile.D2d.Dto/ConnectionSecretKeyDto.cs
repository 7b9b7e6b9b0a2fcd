/*
 * Nests a two-string object, whose strings start empty rather than null, inside a holder with a
 * flag and message.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class ConnectionSecretKeyDto
    {
        public string message { get; set; } = string.Empty;
        public string secretKey { get; set; } = string.Empty;
    }

    public class SecureConnectionKey
    {
        public bool isSecureConnection { get; set; }
        public string secureConnectionMsg { get; set; }
        public ConnectionSecretKeyDto apiData { get; set; }
    }
}
