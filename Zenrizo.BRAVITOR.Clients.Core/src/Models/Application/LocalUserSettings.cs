/*
 * Per-user local preferences: the currently reading book file path, the annotation filter toggles
 * and the font choices. The constructor turns on error reporting and the own-annotations filter,
 * while the classmates and trainer filters start off.
 */
using Zenrizo.BRAVITOR.Clients.Core.UI;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class LocalUserSettings
    {
        public LocalUserSettings()
        {
            this.IsErrorReportingAllowed = true;
            this.IsAnnotationsFilterOwnSelected = true;
        }

        public string CurrentlyReadingBookFilePath { get; set; }

        public bool IsAnnotationsFilterClassmatesSelected { get; set; }

        public bool IsAnnotationsFilterOwnSelected { get; set; }

        public bool IsAnnotationsFilterTrainerSelected { get; set; }

        public bool IsErrorReportingAllowed { get; set; }

        public FontFamily SelectedFontFamily { get; set; }

        public FontSize SelectedFontSize { get; set; }
    }
}
