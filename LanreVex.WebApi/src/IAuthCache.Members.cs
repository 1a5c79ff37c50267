/*
 * Per-user authorization cache keyed by user id. AddOrUpdate stores the authorization list and
 * returns an AuthInfo; Get reads the entry and Remove drops it.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApi
{
    public interface IAuthCache
    {
        public AuthInfo AddOrUpdate(string userId, List<PaUserAuthentication> authorizations);    
        public AuthInfo Get(string userId);
        public void Remove(string userId);
    }
}
