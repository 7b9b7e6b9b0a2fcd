/*
 * Declares one call that takes stream text and returns a string.
 */
namespace GalraNo.Mobile.D2d.Windows.Socket
{
    public interface ISendStream
    {
        string SendString(string streamText);
    }
}
