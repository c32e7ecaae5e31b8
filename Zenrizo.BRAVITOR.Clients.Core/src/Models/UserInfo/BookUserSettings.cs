/*
 * Per-book reading state. ChapterNumber and CurrentElementId are nullable, so an unset position
 * can be told apart from a set one.
 */
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo
{
    public class BookUserSettings
    {
        public int? ChapterNumber { get; set; }

        public BravitorId? CurrentElementId { get; set; }

        public short CurrentVersion { get; set; }

        public bool CurrentlyReading { get; set; }
    }
}
