/*
 * Carries the file path of a book whose opening was requested from outside.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class OpenBookRequestedByExternalSourceMessage
  {
    public string RequestedBookFilePath { get; set; }
  }
}
