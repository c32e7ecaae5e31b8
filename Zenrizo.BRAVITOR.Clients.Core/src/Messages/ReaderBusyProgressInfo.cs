/*
 * Each field is nullable, so one report can carry progress, a start, a finish, or any mix of them.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class ReaderBusyProgressInfo
  {
    public int? ProgressPercentage { get; set; }

    public ReaderBusyState? OperationFinished { get; set; }

    public ReaderBusyState? OperationStarted { get; set; }
  }
}
