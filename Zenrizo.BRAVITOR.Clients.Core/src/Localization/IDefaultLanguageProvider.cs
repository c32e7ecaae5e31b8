/*
 * Supplies the default language both as an ISO code string and as a CultureInfo.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Localization
{
    using System.Globalization;
    public interface IDefaultLanguageProvider
    {
        string GetDefaultLanguageIsoCode();

        CultureInfo GetDefaultCulture();
    }
}
