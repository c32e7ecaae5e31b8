/*
 * Carries a user's activated devices together with the most devices the account may have
 * activated.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class ActivatedDevicesResult
  {
    public IList<ActivatedDevice> ActivatedDevices { get; set; }

    public int NoOfMaxAllowedActivatedDevices { get; set; }
  }
}
