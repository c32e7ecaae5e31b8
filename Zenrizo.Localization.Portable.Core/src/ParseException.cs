/*
 * Exception type the cached provider catches around id parsing, logging it instead.
 */
using System;

namespace Zenrizo.Localization.Portable.Core
{
    public class ParseException : Exception
    {
        public ParseException(string message) : base(message)
        {
        }
    }
}
