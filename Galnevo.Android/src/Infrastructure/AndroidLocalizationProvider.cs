/*
 * Finds a string resource by name in the current activity's package and returns its localized
 * text.
 */
using Galnevo.PCL.Interfaces;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidLocalizationProvider : IXamarinLocalizationProvider
    {
        public string GetLocalizedTextByName(string key)
        {
            string package = BaseApp.CurrentActivity.PackageName;
            // GetIdentifier returns 0 when no match exists, and GetString(0) then throws.
            int resource = BaseApp.CurrentActivity.Resources.GetIdentifier(key, "string", package);
            var text = BaseApp.CurrentActivity.Resources.GetString(resource);
            return text;
        }
    }


}
