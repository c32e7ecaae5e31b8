using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Infrastructure;

namespace Jobs.Tests
{
	/// <summary>
	/// Builds the server's book files with the project's own Bdb2FileCompressor, as the publishing side
	/// would (server.md 5.4): two chapters of words in bravitor-word spans, the first with the book's cover as
	/// its image, the table of contents and the meta data. The chapters are GZip'd and "encrypted" by
	/// <see cref="TestCrypto"/>, which keeps them as they are.
	/// </summary>
	public static class Books
	{
		public static readonly string[] Chapters =
		{
			"The keeper climbed the stairs of the lighthouse every evening.",
			"A storm came over the sea and the light kept the ships away from the rocks."
		};

		/// <summary>Writes a .bdb2 file for every book of the server's bookshelf into its files folder.</summary>
		public static void WriteAll(string dataFile)
		{
			var data = JsonNode.Parse(File.ReadAllText(dataFile), null, new System.Text.Json.JsonDocumentOptions { CommentHandling = System.Text.Json.JsonCommentHandling.Skip });
			var versions = data["Users"].AsArray().SelectMany(u => u["Licenses"].AsArray())
				.GroupBy(l => (Guid)l["BookId"]).ToDictionary(g => g.Key, g => (short)(int)g.First()["BookVersion"]);
			foreach (var book in data["Categories"].AsArray().SelectMany(c => c["Bookstems"].AsArray()).SelectMany(s => s["Books"].AsArray()))
			{
				var id = (Guid)book["Id"];
				using (var file = File.Create(Path.Combine(Path.GetDirectoryName(dataFile), "data", id + ".bdb2")))
				{
					Write(file, id, versions[id], (string)book["Title"], File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(dataFile), "data", id + ".png")));
				}
			}
		}

		public static void Write(Stream output, Guid id, short version, string title, byte[] image)
		{
			var hash = id.ToString("N").ToUpperInvariant();
			var entries = new Dictionary<string, byte[]>
			{
				[@"meta\meta.xml"] = Encoding.UTF8.GetBytes($"<meta><id>{id}</id><title>{WebUtility.HtmlEncode(title)}</title><authors><author><name>Ada Writer</name></author></authors><shortname>{id.ToString().Substring(0, 4)}</shortname><abstract>A book to read in tests.</abstract><update>{version}</update></meta>"),
				["additions/images/cover.png"] = image,
				[@"meta\toc.xml"] = Encoding.UTF8.GetBytes($"<toc><chapter name=\"Chapter 1\" path=\"ch1.html\"/><chapter name=\"Chapter 2\" path=\"ch2.html\"><chapter name=\"The storm\" path=\"ch2.html#{BravitorId.Parse(hash + "00000").SetLocationPart(1)}\"/></chapter></toc>")
			};
			for (var i = 0; i < Chapters.Length; i++)
			{
				var words = Chapters[i].Split(' ').Select((w, n) => $"<span class=\"bravitor-word\" id=\"{BravitorId.Parse(hash + "00000").SetLocationPart(n)}\">{w} </span>");
				var html = $"<html><head><title>Chapter {i + 1}</title></head><body><h1>Chapter {i + 1}</h1>{(i == 0 ? "<img src=\"images/cover.png\"/>" : string.Empty)}<p>{string.Concat(words)}</p></body></html>";
				using (var gzipped = new MemoryStream())
				{
					using (var gzip = new GZipStream(gzipped, CompressionLevel.Optimal))
					{
						gzip.Write(Encoding.UTF8.GetBytes(html));
					}

					entries[$@"html\ch{i + 1}.html"] = new TestCrypto().Encrypt(null, gzipped.ToArray());
				}
			}

			new Bdb2FileCompressor(new Bdb2HeaderHandler()).CreateBdb2File(entries.Keys, name => new MemoryStream(entries[name]), output, id, version);
		}
	}
}
