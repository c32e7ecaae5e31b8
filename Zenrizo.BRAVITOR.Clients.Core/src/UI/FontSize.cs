/*
 * Font size steps from VerySmall at 1 to VeryLarge at 5. No member has the value zero, so
 * default(FontSize) is not a named size.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.UI
{
    public enum FontSize
    {
        VerySmall = 1,
        Small = 2,
        Medium = 3,
        Large = 4,
        VeryLarge = 5,
    }
}
