/*
 * Picks the app's UI culture on Android. It matches the device's two-letter UI language against
 * the allowed culture names to choose a default position. It then restores any culture saved under
 * "appLanguage" in the "userDetails" shared preferences, falling back to that default. Every later
 * change goes through SetCurrentCultureInfo, which writes the key back so the choice survives
 * restarts.
 */
using Android.Content;
using Android.Util;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Galnevo.PCL.Infrastructure;
using System.Threading;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidCultureInfoResolver : CultureInfoResolver
    {
        public AndroidCultureInfoResolver(ILogger logger, ILanguageManager languageManager)
            : base(logger, languageManager)
        {
            var isoLanguage = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();

            foreach (var cultureName in AllowedCultureInfoNames)
            {
                // Only the first two characters are compared, so a name such as "de-AT" matches a
                // device language of "de". The first match wins, and if nothing matches,
                // DefaultLanguagePosition is left unchanged.
                if (cultureName.Substring(0, 2) == isoLanguage)
                {
                    DefaultLanguagePosition = AllowedCultureInfoNames.IndexOf(cultureName);
                    break;
                }
            }

            var prefs = BaseApp.BasicContext.GetSharedPreferences("userDetails", FileCreationMode.Private);
            var appLanguage = prefs.GetString("appLanguage", AllowedCultureInfoNames[DefaultLanguagePosition]);
            
            Log.Debug("lang", "restoring: " + appLanguage);

            // Going through the override also saves the restored value again, so the preference is
            // written on every construction.
            SetCurrentCultureInfo(appLanguage);
        }

        public sealed override void SetCurrentCultureInfo(string key)
        {
            base.SetCurrentCultureInfo(key);

            Log.Debug("lang", "saving: " + key);

            var prefs = BaseApp.BasicContext.GetSharedPreferences("userDetails", FileCreationMode.Private);
            var editor = prefs.Edit();
            editor.PutString("appLanguage", key);
            editor.Commit();
        }
    }
}
