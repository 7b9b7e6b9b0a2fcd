/*
 * Declares one call that turns received text into a StreamType.
 */
using GalraNo.Mobile.D2d.CommanEntity.Enum;

namespace GalraNo.Mobile.D2d.Windows.MessageProcess
{
    public interface IMessageStream
    {
        StreamType ProcessData(string streamData);
    }
}
