/*
 * Declares a string-keyed store of CachedCompany entries with add, remove, existence check, lookup
 * and get-or-add operations.
 */
namespace LanreVex.WebApi.Cache.Company
{
    public interface ICompanyCache
    {
        void Add(string key, CachedCompany company);
        void Remove(string key);
        bool Exists(string key);
        CachedCompany Get(string key);
        CachedCompany GetOrAdd(string key);
    }
}
