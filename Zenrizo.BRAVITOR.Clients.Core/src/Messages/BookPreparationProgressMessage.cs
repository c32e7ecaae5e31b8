/*
 * Immutable message whose percentage is fixed at construction; the value is not range-checked, so
 * any int passes through.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class BookPreparationProgressMessage
  {
    private readonly int progressPercentage;

    public BookPreparationProgressMessage(int progressPercentage)
    {
      this.progressPercentage = progressPercentage;
    }

    public int ProgressPercentage
    {
      get { return progressPercentage; }
    }
  }
}
