/*
 * Supplies the CultureInfo that is currently in use.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Localization
{
    using System.Globalization;
    public interface ICurrentLanguageProvider
    {
        CultureInfo GetCurrentCulture();
    }
}
