/*
 * Contract that formats a DateTime as a friendly display string.
 */
using System;

namespace Zenrizo.BRAVITOR.Common.Core.PrettyDateTime
{
    public interface IPrettyDateFormatter
    {
        string GetPrettyDate(DateTime date);
    }
}
