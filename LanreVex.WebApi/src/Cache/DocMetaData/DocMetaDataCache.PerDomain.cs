/*
 * Caches metadata responses two levels deep: the shared IMemoryCache holds one concurrent
 * dictionary per domain, and that dictionary maps metadata names, ignoring case, to responses.
 * Expiry is set on the domain entry, so all items of a domain are evicted together. Only the
 * expiration passed when a domain dictionary is first created takes effect. Get and TryGet read
 * through both levels. GetOrCreateAsync adds a semaphore per domain and metadata pair, so only one
 * caller at a time runs the factory for that key, and it reads the cache again once it holds the
 * lock.
 */
using Microsoft.Extensions.Caching.Memory;
using LanreVex.WFApi.Contracts;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Cache.DocMetaData
{
    public class DocMetaDataCache : IDocMetaDataCache
    {
        private readonly IMemoryCache _cache;
        /// <summary>
        /// One semaphore per "domain|metadata" key, compared ignoring case; it is created on first
        /// use and reused by every later caller for that key.
        /// </summary>
        private readonly ConcurrentDictionary<string, SemaphoreSlim> _locks =
            new ConcurrentDictionary<string, SemaphoreSlim>(StringComparer.OrdinalIgnoreCase);

        public DocMetaDataCache(IMemoryCache cache)
        {
            _cache = cache;
        }

        #region Sync API

        /// <summary>
        /// If the domain dictionary already exists, expiration is ignored and the item simply
        /// overwrites any earlier value under the same metadata name.
        /// </summary>
        public void Set(string domain, string metadata, GetMetaDataResponse value, TimeSpan? expiration = null)
        {
            var domainCache = GetOrCreateDomainCache(domain, expiration);
            domainCache[metadata] = value;
        }

        /// <summary>
        /// Returns null when either the domain or the item is missing, so a miss looks the same as
        /// a stored null; TryGet tells them apart.
        /// </summary>
        public GetMetaDataResponse Get(string domain, string metadata)
        {
            if (!_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
                return null;

            return domainCache.TryGetValue(metadata, out var value) ? value : null;
        }

        public bool TryGet(string domain, string metadata, out GetMetaDataResponse value)
        {
            value = null;

            if (!_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
                return false;

            return domainCache.TryGetValue(metadata, out value);
        }

        #endregion

        #region Async API

        public async Task<GetMetaDataResponse> GetOrCreateAsync(
            string domain,
            string metadata,
            Func<Task<GetMetaDataResponse>> factory,
            TimeSpan? expiration = null)
        {
            // 1️⃣ Fast path – već postoji
            var existing = Get(domain, metadata);
            if (existing != null)
                return existing;

            // 2️⃣ Lock prema ključu (domain|metadata)
            string lockKey = $"{domain}|{metadata}";
            var semaphore = _locks.GetOrAdd(lockKey, _ => new SemaphoreSlim(1, 1));

            await semaphore.WaitAsync();
            try
            {
                // 3️⃣ Double-check await lock-a
                existing = Get(domain, metadata);
                if (existing != null)
                    return existing;

                var loaded = await factory();

                // Null results are not stored, so the next call for this key runs the factory
                // again.
                if (loaded != null)
                    Set(domain, metadata, loaded, expiration);

                return loaded;
            }
            finally
            {
                // Released in finally so that a factory that throws does not leave the key locked
                // for later callers.
                semaphore.Release();
            }
        }

        #endregion

        #region Helpers

        private ConcurrentDictionary<string, GetMetaDataResponse> GetOrCreateDomainCache(
            string domain,
            TimeSpan? expiration)
        {
            if (_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
                return domainCache;

            var options = new MemoryCacheEntryOptions
            {
                SlidingExpiration = expiration ?? TimeSpan.FromMinutes(30)
            };

            // Sliding expiry covers the whole domain entry: with the 30-minute default, every Get,
            // TryGet or Set on any item of the domain resets the timer, and 30 minutes without
            // such a call evicts all of its items.
            return _cache.GetOrCreate(domain, entry =>
            {
                entry.SetOptions(options);
                return new ConcurrentDictionary<string, GetMetaDataResponse>(StringComparer.OrdinalIgnoreCase);
            });
        }

        public void Remove(string domain, string metadata)
        {
            if (_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
            {
                domainCache.TryRemove(metadata, out _);
            }
        }

        public void RemoveDomain(string domain)
        {
            // Drops every item of the domain at once; the semaphores in _locks stay.
            _cache.Remove(domain);
        }

        #endregion
    }
}
