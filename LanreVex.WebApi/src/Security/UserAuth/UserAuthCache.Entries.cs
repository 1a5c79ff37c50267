/*
 * Thread-safe in-memory map to UserAuth records, keyed by strings from CacheKey such as "main-42"
 * for domain "main" and user 42.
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
            // Overwrites any existing entry for the key.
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

        /// <summary>
        /// Yields null for an unknown key; removing an unknown key is likewise a no-op.
        /// </summary>
        public UserAuth Get(string key)
        {
            cache.TryGetValue(key, out UserAuth auth);
            return auth;
        }

        public string CacheKey(string domain, int userId)
        {
            return $"{domain}-{userId}";
        }

        public UserAuth GetOrAdd(string key)
        {
            // On a miss, stores a new empty UserAuth and returns that same instance, so later
            // changes to it are seen through Get.
            if (Exists(key))
            {
                return Get(key);
            }

            var auth = new UserAuth();
            Add(key, auth);

            return auth;
        }
    }
}
