/*
 * Declares an asynchronous lookup of a principal's authorization report and a synchronous read of
 * a user's authentication claims.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IAuthorizationManager
    {
        Task<IEnumerable<PPaAllAuthorizationReport>> Get(int principalId);
        List<PaUserAuthentication> GetClaims(int userId);
    }
}
