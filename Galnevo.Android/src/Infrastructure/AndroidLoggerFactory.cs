/*
 * Creates a new Android logger on every call, tagged with the caller's type.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidLoggerFactory : ILoggerFactory
    {
        public ILogger GetLogger(System.Type callerType)
        {
            return new AndroidLogger(callerType);
        }
    }
}
