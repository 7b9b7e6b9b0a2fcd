/*
 * Groups five strings, two integers and one flag with no logic; unset strings stay null, integers
 * zero, the flag false.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class AwsStreamDto
    {
        public string data {  get; set; }
        public string time { get; set; }
        public string type { get; set; }
        public string mobileID { get; set; }
        public int NGMUserID { get; set; }
        public int seq { get; set; }
        public string searchText { get; set; }
        public bool isAutoLaunchSpeechBox { get; set; }
    }
}
