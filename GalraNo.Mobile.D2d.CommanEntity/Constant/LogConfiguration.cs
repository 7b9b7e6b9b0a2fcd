/*
 * Reads the exception-count and maximum-log-size settings as raw strings. Each is null when its
 * setting is absent.
 */
using System.Configuration;

namespace GalraNo.Mobile.D2d.CommanEntity.Constant
{
    public static class LogConfiguration
    {
        public static readonly string LogExceptionCount = ConfigurationManager.AppSettings["LogExceptionCount"];
        public static readonly string LogFileMaxSize = ConfigurationManager.AppSettings["LogFileMaxSize"];
    }
}
