/*
 * Two visibility levels for additional files: All (0) and Trainer (1).
 */
namespace Zenrizo.BRAVITOR.Common.Core.AdditionalContent
{
    public enum AdditionalFileVisibility
    {
        All = 0,
        Trainer = 1,
    }
}
