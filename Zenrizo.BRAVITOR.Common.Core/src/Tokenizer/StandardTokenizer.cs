/*
 * Splits text into tokens that keep their trailing separators, so joining all tokens gives back
 * the original text. Every character in Unicode category Lo (letters without case, such as CJK
 * ideographs) forms its own token together with any splitters after it. Other runs extend up to
 * the next splitter or Lo character. For example, "Hi, 日本" yields "Hi, ", "日" and "本".
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zenrizo.BRAVITOR.Common.Core.Tokenizer
{
    public class StandardTokenizer
    {
        private static readonly Regex AsianCharacterFinder = new Regex(@"\p{Lo}");

        private static readonly char[] ConversionSplitters =
        {
            ' ', '.', ';', ',', ':', '!', '?', '(', ')', '\r', '\n'
        };

        public string[] Tokenize(string text)
        {
            List<string> tokens  = new List<string>();
            int length = text.Length;
            int i = 0;
            // Lo positions are collected up front so the scanning loop can test each index in
            // constant time.
            HashSet<int> asianIndexes = new HashSet<int>();
            MatchCollection asianMatches = AsianCharacterFinder.Matches(text);

            foreach (Match match in asianMatches)
            {
                asianIndexes.Add(match.Index);
            }

            while (i < length)
            {
                int startIndex = i;
                // A Lo character ends the token by itself, so consecutive ideographs never merge
                // into one token.
                if (asianIndexes.Contains(i))
                {
                    i++;
                    // move to the end of word splitters
                    while (i < length && ConversionSplitters.Contains(text[i]))
                    {
                        i++;
                    }
                    tokens.Add(text.Substring(startIndex, i - startIndex));
                    continue;
                }

                // move to an asian char (or one of the spliters) detected with regex
                while (i < length && !ConversionSplitters.Contains(text[i]) && !asianIndexes.Contains(i))
                {
                    i++;   
                }

                // move to the end of the splitters
                while (i < length && ConversionSplitters.Contains(text[i]))
                {
                    i++;
                }
                tokens.Add(text.Substring(startIndex, i - startIndex));
            }

            return tokens.ToArray();
        }
    }
}
