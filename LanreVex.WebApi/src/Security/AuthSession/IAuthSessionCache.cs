/*
 * Declares a string-keyed store of AuthSession records with add, remove, existence check, lookup
 * and get-or-add.
 */
namespace LanreVex.WebApi.Security.AuthSession
{
    public interface IAuthSessionCache
    {
        void Add(string key, AuthSession auth);
        void Remove(string key);
        bool Exists(string key);
        AuthSession Get(string key);
        AuthSession GetOrAdd(string key);
    }
}
