/*
 * Holds the settings and callbacks the cached provider reads on each lookup. Defaults are tenant
 * "shared", CurrentUICulture, no fallback and a logger that discards messages.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    public class LocalizationConfiguration
    {
        public LocalizationConfiguration()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            TenantResolver = () => "shared";
            CultureResolver = () => CultureInfo.CurrentUICulture;
            UseFallBackCulture = false;
            ErrorLogger = _ => { };
        }

        public bool UseFallBackCulture { get; set; }

        /// <summary>
        /// Read only when UseFallBackCulture is true; a null value disables the fallback even then.
        /// </summary>
        public CultureInfo FallBackCulture { get; set; }

        public Func<string> TenantResolver { get; set; }

        public Func<CultureInfo> CultureResolver { get; set; }

        public Action<string> ErrorLogger { get; set; }
    }
}
