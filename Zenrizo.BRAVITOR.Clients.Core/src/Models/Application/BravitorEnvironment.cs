/*
 * Deployment environments. DEV is 0, and the others follow in steps of ten up to PROD at 40.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public enum BravitorEnvironment
    {
        DEV,

        INT = 10,

        UAT = 20,

        DEMO = 30,

        PROD = 40
    }
}
