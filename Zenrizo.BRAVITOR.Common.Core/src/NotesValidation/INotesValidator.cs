/*
 * Contract that checks annotations, given their start and end ids and texts, and bookmark texts,
 * returning a ValidationResult.
 */
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Common.Core.NotesValidation
{
    public interface INotesValidator
    {
        ValidationResult IsAnnotationValid(BravitorId startId, BravitorId endId, string text, string markedText);

        ValidationResult IsBookmarkValid(string text);
    }
}
