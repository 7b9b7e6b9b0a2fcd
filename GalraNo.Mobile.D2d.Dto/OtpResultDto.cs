/*
 * Holds two string fields with no logic; both start null.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class OtpResultDto
    {
        public string message { get; set; }
        public string otp {  get; set; }
    }
}
