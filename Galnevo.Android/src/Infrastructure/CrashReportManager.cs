/*
 * Wraps Raygun crash reporting behind an on/off flag stored in Android shared preferences. Context
 * must be set before Initialize, because Initialize calls IsEnabled, which reads the preferences
 * through it. Initialize stores the API key, resolves the action trigger and system info provider
 * from the service locator, and attaches the client when enabled. Sends run in the background,
 * tagged "CAUGHT", with the user set to the hardware id. ToggleActivation flips the stored flag
 * and attaches or detaches the client to match.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Galnevo.PCL.Infrastructure;
using Mindscape.Raygun4Net;

namespace Galnevo.Android.Infrastructure
{
    public class CrashReportManager : ICrashReportManager
    {
        private string raygunApiKey;
        private IActionTrigger actionTrigger;
        private ISystemInfoProvider systemInfoProvider;

        public void Initialize(string raygunApiKey, string user)
        {
            this.raygunApiKey = raygunApiKey;
            actionTrigger = ServiceLocator.Container.GetInstance<IActionTrigger>();
            systemInfoProvider = ServiceLocator.Container.GetInstance<ISystemInfoProvider>();

            if (IsEnabled())
            {
                RaygunClient.Attach(this.raygunApiKey);
            }
        }

        public void SendException(Exception ex, Dictionary<int, string> customData = null)
        {
            if (IsEnabled())
            {
                // The report is queued through FireAndForget, so this returns before anything is
                // sent. The user is reassigned on the shared RaygunClient.Current before each
                // send.
                actionTrigger.FireAndForget(async () =>
                {
                    var user = await systemInfoProvider.GetSystemHardwareIdAsync();
                    RaygunClient.Current.User = user;
                    RaygunClient.Current.Send(ex, new[] { "CAUGHT" }, customData);
                }, "Send Exception");
            }
        }

        public void SendException(Exception ex, List<string> tagList, Dictionary<int, string> customData = null)
        {
            if (IsEnabled())
            {
                actionTrigger.FireAndForget(async () =>
                {
                    // A non-null list passed in by the caller is modified in place to gain
                    // "CAUGHT".
                    tagList = tagList ?? new List<string>();
                    tagList.Add("CAUGHT");
                    var user = await systemInfoProvider.GetSystemHardwareIdAsync();
                    RaygunClient.Current.User = user;
                    RaygunClient.Current.Send(ex, tagList, customData);
                }, "Send Exception");
            }
        }

        public void ToggleActivation()
        {
            var preferences = Context.GetSharedPreferences("CrashReportManager", FileCreationMode.Private);
            var preferencesEditor = preferences.Edit();
            // When enabled, it detaches and stores false. Otherwise it reattaches with the key
            // from Initialize and stores true.
            if (IsEnabled())
            {
                RaygunClient.Detach();
                preferencesEditor.PutBoolean("crash_reporting_enabled", false);
            }
            else
            {
                RaygunClient.Attach(raygunApiKey);
                preferencesEditor.PutBoolean("crash_reporting_enabled", true);
            }
            // Commit writes synchronously, so the next IsEnabled call already sees the new value.
            preferencesEditor.Commit();
        }

        public Context Context { get; set; }

        public bool IsEnabled()
        {
            var preferences = Context.GetSharedPreferences("CrashReportManager", FileCreationMode.Private);
            // A missing key defaults to true, so reporting stays on until the user first toggles
            // it off.
            return preferences.GetBoolean("crash_reporting_enabled", true);
        }

    }
}
