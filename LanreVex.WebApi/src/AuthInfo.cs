/*
 * Holds the authentication list that AuthCache stores for one user.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi
{
    public class AuthInfo
    {
        public List<PaUserAuthentication> Authorizations { get; set; }
    }
}
