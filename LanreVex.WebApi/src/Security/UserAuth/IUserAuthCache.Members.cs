/*
 * Stores UserAuth entries by key. CacheKey builds that key from a domain and a user id, and Add,
 * Get, Exists, Remove and GetOrAdd take it.
 */
namespace LanreVex.WebApi.Security.UserAuth
{
    public interface IUserAuthCache
    {
        void Add(string key, UserAuth auth);
        void Remove(string key);
        bool Exists(string key);
        UserAuth Get(string key);
        string CacheKey(string domain, int userId);
        UserAuth GetOrAdd(string key);
    }
}
