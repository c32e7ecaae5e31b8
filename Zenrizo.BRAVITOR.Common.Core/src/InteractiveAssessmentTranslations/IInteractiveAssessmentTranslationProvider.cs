/*
 * Contract supplying interactive assessment translations, either as an object or as JSON.
 */
namespace Zenrizo.BRAVITOR.Common.Core.InteractiveAssessmentTranslations
{
    public interface IInteractiveAssessmentTranslationProvider
    {
        InteractiveAssessmentTranslations GetTranslations();

        string GetTranslationsAsJson();
    }
}
