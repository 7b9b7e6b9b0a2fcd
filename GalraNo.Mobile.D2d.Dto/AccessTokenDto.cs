/*
 * Holds three strings with no logic; nothing here sets or checks them.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class AccessTokenDto
    {
        public string canonicalString { get; set; }
        public string isoDateString { get; set; }
        public string hashString { get; set; }
    }
}
