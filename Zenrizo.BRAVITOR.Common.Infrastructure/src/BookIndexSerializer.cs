/*
 * Reads and writes a book's search index in protobuf format through protobuf-net's default runtime
 * model. The field numbers are registered once, in the static constructor.
 */
using System.IO;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class BookIndexSerializer : IBookIndexSerializer
    {
        static BookIndexSerializer()
        {
            // Passing false turns off protobuf-net's attribute-based inference, so only the fields
            // listed here are serialized. These field numbers define the wire format, and changing
            // them makes indexes that were already stored unreadable.
            var bookSearchIndex = RuntimeTypeModel.Default.Add(typeof(BookSearchIndex), false);
            bookSearchIndex.AddField(1, nameof(BookSearchIndex.Vectors));
            bookSearchIndex.AddField(2, nameof(BookSearchIndex.ChapterPreviewStrings));
            bookSearchIndex.AddField(3, nameof(BookSearchIndex.ChapterPreviewIndexMap));

            var chapterVector = RuntimeTypeModel.Default.Add(typeof(WordVector), false);
            chapterVector.AddField(1, nameof(WordVector.IndexedWord));
            chapterVector.AddField(2, nameof(WordVector.Vector));
        }

        public void Serialize(Stream destination, BookSearchIndex index)
        {
            Serializer.Serialize(destination, index);
        }

        public BookSearchIndex Deserialize(Stream source)
        {
            return Serializer.Deserialize<BookSearchIndex>(source);
        }
    }
}
