/*
 * Backs SettingsStore with an Android shared-preferences file named after the base Id plus
 * "_SETTINGS". Every Set commits at once and every Get reads straight from preferences, so the
 * Save, Load and DeleteFile hooks have nothing to do. ExecuteOnFirstStart runs a setup callback
 * only while that file lacks an "isInitialized" entry.
 */
using System;
using Android.App;
using Android.Content;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidSettingsStore : SettingsStore
    {
        private const string Suffix = "_SETTINGS";

        public AndroidSettingsStore()
        {
            Id = Id + Suffix;
        }

        public override void Set(string key, string value)
        {
            var prefs = Application.Context.GetSharedPreferences(Id, FileCreationMode.Private);
            var editor = prefs.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        public override string Get(string key)
        {
            var prefs = Application.Context.GetSharedPreferences(Id, FileCreationMode.Private);
            return prefs.GetString(key, string.Empty);
        }

        public override string Get(string key, string defaultValue)
        {
            var prefs = Application.Context.GetSharedPreferences(Id, FileCreationMode.Private);
            return prefs.GetString(key, defaultValue);
        }

        public void ExecuteOnFirstStart(Action<SettingsStore> cb)
        {
            // Get returns an empty string for a missing key, so any stored value counts as
            // initialized. The marker is written before the callback runs, so a callback that
            // throws is not run again.
            if (Get("isInitialized").Length > 0)
            {
                return;
            }

            Set("isInitialized", "true");
            cb(this);
        }

        protected override void Save()
        {
        }

        protected override void Load()
        {
        }

        protected override void DeleteFile()
        {
        }
    }
}
