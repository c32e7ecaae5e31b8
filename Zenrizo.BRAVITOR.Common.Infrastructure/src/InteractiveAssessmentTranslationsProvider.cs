/*
 * Builds the labels for interactive assessments (button texts, answer messages, true and false
 * words, and the drag-target text) from localization keys. It can also hand them to a page as
 * script. GetTranslations looks up each label through ILocalizationProvider. GetTranslationsAsJson
 * serializes that object with the injected IJsonConverter and wraps it in a statement that assigns
 * window.interactiveAssessmentTranslations.
 */
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.InteractiveAssessmentTranslations;
using Zenrizo.Localization.Portable.Core;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class InteractiveAssessmentTranslationsProvider : IInteractiveAssessmentTranslationProvider
    {
        private readonly ILocalizationProvider localizationProvider;
        private readonly IJsonConverter jsonConverter;

        public InteractiveAssessmentTranslationsProvider(ILocalizationProvider localizationProvider, IJsonConverter jsonConverter)
        {
            this.localizationProvider = localizationProvider;
            this.jsonConverter = jsonConverter;
        }

        public string GetTranslationsAsJson()
        {
            // The result is a complete JavaScript statement, not bare JSON, so it must be inserted
            // as script. The serializer's output is placed into it as is.
            return string.Format("window.interactiveAssessmentTranslations = {0};", jsonConverter.Serialize(GetTranslations()));
        }

        public Core.InteractiveAssessmentTranslations.InteractiveAssessmentTranslations GetTranslations()
        {
            // Each property maps to one fixed resource key with the prefix "JavaScript_" and the
            // suffix "_Text". Adding a label means adding both a property here and a matching
            // localized resource.
            return new Core.InteractiveAssessmentTranslations.InteractiveAssessmentTranslations
            {
                DetailedLabStepButtonText = localizationProvider.GetText("JavaScript_DetailedLabStepButtonText_Text"),
                InteractiveAssessmentsShowSolutionButtonText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsShowSolutionButtonText_Text"),
                InteractiveAssessmentsCheckAnswerButtonText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsCheckAnswerButtonText_Text"),
                InteractiveAssessmentsResetButtonText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsResetButtonText_Text"),
                InteractiveAssessmentsWrongAnswerText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsWrongAnswerText_Text"),
                InteractiveAssessmentsBooleanTrueText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsBooleanTrueText_Text"),
                InteractiveAssessmentsBooleanFalseText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsBooleanFalseText_Text"),
                InteractiveAssessmentsDragTargetText = localizationProvider.GetText("JavaScript_InteractiveAssessmentsDragTargetText_Text")
            };
        }
    }
}
