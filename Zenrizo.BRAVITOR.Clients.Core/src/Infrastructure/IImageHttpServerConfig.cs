/*
 * Exposes the image HTTP server's base path, and an obsolete port that BasePath supersedes
 * according to the attribute message.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IImageHttpServerConfig
    {
        [Obsolete("instead of specifying the port only (http://localhost:PORT/...) it is possible to specify the complete BasePath")]
        int Port { get; }

        string BasePath { get; }
    }
}
