/*
 * Gives device descriptions and an identifier that persists for each install. The identifier is a
 * random GUID kept in the app's private shared preferences.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Android.Content;
using Android.OS;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidSystemInfoProvider : ISystemInfoProvider
    {
        private const string AppIdKey = "AppId";

        private const string PrefKey = "galnevo";

        private ISharedPreferences prefs;

        public string DeviceFriendlyName
        {
            get
            {
                // This fixed label is returned whatever the actual device is.
                return "Android Tablet";
            }
        }

        public string UserFriendlySystemDescription
        {
            get
            {
                // The manufacturer and model are joined with one space.
                return Build.Manufacturer + " " + Build.Model;
            }
        }

        public async Task<string> GetSystemHardwareIdAsync()
        {
            // The preference lookup runs on a thread pool thread, not on the caller's thread.
            return await Task.Run(() => GetApplicationId());
        }

        private string GetApplicationId()
        {
            // On the first call, the Context is resolved from the service locator and the
            // preferences are cached for later calls.
            this.prefs = this.prefs ?? ServiceLocator.Container.GetInstance<Context>().GetSharedPreferences(PrefKey, FileCreationMode.Private);

            var cachedId = this.prefs.GetString(AppIdKey, null);
            // With no stored value, a new GUID is made and saved, so later calls and later
            // launches return the same string.
            if (cachedId == null)
            {
                cachedId = Guid.NewGuid().ToString();
                var e = this.prefs.Edit();
                e.PutString(AppIdKey, cachedId);
                e.Apply();
                e.Commit();
                e.Dispose();
            }
            return cachedId;
        }
    }
}
