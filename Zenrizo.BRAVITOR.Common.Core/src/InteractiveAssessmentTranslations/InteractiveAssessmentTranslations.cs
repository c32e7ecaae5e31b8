/*
 * Carries the display strings for a detailed lab step button and for interactive assessment
 * controls: the show-solution, check-answer and reset buttons, the wrong-answer message, the
 * true/false labels and the drag target text.
 */
namespace Zenrizo.BRAVITOR.Common.Core.InteractiveAssessmentTranslations
{
	public class InteractiveAssessmentTranslations
	{
		public string DetailedLabStepButtonText { get; set; }

		public string InteractiveAssessmentsShowSolutionButtonText { get; set; }

		public string InteractiveAssessmentsCheckAnswerButtonText { get; set; }

		public string InteractiveAssessmentsResetButtonText { get; set; }

		public string InteractiveAssessmentsWrongAnswerText { get; set; }

		public string InteractiveAssessmentsBooleanTrueText { get; set; }

		public string InteractiveAssessmentsBooleanFalseText { get; set; }

		public string InteractiveAssessmentsDragTargetText { get; set; }
	}
}
