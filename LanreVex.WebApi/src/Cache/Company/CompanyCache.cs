/*
 * Keeps CachedCompany entries in an in-process ConcurrentDictionary keyed by string. It offers
 * add-or-replace, remove and lookup, plus a get-or-create that stores an empty entry when the key
 * is absent.
 */
using System.Collections.Concurrent;

namespace LanreVex.WebApi.Cache.Company
{
    public class CompanyCache : ICompanyCache
    {
        private readonly ConcurrentDictionary<string, CachedCompany> cache =
            new ConcurrentDictionary<string, CachedCompany>();

        public void Add(string key, CachedCompany company)
        {
            // Indexer assignment replaces any entry already under the key instead of throwing.
            cache[key] = company;
        }

        public void Remove(string key)
        {
            cache.TryRemove(key, out _);
        }

        public bool Exists(string key)
        {
            return cache.ContainsKey(key);
        }

        public CachedCompany Get(string key)
        {
            // TryGetValue leaves value at its default, so a missing key returns null.
            cache.TryGetValue(key, out var value);
            return value;
        }

        /// <summary>
        /// The check and the insert are separate steps. On a miss, a new CachedCompany with null
        /// CompanyId and SessionTtl is stored and returned.
        /// </summary>
        public CachedCompany GetOrAdd(string key)
        {
            if (Exists(key))
                return Get(key);

            var company = new CachedCompany();
            Add(key, company);
            return company;
        }
    }
}
