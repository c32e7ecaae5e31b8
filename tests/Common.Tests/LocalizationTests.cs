using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;
using Zenrizo.Localization.Portable.Core;
using Zenrizo.Localization.Portable.Json;

namespace Common.Tests
{
	public class LocalizationTests
	{
		private class MemorySource : ILocalizationSourceProvider
		{
			/// <summary>
			/// The fr-FR entry holds a row keyed for en-GB, which the reader refuses for that
			/// culture.
			/// </summary>
			public readonly Dictionary<string, string> Data = new Dictionary<string, string>
			{
				["en-GB"] = "{ 'Title:shared.en-GB': 'Shared title', 'Title:acme.en-GB': 'Acme title', 'Only:shared.en-GB': 'Only in GB' }",
				["de-DE"] = "{ 'Title:shared.de-DE': 'Geteilter Titel', 'Menu:shared@reader/top.de-DE': 'Leser' }",
				["fr-FR"] = "{ 'Title:shared.en-GB': 'Shared title' }"
			};

			public string GetDataForCulture(CultureInfo culture)
			{
				// An unknown culture yields null rather than throwing.
				return Data.TryGetValue(culture.Name, out var json) ? json : null;
			}

			public void SaveDataForCulture(CultureInfo culture, string data)
			{
				Data[culture.Name] = data;
			}

			public IList<CultureInfo> GetAllSupportedCultures()
			{
				throw new NotSupportedException();
			}
		}

		[Theory]
		[InlineData("acme", "Title", "en-GB", "Acme title")] // the tenant's own text
		[InlineData("other", "Title", "en-GB", "Shared title")] // shared tenant fallback
		[InlineData("Shared", "Title", "de-DE", "Geteilter Titel")] // keys ignore case
		[InlineData("acme", "Menu@reader/top", "de-DE", "Leser")] // scoped id
		[InlineData("acme", "Only", "de-DE", "Only in GB")] // fallback culture
		[InlineData("acme", "Missing", "en-GB", "")] // missing everywhere
		[InlineData("acme", "Title:acme", "en-GB", "")] // malformed id: a tenant is not the caller's to give
		public void ProviderReadsTextWithTenantAndCultureFallbacks(string tenant, string id, string culture, string expected)
		{
			// TenantResolver supplies the test case's tenant; with the fallback culture on, a
			// de-DE miss such as "Only" is found in en-GB.
			var configuration = new LocalizationConfiguration
			{
				TenantResolver = () => tenant, UseFallBackCulture = true, FallBackCulture = CultureInfo.GetCultureInfo("en-GB")
			};
			var provider = new CachedMultitenantLocalizationProvider(new JsonBatchLocalizationReader(new MemorySource()), configuration, new DictionaryLocalizationStorage());

			// "Title:acme" as an id yields empty text: the tenant comes from the resolver, not
			// from the id.
			Assert.Equal(expected, provider.GetText(id, culture));
		}

		[Fact]
		public void ReaderRejectsRowsOfAnotherCulture()
		{
			Assert.Throws<InvalidOperationException>(() => new JsonBatchLocalizationReader(new MemorySource()).GetAllLocalizationForCulture(new CultureInfo("fr-FR")));
		}

		[Theory]
		[InlineData("Title:shared@reader.en-GB", "title:SHARED@reader.en-gb", true)]
		[InlineData("Title:shared.en-GB", "Title:shared.de-DE", false)]
		[InlineData("Title:shared", "Title:acme", false)]
		public void LookupIsADictionaryKeyIgnoringCase(string a, string b, bool equal)
		{
			var map = new Dictionary<LocalizationLookup, string> { [LocalizationLookup.Parse(a)] = "x" };
			// Equality and hashing both ignore case, or the first case's dictionary lookup would
			// miss; tenant and culture still tell keys apart.
			Assert.Equal(equal, map.ContainsKey(LocalizationLookup.Parse(b)));
		}

		[Theory]
		[InlineData("Title")]
		[InlineData("Title:acme@reader/top.en-GB")]
		public void LookupStringFormRoundTrips(string text)
		{
			// Both a bare id and a full id with tenant, scope and culture format back unchanged.
			Assert.Equal(text, LocalizationLookup.Parse(text).ToString());
		}
	}
}
