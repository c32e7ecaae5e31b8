/*
 * Contract for writing a BookSearchIndex to a stream and reading one back.
 */
using System.IO;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search
{
    public interface IBookIndexSerializer
    {
        void Serialize(Stream destination, BookSearchIndex index);

        BookSearchIndex Deserialize(Stream source);
    }
}
