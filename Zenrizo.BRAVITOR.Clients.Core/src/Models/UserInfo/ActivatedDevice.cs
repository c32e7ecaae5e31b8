/*
 * Plain data for one activated device: creation time, description and an environment identifier
 * string.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo
{
    public class ActivatedDevice
    {
        public DateTime Created { get; set; }

        public string Description { get; set; }

        public string EnvironmentIdentifier { get; set; }
    }
}
