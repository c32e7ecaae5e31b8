/*
 * Turns a timestamp into a relative phrase, such as a fixed "yesterday"-style string or a count
 * built from a template, using strings from the injected provider. The date is subtracted from
 * DateTime.UtcNow, so it is expected in UTC. The size of the difference is walked through a table
 * of ascending thresholds, and the first threshold above it picks the output. Differences of 100
 * table-years or more fall back to the general date/time format.
 */
using System;

namespace Zenrizo.BRAVITOR.Common.Core.PrettyDateTime
{
	public class PrettyDateFormatter: IPrettyDateFormatter
	{
		private readonly IPrettyTimeTranslationsProvider translationsProvider;


		public PrettyDateFormatter(IPrettyTimeTranslationsProvider translationsProvider)
		{
			this.translationsProvider = translationsProvider;
		}

		public string GetPrettyDate(DateTime date)
		{
			const string longFormat = "{0:g}";

			var translations = this.translationsProvider.GetTranslations();

			var now = DateTime.UtcNow;

			var difference = now.Subtract(date);

			var seconds = difference.TotalSeconds;

			var tokenFromNow = translations.TokenFromNow;
			var tokenAgo = translations.TokenAgo;
			var format = translations.Pattern;

			// Each row holds an upper bound in seconds, then either an ago phrase and a from-now
			// phrase, or a unit word and the seconds per unit. Rows must stay in ascending order
			// because the first bound above the difference wins. A month counts as 4 weeks here,
			// and a year as 48 weeks.
			var values = new[]
						 {
							 new object[]
							 {
								 2 * 60D, translations.OneMinuteAgo, translations.OneMinuteFromNow,
							 },
							 new object[] { 60 * 60D, translations.Minutes, 60D },
							 new object[]
							 {
								 2 * 60 * 60D, translations.OneHourAgo, translations.OneHourFromNow,
							 },
							 new object[] { 24 * 60 * 60D, translations.Hours, 60 * 60D },
							 new object[]
							 {
								 2 * 24 * 60 * 60D, translations.Yesterday, translations.Tomorrow,
							 },
							 new object[] { 7 * 24 * 60 * 60D, translations.Days, 24 * 60 * 60D },
							 new object[]
							 {
								 2 * 7 * 24 * 60 * 60D, translations.LastWeek, translations.NextWeek,
							 },
							 new object[] { 4 * 7 * 24 * 60 * 60D, translations.Weeks, 7 * 24 * 60 * 60D },
							 new object[]
							 {
								 2 * 7 * 4 * 24 * 60 * 60D, translations.LastMonth, translations.NextMonth,
							 },
							 new object[]
							 {
								 12 * 4 * 7 * 24 * 60 * 60D, translations.Months, 4 * 7 * 24 * 60 * 60D,
							 },
							 new object[]
							 {
								 2 * 12 * 4 * 7 * 24 * 60 * 60D, translations.LastYear, translations.NextYear,
							 },
							 new object[]
							 {
								 100 * 12 * 4 * 7 * 24 * 60 * 60D, translations.Years,
								 12 * 4 * 7 * 24 * 60 * 60D,
							 },
						 };

			var k = tokenAgo;
			var j = 1;

			// A future date gives a negative difference: its size is used instead, the direction
			// token becomes TokenFromNow, and column 2 is read for fixed phrases.
			if (seconds < 0)
			{
				seconds = Math.Abs(seconds);
				k = tokenFromNow;
				j = 2;
			}

			foreach (var value in values)
			{
				var val = (double)value[0];
				if (seconds < val)
				{
					// A string in column 2 marks a fixed-phrase row; otherwise column 2 holds the
					// unit size as a double.
					var numResult = value[2] as string;
					if (numResult != null)
					{
						return value[j].ToString();
					}

					// Example: 150 seconds ago misses the 120 row and hits the 3600 row, so
					// floor(150/60) = 2, and Pattern gets {number}=2, {unit}=Minutes and
					// {direction}=TokenAgo.
					var num = Math.Floor(seconds / (double)value[2]);
					var unit = value[1].ToString();

					var res = format.Replace("{number}", num.ToString()).Replace("{unit}", unit).Replace("{direction}", k);

					return res;
				}
			}

			return string.Format(longFormat, date);
		}
	}
}
