using System.Collections.Concurrent;

using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Process-wide cache of menu trees, shared by all requests and safe for concurrent access
    /// through ConcurrentDictionary.
    /// </summary>
    public static class MainNavigationCache
    {
        static MainNavigationCache()
        {
            NavigationTree = new ConcurrentDictionary<string, MainNavigationTreeModel>();
        }

        private static string CacheKey(string domain, string username, string token)
        {
            // A missing domain, username or token gives a null key, which every caller treats as
            // "no cache entry". Keys are upper-cased, so "Dom#user#tok" and "DOM#USER#TOK" share
            // an entry.
            return string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(token)
                ? null
                : (domain + "#" + username + "#" + token).ToUpper();
        }

        /// <summary>
        /// Create menu tree (update if already exists) for the specified domain, username, token
        /// </summary>
        /// <param name="domain">Domain of the current user</param>
        /// <param name="username">Username of the current user</param>
        /// <param name="token">Token of the current user</param>
        /// <param name="authInfo">AuthInfo that contains info (roles) needed for creating menu tree</param>
        private static bool Define(string domain, string username, string token, IAuthInfo authInfo)
        {
            var def = new MainNavigationTreeDef(authInfo); // def-inition, a menu tree definition
            // The menu tree is built from the caller's roles and stored under the current key.
            return AddOrUpdate(domain, username, token, def.Define()); // define main tree
        }

        /// <summary>
        /// Get menu tree for the specified domain, username and token
        /// </summary>
        /// <param name="domain">Domain of the current user</param>
        /// <param name="username">Username of the current user</param>
        /// <param name="token">Token of the current user</param>
        /// <returns>MainNavigationTree instance or null</returns>
        private static MainNavigationTreeModel Get(string domain, string username, string token)
        {
            var cacheKey = CacheKey(domain, username, token);
            if (string.IsNullOrEmpty(cacheKey))
            {
                return null;
            }
            MainNavigationTreeModel model;
            NavigationTree.TryGetValue(cacheKey, out model);
            return model;
        }

        /// <summary>
        /// Add the specified menu tree under the domain & username & token key, or update it if already exists
        /// </summary>
        /// <param name="domain">Domain of the current user</param>
        /// <param name="username">Username of the current user</param>
        /// <param name="token">Token of the current user</param>
        /// <param name="tree">MainNavigationTree instance to be added or updated</param>
        private static bool AddOrUpdate(string domain, string username, string token, MainNavigationTreeModel tree)
        {
            var cacheKey = CacheKey(domain, username, token);
            if (string.IsNullOrEmpty(cacheKey))
            {
                return false;
            }
            // The new tree always replaces any existing one.
            NavigationTree.AddOrUpdate(cacheKey, tree, (k, existing) => tree);
            return true;
        }

        /// <summary>
        /// Tests if the menu tree for the specified domain & username & token has been defined already
        /// </summary>
        /// <param name="domain">Domain of the current user</param>
        /// <param name="username">Username of the current user</param>
        /// <returns>True if the menu tree has been defined before this call, otherwise false</returns>
        private static bool Exists(string domain, string username, string token)
        {
            var cacheKey = CacheKey(domain, username, token);
            if (string.IsNullOrEmpty(cacheKey))
            {
                return false;
            }
            return NavigationTree.ContainsKey(cacheKey);
        }

        /// <summary>
        /// Defines main menu for the current user
        /// </summary>
        /// <returns>True = define succeeded, false = define failed</returns>
        public static bool Define(IAuthInfo authInfo)
        {
            return Define(CurrentUser.DomainName, CurrentUser.UserName, CurrentUser.PantheonWebApiToken
                , authInfo);
        }

        /// <summary>
        /// Removes menu tree for the current user
        /// </summary>
        /// <returns>True if the menu tree has been removed, otherwise false</returns>
        public static bool Clear() // Remove the tree for the current CurrentUser
        {
            // Because the token is part of the key, a user who gets a new token leaves the old
            // entry until it is cleared under the old token.
            var cacheKey = CacheKey(CurrentUser.DomainName, CurrentUser.UserName, CurrentUser.PantheonWebApiToken);
            if (string.IsNullOrEmpty(cacheKey))
            {
                return false;
            }
            MainNavigationTreeModel model;
            return NavigationTree.TryRemove(cacheKey, out model);
        }

        public static MainNavigationTreeModel Get(IAuthInfo authInfo)
        {
            string domain = CurrentUser.DomainName, username = CurrentUser.UserName, token = CurrentUser.PantheonWebApiToken;
            // An existing entry is returned without rebuilding, so role changes show only after
            // Clear. If no key can be formed, the fallback menu is returned instead.
            return Exists(domain, username, token) || Define(domain, username, token, authInfo)
                 ? Get(domain, username, token)
                 : MainNavigationTreeModel.Fallback();
        }

        private static ConcurrentDictionary<string, MainNavigationTreeModel> NavigationTree;
    }
}
