/*
 * Keeps login sessions in a thread-safe in-memory dictionary. AuthSessionService stores them under
 * their refresh token.
 */
using System.Collections.Concurrent;

namespace LanreVex.WebApi.Security.AuthSession
{
    public class AuthSessionCache : IAuthSessionCache
    {
        private readonly ConcurrentDictionary<string, AuthSession> cache = new ConcurrentDictionary<string, AuthSession>();

        public AuthSessionCache()
        {

        }

        public void Add(string key, AuthSession session)
        {
            // Assigning through the indexer replaces any session already stored under the key
            // instead of throwing.
            cache[key] = session;
        }

        public void Remove(string key)
        {
            cache.TryRemove(key, out _);
        }

        public bool Exists(string key)
        {
            return cache.ContainsKey(key);
        }

        public AuthSession? Get(string key)
        {
            cache.TryGetValue(key, out var existing);
            return existing;
        }

        /// <summary>
        /// Returns the stored session, or stores and returns a new one with default fields.
        /// </summary>
        public AuthSession GetOrAdd(string key)
        {
            if (Exists(key))
            {
                return Get(key);
            }

            var created = new AuthSession();
            Add(key, created);
            return created;
        }
    }
}
