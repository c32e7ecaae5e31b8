/*
 * Sends logger calls to the Android system log, all under one tag taken from the calling type.
 * Each level maps to the matching Android level.
 */
using Android.OS;
using Android.Util;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidLogger : ILogger
    {
        private readonly string tag;

        public AndroidLogger(System.Type callerType)
        {
            // The tag is the type's full name string, so every logger made for the same type
            // writes under the same tag.
            this.tag = callerType.ToString();
        }

        public void Debug(string message)
        {
            Log.Debug(this.tag, message);
        }

        public void DebugFormat(string message, params object[] data)
        {
            // The arguments go to Android's formatting overload, which fills the placeholders in
            // the message; the Info and Warn variants work the same way.
            Log.Debug(this.tag, message, data);
        }

        public void Error(string message)
        {
            Log.Error(this.tag, message);
        }

        public void Error(string message, System.Exception innerException)
        {
            // The message, inner message and stack trace go into one entry, split by newlines.
            Log.Error(this.tag, message + "\n INNER: " + innerException.Message + "\n STACKTRACE: " + innerException.StackTrace);
        }

        public void Error(System.Exception exeption)
        {
            // Only the exception message is logged here, with no stack trace.
            Log.Error(this.tag, exeption.Message);
        }

        public void Fatal(string message)
        {
            // Fatal uses Android's Wtf level, the most severe one.
            Log.Wtf(this.tag, message);
        }

        public void Fatal(string message, System.Exception innerException)
        {
            Log.Wtf(this.tag, message + "\n INNER: " + innerException.Message + "\n STACKTRACE: " + innerException.StackTrace);
        }

        public void Info(string message)
        {
            Log.Info(this.tag, message);
        }

        public void InfoFormat(string message, params object[] data)
        {
            Log.Info(this.tag, message, data);
        }

        public void Warn(string message)
        {
            Log.Warn(this.tag, message);
        }

        public void WarnFormat(string message, params object[] data)
        {
            Log.Warn(this.tag, message, data);
        }
    }
}
