/*
 * Holds one string setting, MarkedUpKey, and has no behavior of its own.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class LoggingConfiguration
    {
        public String MarkedUpKey { get; set; }
    }
}
