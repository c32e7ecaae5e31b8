/*
 * Font families offered for display: Times, Segoe and Verdana.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.UI
{
    public enum FontFamily
    {
        Times,
        Segoe,
        Verdana
    }
}
