// Stand-in for Mindscape.Raygun4Net (crash reporting): a report is written to Console.Error; nothing leaves the machine.
namespace Mindscape.Raygun4Net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Crash-report client. Attach makes a new client Current and reports unhandled exceptions until Detach;
    /// the API key is not used, and Current stays set after Detach.
    /// </summary>
    public class RaygunClient
    {
        public static RaygunClient Current { get; private set; }

        /// <summary>
        /// The user the reports are sent for.
        /// </summary>
        public string User { get; set; }

        public static void Attach(string apiKey)
        {
            Detach();
            Current = new RaygunClient();
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        public static void Detach()
        {
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
        }

        public void Send(Exception exception, IList<string> tags, IDictionary userCustomData)
        {
            string data = userCustomData == null ? string.Empty : string.Join(", ", userCustomData.Keys.Cast<object>().Select(k => k + "=" + userCustomData[k]));
            Console.Error.WriteLine("[Raygun] user: {0}; tags: {1}; custom data: {2}{3}{4}", this.User, tags == null ? string.Empty : string.Join(", ", tags), data, Environment.NewLine, exception);
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Current?.Send(e.ExceptionObject as Exception, new[] { "UnhandledException" }, null);
        }
    }
}

namespace Mindscape.Raygun4Net.Xamarin.Android
{
    /// <summary>
    /// The library's resource ids, which the app's Resource.Designer.cs overwrites with its own.
    /// </summary>
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
