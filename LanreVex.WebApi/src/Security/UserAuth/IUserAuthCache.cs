/*
 * Declares a string-keyed UserAuth store in which CacheKey builds a key from a domain and a user
 * id, for use with the other members.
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
