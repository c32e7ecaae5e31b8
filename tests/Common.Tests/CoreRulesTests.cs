/*
 * Pins down the rules of several core helpers: note and bookmark validation limits, the
 * relative-time wording of the date formatter, and the parsing, formatting, ordering and location
 * part of BravitorId, together with the location calculator that reads the same text. Each theory
 * feeds boundary values on both sides of a limit and compares the outcome or the message. A fixed
 * English translation set lets the formatter's output be compared as plain strings.
 */
using System;
using Xunit;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.NotesValidation;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;

namespace Common.Tests
{
	public class CoreRulesTests
	{
		[Theory]
		[InlineData("note", 996, "marked", 394, 5, null)] // limits are inclusive, equal ids pass
		[InlineData(null, 0, null, 0, 5, "text is null")]
		[InlineData("note", 997, null, 0, 5, "longer then 1000")]
		[InlineData("note", 0, "marked", 395, 5, "markedText is longer then 400")]
		[InlineData("a <b>", 0, null, 0, 5, "contains malicious text")]
		[InlineData("note", 0, "x > y", 0, 5, "malicious marked text")]
		[InlineData("note", 0, null, 0, 4, "EndId is lower then the StartId")]
		public void NotesValidatorRejectsBadAnnotations(string text, int textPad, string marked, int markedPad, int end, string error)
		{
			// The text grows by textPad letters, so "note" plus 996 gives 1000 characters, the
			// longest accepted, and 997 gives 1001, which fails. Marked text of 6 plus 394 gives
			// 400 in the same way. The start location is 5, so an end of 4 lies before it.
			var result = new NotesValidator().IsAnnotationValid(SearchTests.Id(5), SearchTests.Id(end),
				text == null ? null : text + new string('a', textPad), marked == null ? null : marked + new string('b', markedPad));

			Assert.Equal(error == null, result.IsValid);
			// When no error is expected, Contains looks for the empty string, which any message
			// passes, an absent one included once mapped to empty.
			Assert.Contains(error ?? string.Empty, result.Message ?? string.Empty);
		}

		[Theory]
		[InlineData(400, true)]
		[InlineData(401, false)]
		[InlineData(null, false)]
		public void NotesValidatorLimitsBookmarkText(int? length, bool valid)
		{
			// 400 characters is the longest accepted bookmark text; null is refused.
			Assert.Equal(valid, new NotesValidator().IsBookmarkValid(length == null ? null : new string('a', length.Value)).IsValid);
		}

		private class Translations : IPrettyTimeTranslationsProvider
		{
			public PrettyTimeTranslations GetTranslations()
			{
				return new PrettyTimeTranslations
				{
					OneMinuteAgo = "a minute ago", OneMinuteFromNow = "in a minute", Minutes = "minutes",
					OneHourAgo = "an hour ago", OneHourFromNow = "in an hour", Hours = "hours",
					Yesterday = "yesterday", Tomorrow = "tomorrow", Days = "days",
					LastWeek = "last week", NextWeek = "next week", Weeks = "weeks",
					LastMonth = "last month", NextMonth = "next month", Months = "months",
					LastYear = "last year", NextYear = "next year", Years = "years",
					TokenAgo = "ago", TokenFromNow = "from now", Pattern = "{number} {unit} {direction}"
				};
			}

			public string GetTranslationsAsJson()
			{
				return null;
			}
		}

