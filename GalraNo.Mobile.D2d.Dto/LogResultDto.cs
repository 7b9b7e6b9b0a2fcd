/*
 * Wraps a single string that stays null until it is set.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class LogResultDto
    {
        public string message { get; set; }
    }
}
