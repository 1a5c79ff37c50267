/*
 * Stores per-user authorization data in a thread-safe in-memory dictionary keyed by domain and
 * user id.
 */
using System.Collections.Concurrent;

namespace LanreVex.WebApi.Security.UserAuth
{
    public class UserAuthCache : IUserAuthCache
    {
        private readonly ConcurrentDictionary<string, UserAuth> cache = new ConcurrentDictionary<string, UserAuth>();

        public UserAuthCache()
        {

        }

        public void Add(string key, UserAuth auth)
        {
            // Assigning through the indexer overwrites any entry under the same key.
            cache[key] = auth;
        }

        public void Remove(string key)
        {
            cache.TryRemove(key, out _);
        }

        public bool Exists(string key)
        {
            return cache.ContainsKey(key);
        }

        public UserAuth? Get(string key)
        {
            cache.TryGetValue(key, out var existing);
            return existing;
        }

        public string CacheKey(string domain, int userId)
        {
            // For example domain "demo" and user 42 give "demo-42".
            return $"{domain}-{userId}";
        }

        /// <summary>
        /// Returns the existing entry, or stores and returns a new one with default values. Even a
        /// default entry passes SeltatixAuthorize's non-null check.
        /// </summary>
        public UserAuth GetOrAdd(string key)
        {
            if (Exists(key))
            {
                return Get(key);
            }

            var created = new UserAuth();
            Add(key, created);
            return created;
        }
    }
}
