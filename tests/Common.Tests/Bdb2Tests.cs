/*
 * Checks the bdb2 book container: the header handler writes and reads back a marker, a book id and
 * a version, and the compressor packs named files behind such a header and extracts them again.
 * RoundTrip packs a dictionary of file contents into one memory stream and confirms the header
 * version. It then extracts each entry into a fresh memory stream through the output callback
 * while collecting progress reports synchronously. Tests compare the extracted bytes with the
 * input and check that entry names leaving the book folder are refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Common.Infrastructure;

namespace Common.Tests
{
	public class Bdb2Tests
	{
		private static readonly Guid BookId = Guid.NewGuid();

		[Theory]
		[InlineData(42)] // padded to six bytes
		[InlineData(short.MinValue)] // fills all six bytes
		public async Task HeaderRoundTripsBookIdAndVersion(short version)
		{
			var handler = new Bdb2HeaderHandler();
			var stream = new MemoryStream();
			handler.WriteHeader(stream, BookId, version);

			Assert.Equal("bdb2", Encoding.UTF8.GetString(stream.ToArray(), 0, 4));
			// The version sits as text at byte offset 20, right-aligned in six characters, so 42
			// reads as four spaces then 42, while -32768 fills all six.
			Assert.Equal(version.ToString().PadLeft(6), Encoding.UTF8.GetString(stream.ToArray(), 20, 6));
			var header = await handler.ReadHeaderInformationAsync(stream);
			Assert.Equal(BookId, header.BookId);
			Assert.Equal(version, header.BookVersion);
		}

		[Fact]
		public async Task HeaderWithoutBdb2MarkerIsRejected()
		{
			// Four marker bytes plus 22 zeros give 26 bytes, as far as the version field reaches
			// in a written header, so only the marker is wrong.
			var stream = new MemoryStream(Encoding.UTF8.GetBytes("bdb3" + new string('0', 22)));
			await Assert.ThrowsAsync<InvalidHeaderException>(() => new Bdb2HeaderHandler().ReadHeaderInformationAsync(stream));
		}

		private static async Task<Dictionary<string, byte[]>> RoundTrip(Dictionary<string, byte[]> files, List<int> progress)
		{
			var handler = new Bdb2HeaderHandler();
			var compressor = new Bdb2FileCompressor(handler);
			var file = new MemoryStream();
			compressor.CreateBdb2File(files.Keys, name => new MemoryStream(files[name]), file, BookId, 7);
			Assert.Equal(7, (await handler.ReadHeaderInformationAsync(file)).BookVersion);

			var extracted = new Dictionary<string, MemoryStream>();
			await compressor.ExtractBdb2FileAsync(file, BookId, 7, (name, id, version) =>
			{
				// Every extracted entry must carry the id and version that CreateBdb2File wrote.
				Assert.Equal((BookId, (short)7), (id, version));
				extracted[name] = new MemoryStream();
				// MemoryStream.ToArray still works after the stream is closed, so letting the
				// compressor close each output keeps the bytes read out below.
				return Task.FromResult(new OutputStream { Stream = extracted[name], CloseAfterWriting = true });
			}, new SyncProgress(progress));
			return extracted.ToDictionary(x => x.Key, x => x.Value.ToArray());
		}

		[Fact]
		public async Task CompressorExtractsWhatItPacked()
		{
			var files = new Dictionary<string, byte[]> { ["chapter1.html"] = Encoding.UTF8.GetBytes("<p>one</p>"), ["img/a.png"] = new byte[] { 0, 1, 2, 255 } };
			var progress = new List<int>();

			Assert.Equal(files, await RoundTrip(files, progress));
			// The two entries yield the reports 50 and 100, in that order.
			Assert.Equal(new[] { 50, 100 }, progress);
		}

		[Theory]
		[InlineData("a/../b.html", true)] // ".." that stays inside the book folder
		[InlineData("../x", false)]
		[InlineData("/x", false)]
		[InlineData("c:x", false)]
		public async Task CompressorRejectsEntriesLeavingTheBookFolder(string entry, bool allowed)
		{
			var files = new Dictionary<string, byte[]> { [entry] = new byte[] { 1 } };
			if (allowed)
			{
				Assert.Equal(new[] { entry }, (await RoundTrip(files, new List<int>())).Keys);
				return;
			}

			await Assert.ThrowsAsync<InvalidOperationException>(() => RoundTrip(files, new List<int>()));
		}

		/// <summary>
		/// Adds each report to the list at once; Progress&lt;T&gt; would post reports to a captured
		/// context, and the list could be read before they arrive.
		/// </summary>
		private class SyncProgress : IProgress<int>
		{
			private readonly List<int> reports;

			public SyncProgress(List<int> reports)
			{
				this.reports = reports;
			}

			public void Report(int value)
			{
				reports.Add(value);
			}
		}
	}
}
