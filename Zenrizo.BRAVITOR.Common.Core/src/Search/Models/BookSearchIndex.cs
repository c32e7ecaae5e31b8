/*
 * Holds the prebuilt index and preview settings the finders read: per-chapter preview strings and
 * location maps keyed by chapter number, and word vectors keyed by indexed word.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Models
{
    public class BookSearchIndex
    {
        public BookSearchIndex()
        {
            Vectors = new Dictionary<string, WordVector>();
            ChapterPreviewStrings = new Dictionary<int, string>();
            ChapterPreviewIndexMap = new Dictionary<int, int[]>();
        }

        /// <summary>
        /// Entry i of a chapter's array is compared with hit offsets in the chapter text;
        /// AnnotationsFinder uses entry i+1 as an exclusive end bound.
        /// </summary>
        public Dictionary<int, int[]> ChapterPreviewIndexMap { get; set; }
        public Dictionary<int, string> ChapterPreviewStrings { get; set; }
        public Dictionary<string, WordVector> Vectors { get; set; }
    }

    public class ChapterData
    {
        public int ChapterNumber { get; set; }
        public string Html { get; set; }
    }

    public class ResultPreviewConfiguration
    {
        public ResultPreviewConfiguration(int maxPreviewTextCharacters, int wordsBeforeHit)
        {
            MaxPreviewTextCharacters = maxPreviewTextCharacters;
            WordsBeforeHit = wordsBeforeHit;
        }

        private ResultPreviewConfiguration()
        {
            
        }

        public int MaxPreviewTextCharacters { get; set; }
        public int WordsBeforeHit { get; set; }
    }

    public class WordVector
    {
        public WordVector()
        {
            Vector = new HashSet<int>();
        }

        public string IndexedWord { get; set; }
        public HashSet<int> Vector { get; set; }
    }
}
