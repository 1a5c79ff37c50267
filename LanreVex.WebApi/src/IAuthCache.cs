/*
 * Declares a cache of AuthInfo keyed by user id, filled from PaUserAuthentication lists and
 * returning an AuthInfo on add or update.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi
{
    public interface IAuthCache
    {
        AuthInfo AddOrUpdate(string userId, List<PaUserAuthentication> authorizations);
        AuthInfo Get(string userId);
        void Remove(string userId);
    }
}
