/*
 * Holds the strings PrettyDateFormatter reads: fixed phrases for the one-unit cases in both
 * directions, plural unit words, the ago and from-now direction tokens, and Pattern, a template
 * whose {number}, {unit} and {direction} placeholders are replaced.
 */
namespace Zenrizo.BRAVITOR.Common.Core.PrettyDateTime
{
	public class PrettyTimeTranslations 
	{
		public string OneMinuteAgo { get; set; }
		public string OneMinuteFromNow { get; set; }
		public string Minutes { get; set; }
		public string OneHourAgo { get; set; }
		public string OneHourFromNow { get; set; }
		public string Hours { get; set; }
		public string Yesterday { get; set; }
		public string Tomorrow { get; set; }
		public string Days { get; set; }
		public string LastWeek { get; set; }
		public string NextWeek { get; set; }
		public string Weeks { get; set; }
		public string LastMonth { get; set; }
		public string NextMonth { get; set; }
		public string Months { get; set; }
		public string LastYear { get; set; }
		public string NextYear { get; set; }
		public string Years { get; set; }
		public string TokenFromNow { get; set; }
		public string TokenAgo { get; set; }
		public string Pattern { get; set; }
	}
}
