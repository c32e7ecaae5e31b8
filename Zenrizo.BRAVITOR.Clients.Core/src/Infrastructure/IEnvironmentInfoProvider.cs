/*
 * Exposes whether development mode is active and which BravitorEnvironment is current.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IEnvironmentInfoProvider
    {
        bool DevelopmentModeIsActive { get; }

        BravitorEnvironment CurrentEnvironment { get; }        
    }
}
