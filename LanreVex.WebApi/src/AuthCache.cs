/*
 * Keeps each user's authorization list in memory, keyed by user id. AddOrUpdate stores a new
 * entry, Get reads it, and Remove drops it. Every operation runs inside the same lock, so calls on
 * the cache happen one at a time even though the dictionary is concurrent.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi
{
    public class AuthCache : IAuthCache
    {
        private readonly int _sessionMinutes;
        ConcurrentDictionary<string, AuthInfo> _authorizations = new ConcurrentDictionary<string, AuthInfo>();
        readonly object padlock = new object();
        public AuthCache( )
        {
        }

        /// <summary>
        /// An id that has no entry is ignored, so calling this twice is harmless.
        /// </summary>
        public void Remove(string userId)
        {
            lock (padlock)
            {
               if (_authorizations.TryGetValue(userId, out _))
                {
                    _authorizations.TryRemove(userId, out _);
                }
            }
        }
        /// <summary>
        /// Wraps the list in a new AuthInfo that replaces any earlier entry instead of merging with
        /// it. The instance that is returned is the same one that is stored.
        /// </summary>
        public AuthInfo AddOrUpdate(string userId, List<PaUserAuthentication> authorizations)
        {
            AuthInfo info = new AuthInfo()
            {
                Authorizations = authorizations
            };


            lock (padlock)
            {
                _authorizations.AddOrUpdate(userId, info, (key, existing) => info);
            }
             
            return info;
        }

        /// <summary>
        /// Returns null rather than throwing when the user has no entry.
        /// </summary>
        public AuthInfo Get(string userId)
        {
            lock (padlock)
            {
                if (_authorizations.TryGetValue(userId, out var info))
                {
                    return info;
                }
            }
            return null;

        }
    }
}
