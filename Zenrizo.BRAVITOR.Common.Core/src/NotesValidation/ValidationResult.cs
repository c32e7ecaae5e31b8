/*
 * Carries whether a validation passed, plus a message about the outcome.
 */
namespace Zenrizo.BRAVITOR.Common.Core.NotesValidation
{
    public class ValidationResult
    {
        public string Message { get; set; }
        public bool IsValid { get; set; }
    }
}
