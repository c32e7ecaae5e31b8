/*
 * Argument object holding a book path and its BookshelfBook; as a BaseArguments subtype it fits
 * the shared parameter dictionary.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.BaseMvvm;

namespace Galnevo.PCL.Parameters
{
  public class ReaderArguments : BaseArguments
  {
    private string bookPath;
    private BookshelfBook bookshelfBook;

    public string BookPath
    {
      get { return bookPath; }
      set { bookPath = value; }
    }

    public BookshelfBook BookshelfBook
    {
      get { return bookshelfBook; }
      set { bookshelfBook = value; }
    }
  }
}
