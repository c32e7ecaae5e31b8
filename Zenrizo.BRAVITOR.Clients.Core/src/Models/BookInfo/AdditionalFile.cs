/*
 * Describes an extra file by its description, URL and visibility, with value equality over all
 * three fields.
 */
using Zenrizo.BRAVITOR.Common.Core.AdditionalContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class AdditionalFile
    {
        public string Description { get; set; }

        public string Url { get; set; }

        public AdditionalFileVisibility Visibility { get; set; }

        public override bool Equals(object obj)
        {
            AdditionalFile otherAdditionalFile = obj as AdditionalFile;
            if (otherAdditionalFile == null)
            {
                return false;
            }

            return Description == otherAdditionalFile.Description
                && Url == otherAdditionalFile.Url
                && Visibility == otherAdditionalFile.Visibility;
        }

        public override int GetHashCode()
        {
            // Hashes the joined text, so description "a" and URL "b" give "a|b|" followed by the
            // visibility name. Equal objects produce equal text, which keeps the hash consistent
            // with Equals.
            return string.Format("{0}|{1}|{2}", Description, Url, Visibility).GetHashCode();
        }
    }
}
