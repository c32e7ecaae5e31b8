/*
 * Declares reading an assembly resource, named by its file name, as a string.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IAssemblyResourceReader
    {
        Task<string> ReadResourceAsStringAsync(string resourceFileName);
    }
}
