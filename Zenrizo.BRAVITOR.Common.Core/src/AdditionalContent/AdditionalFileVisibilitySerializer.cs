/*
 * Converts visibility values to and from text. Parse is lenient: only "trainer" in any casing
 * gives Trainer, so "TRAINER" maps to Trainer while "all", "" or any unknown word falls back to
 * All. Serialize is strict and throws for any value other than the two it handles.
 */
using System;

namespace Zenrizo.BRAVITOR.Common.Core.AdditionalContent
{
    public static class AdditionalFileVisibilitySerializer
    {
        public static AdditionalFileVisibility Parse(string input)
        {
            if (input.Equals("trainer", StringComparison.OrdinalIgnoreCase))
            {
                return AdditionalFileVisibility.Trainer;
            }
            return AdditionalFileVisibility.All;
        }

        public static string Serialize(AdditionalFileVisibility value)
        {
            switch (value)
            {
                case AdditionalFileVisibility.All:
                    return "All";
                case AdditionalFileVisibility.Trainer:
                    return "Trainer";
                default:
                    throw new InvalidOperationException("Unknown additional file visibility value: " + value);
            }
        }
    }
}
