/*
 * A piece of preview text, flagged when it belongs to the query; ToString marks such parts and
 * feeds result equality.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Search.Models
{
    public class ResultTextPart
    {
        public bool IsPartOfSearchQuery { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return "'" + Text + "'" + (IsPartOfSearchQuery ? " [QueryPart]" : string.Empty);
        }
    }
}
