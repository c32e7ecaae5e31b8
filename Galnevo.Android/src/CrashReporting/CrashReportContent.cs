/*
 * Holds the string fields of one crash report: when it happened, the exception's type, message and
 * stack trace, and details of the app, culture and device.
 */
namespace Galnevo.Android.CrashReporting
{
    public class CrashReportContent
    {
        public string Time { get; set; }

        public string ExceptionType { get; set; }

        public string ExceptionMessage { get; set; }

        public string ExceptionStackTrace { get; set; }

        public string AppId { get; set; }

        public string AppVersion { get; set; }

        public string CultureName { get; set; }

        public string DeviceFriendlyName { get; set; }

        public string UserFriendlySystemDescription { get; set; }
    }
}
