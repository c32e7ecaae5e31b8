/*
 * Holds the book Guid and 16-bit version taken from a book identifier.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
  internal class ExtractedBookId
  {
    public Guid BookId { get; set; }
    public Int16 Version { get; set; }
  }
}
