/*
 * Maps rights text to an integer. Only an exact, case-sensitive "public" gives 1. Null, empty,
 * "Public" or any other text gives the private value, 0.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Consts
{
    using System;
    
    public class AnnotationRightsNames
    {
        public const string RightsPrivate = "private";
        public const string RightsPublic = "public";

        private const int RightsPublicValue = 1;
        private const int RightsPrivateValue = 0;

        public static int Parse(string input)
        {
            if (!string.IsNullOrEmpty(input) && input.Equals(RightsPublic))
            {
                return RightsPublicValue;
            }

            return RightsPrivateValue;
        }
    }
}
