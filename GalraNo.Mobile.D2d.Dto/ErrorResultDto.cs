/*
 * Carries three string fields with no logic; each stays null until assigned.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class ErrorResultDto
    {
        public string resource { get; set; }
        public string detail { get; set; }
        public string error { get; set; }
    }
}
