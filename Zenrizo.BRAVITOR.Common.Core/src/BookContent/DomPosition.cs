/*
 * Three placements in a document: body top, body bottom, or head.
 */
namespace Zenrizo.BRAVITOR.Common.Core.BookContent
{
	public enum DomPosition
	{
		BodyTop,
		BodyBottom,
		Head
	}
}
