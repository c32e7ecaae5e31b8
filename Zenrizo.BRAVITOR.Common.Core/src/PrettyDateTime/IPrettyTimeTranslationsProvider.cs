/*
 * Contract supplying pretty-time translations, either as an object or as JSON.
 */
namespace Zenrizo.BRAVITOR.Common.Core.PrettyDateTime
{
    public interface IPrettyTimeTranslationsProvider
    {
        PrettyTimeTranslations GetTranslations();

        string GetTranslationsAsJson();
    }
}
