/*
 * Holds the identifier string that describes the device's hardware.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
  public class HardwareInformation
  {
    public string HardwareId { get; set; }
  }
}
