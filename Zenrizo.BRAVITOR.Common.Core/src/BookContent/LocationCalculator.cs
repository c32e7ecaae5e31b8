/*
 * Turns the last five characters of an ID, read as hexadecimal, into an integer location, and
 * formats a location back into such a suffix. A null ID or one shorter than five characters yields
 * 0 or an empty string instead of throwing.
 */
using System;
using System.Globalization;

namespace Zenrizo.BRAVITOR.Common.Core.BookContent
{
    [Obsolete("User BravitorId instead")]
    public class LocationCalculator
    {
        public const int NumberOfSortingCharacters = 5;

        public int GetLocationFromBravitorId(string bravitorId)
        {
            int location = 0;
            if (!string.IsNullOrEmpty(bravitorId) && bravitorId.Length >= NumberOfSortingCharacters)
            {
                string bravitorIdSuffix = bravitorId.Substring(bravitorId.Length - NumberOfSortingCharacters);
                // For example, the suffix "0001F" gives 31. A suffix that is not hexadecimal makes
                // int.Parse throw FormatException.
                location = int.Parse(bravitorIdSuffix, NumberStyles.HexNumber);
            }

            return location;
        }

        public string GetBravitorIdSuffixFromLocation(int location)
        {
            // "X5" pads the value to at least five uppercase hex digits, so 31 becomes "0001F".
            // Values above 1048575 produce more than five digits.
            return location.ToString("X5");
        }

        public string GetLocationPartFromBravitorId(string bravitorId)
        {
            if (!string.IsNullOrEmpty(bravitorId) && bravitorId.Length >= NumberOfSortingCharacters)
            {
                string bravitorIdSuffix = bravitorId.Substring(bravitorId.Length - NumberOfSortingCharacters);
                return bravitorIdSuffix;
            }

            return string.Empty;
        }
    }
}
