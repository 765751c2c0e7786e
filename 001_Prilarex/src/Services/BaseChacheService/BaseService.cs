using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;

namespace Prilarex.Services.BaseChacheService
{
    /// <summary>
    /// The app's object cache with expiry, over Akavache's local cache.
    /// </summary>
    public class BaseService : IBaseService
    {
        /// <summary>
        /// The stored value, or default when it is missing or expired.
        /// </summary>
        public async Task<T> GetFromCache<T>(string cacheName)
        {
            try
            {
                return await BlobCache.LocalMachine.GetObject<T>(cacheName);
            }
            catch (KeyNotFoundException)
            {
                return default(T);
            }
        }

        public Task InsertObject<T>(string cacheName, T value, DateTimeOffset expiration) =>
            BlobCache.LocalMachine.InsertObject(cacheName, value, expiration);

        public void InvalidateCache() => BlobCache.LocalMachine.InvalidateAll();
    }
}