		/// <summary>
		/// Each case subtracts the seconds from now. So 100 days fall in the month band and, with a
		/// four-week month, read 3 months; 1000 days with a 48-week year read 2 years. 40000 days
		/// lie past the last band, where the formatter returns the date in the general short
		/// pattern.
		/// </summary>
		[Theory]
		[InlineData(60, "a minute ago")]
		[InlineData(-60, "in a minute")]
		[InlineData(600, "10 minutes ago")]
		[InlineData(5400, "an hour ago")]
		[InlineData(9000, "2 hours ago")]
		[InlineData(-9000, "2 hours from now")]
		[InlineData(1.5 * 86400, "yesterday")]
		[InlineData(3.5 * 86400, "3 days ago")]
		[InlineData(10 * 86400, "last week")]
		[InlineData(22 * 86400, "3 weeks ago")]
		[InlineData(40 * 86400, "last month")]
		[InlineData(100 * 86400, "3 months ago")] // a month is 4 weeks
		[InlineData(400 * 86400, "last year")]
		[InlineData(1000 * 86400, "2 years ago")] // a year is 48 weeks
		[InlineData(40000 * 86400.0, null)] // beyond 100 such years: the date itself
		public void PrettyDateFormatterPicksTimeBand(double secondsAgo, string expected)
		{
			// Negative seconds give a future date, which takes the from-now wording.
			var date = DateTime.UtcNow.AddSeconds(-secondsAgo);
			Assert.Equal(expected ?? string.Format("{0:g}", date), new PrettyDateFormatter(new Translations()).GetPrettyDate(date));
		}

		[Fact]
		public void BravitorIdRoundTripsUpperCasedAndReadsItsLocation()
		{
			// The last five hex characters, 0001a, form the location part: 0x1A is 26. The 32
			// before them are the hash part.
			const string text = "0123456789abcdef0123456789abcdef0001a";
			var id = BravitorId.Parse(text);

			Assert.Equal(text.ToUpperInvariant(), id.ToString());
			Assert.Equal(id, BravitorId.Parse(id.ToString()));
			// Equals also takes a string and ignores case, since the lower-case text matches the
			// upper-cased id.
			Assert.True(id.Equals(text));
			Assert.Equal(26, id.LocationPart);
			Assert.Equal(26, new LocationCalculator().GetLocationFromBravitorId(text));
		}

		/// <summary>
		/// The cases are null, 36 characters (one short of 37), and 37 characters ending in the
		/// non-hex G.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData("0123456789ABCDEF0123456789ABCDEF0001")]
		[InlineData("0123456789ABCDEF0123456789ABCDEF0001G")]
		public void BravitorIdRejectsMalformedText(string text)
		{
			Assert.ThrowsAny<ArgumentException>(() => BravitorId.Parse(text));
			Assert.False(BravitorId.TryParse(text, out _));
		}

		/// <summary>
		/// Five hex digits hold 0 through 0xFFFFF; 0x100000 needs a sixth digit and -1 is below the
		/// range, so both throw.
		/// </summary>
		[Theory]
		[InlineData(0xFFFFF, "FFFFF")]
		[InlineData(0x100000, null)]
		[InlineData(-1, null)]
		public void BravitorIdSetsLocationWithinFiveHexDigits(int location, string suffix)
		{
			var id = BravitorId.Parse("0123456789ABCDEF0123456789ABCDEF00000");
			if (suffix == null)
			{
				Assert.Throws<ArgumentOutOfRangeException>(() => id.SetLocationPart(location));
				return;
			}

			// Setting the location keeps the hash part and replaces only the five-digit suffix.
			Assert.Equal(id.HashPart + suffix, id.SetLocationPart(location).ToString());
			Assert.Equal(suffix, new LocationCalculator().GetBravitorIdSuffixFromLocation(location));
		}

		[Fact]
		public void BravitorIdOrdersByLocationBeforeHash()
		{
			// An all-F hash with location 1 sorts before an all-zero hash with location 2, so the
			// location is compared before the hash.
			Assert.True(BravitorId.Parse(new string('F', 32) + "00001").CompareTo(BravitorId.Parse(new string('0', 32) + "00002")) < 0);
		}

		[Theory]
		[InlineData(null)]
		[InlineData("1A")]
		public void LocationCalculatorReadsTooShortIdsAsZero(string id)
		{
			// Null and two-character ids have no five-digit location part and yield 0 instead of
			// throwing.
			Assert.Equal(0, new LocationCalculator().GetLocationFromBravitorId(id));
		}
	}
}
