/*
 * Caches GetMetaDataResponse values at two levels: IMemoryCache holds one case-insensitive
 * ConcurrentDictionary per domain under a sliding expiration, and each dictionary maps a metadata
 * key to its response. Get and TryGet read through both levels, Set creates the domain dictionary
 * on demand, and RemoveDomain drops every value of a domain at once. GetOrCreateAsync adds one
 * SemaphoreSlim per domain-and-metadata pair, so concurrent callers for the same pair wait while
 * one runs the factory, then read the stored result.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Cache.DocMetaData;

public class DocMetaDataCache : IDocMetaDataCache
{
    private readonly IMemoryCache _cache;
    /// <summary>
    /// Lock keys ignore case, matching the inner dictionaries. Entries are only ever added, so one
    /// semaphore stays for every pair requested.
    /// </summary>
    private readonly ConcurrentDictionary<string, SemaphoreSlim> _locks = new(StringComparer.OrdinalIgnoreCase);

    public DocMetaDataCache(IMemoryCache cache)
    {
        _cache = cache;
    }

    public void Set(
        string domain,
        string metadata,
        GetMetaDataResponse value,
        TimeSpan? expiration = null)
    {
        var domainCache = GetOrCreateDomainCache(domain, expiration);

        // The expiration argument only matters when the domain entry is first created; later calls
        // keep the existing sliding window.
        domainCache[metadata] = value;
    }
    
    public GetMetaDataResponse Get(string domain, string metadata)
    {
        // The domain key is compared by IMemoryCache with plain string equality, so unlike
        // metadata keys it is case-sensitive.
        if (!_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
            return null;

        return domainCache.TryGetValue(metadata, out var value)
            ? value
            : null;
    }
    
    public bool TryGet(string domain, string metadata, out GetMetaDataResponse value)
    {
        value = null;

        if (!_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
            return false;

        return domainCache.TryGetValue(metadata, out value);
    }
    
    public async Task<GetMetaDataResponse> GetOrCreateAsync(
        string domain,
        string metadata,
        Func<Task<GetMetaDataResponse>> factory,
        TimeSpan? expiration = null)
    {
        // 1️⃣ fast path
        var cached = Get(domain, metadata);
        if (cached != null)
            return cached;

        // Example: domain "d1" and metadata "m1" give lock key "d1|m1"; because _locks ignores
        // case, "D1|M1" shares the same semaphore.
        var lockKey = $"{domain}|{metadata}";

        var semaphore = _locks.GetOrAdd(
            lockKey,
            _ => new SemaphoreSlim(1, 1));

        await semaphore.WaitAsync();

        try
        {
            // 2️⃣ double check
            cached = Get(domain, metadata);
            // A caller that waited on the semaphore finds the value stored by the previous holder
            // here and skips the factory.
            if (cached != null)
                return cached;

            var response = await factory();

            // A null result is not stored, so the next call for the same pair runs the factory
            // again.
            if (response != null)
            {
                Set(domain, metadata, response, expiration);
            }

            return response;
        }
        finally
        {
            // Release in finally frees the pair even when the factory throws; the exception then
            // reaches the caller and nothing is stored.
            semaphore.Release();
        }
    }
    
    public void Remove(string domain, string metadata)
    {
        if (_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> domainCache))
        {
            // A missing domain or metadata key is ignored.
            domainCache.TryRemove(metadata, out _);
        }
    }

    public void RemoveDomain(string domain)
    {
        // The per-pair semaphores in _locks are not removed along with the domain.
        _cache.Remove(domain);
    }
    
    private ConcurrentDictionary<string, GetMetaDataResponse> GetOrCreateDomainCache(
        string domain,
        TimeSpan? expiration)
    {
        if (_cache.TryGetValue(domain, out ConcurrentDictionary<string, GetMetaDataResponse> cache))
            return cache;

        // With no expiration the window is 30 minutes, and each read of the domain entry restarts
        // it.
        var options = new MemoryCacheEntryOptions
        {
            SlidingExpiration = expiration ?? TimeSpan.FromMinutes(30)
        };

        // GetOrCreate covers another thread adding the domain between the TryGetValue above and
        // here; the options are applied only when this call creates the entry.
        return _cache.GetOrCreate(domain, entry =>
        {
            entry.SetOptions(options);

            return new ConcurrentDictionary<string, GetMetaDataResponse>(
                StringComparer.OrdinalIgnoreCase
            );
        });
    }
}
