/*
 * Reads a typed value by cache name and clears the cache.
 */
using System.Threading.Tasks;

namespace Prilarex.Services.BaseChacheService
{
    public interface IBaseService
    {
        Task<T> GetFromCache<T>(string cacheName);

        void InvalidateCache();
    }
}
