/*
 * Describes a logger that records error and information entries tagged with class and method names
 * and posts a named log file; the start-up post returns nothing.
 */
namespace GalraNo.Mobile.D2d.CommanEntity.SeriLog
{
    public interface ISeriLogger
    {
        bool PostSeriLog(string FileName);
        bool WriteErrorLog(string className, string methodName, string ExceptionMessage, string ExceptionStackTrace);
        bool WriteInformationLog(string className, string methodName, string InformationMessage);
        void BackgroundThreadPostSeriLogOnAppStart();
    }
}
