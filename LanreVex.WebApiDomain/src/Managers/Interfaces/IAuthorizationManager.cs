/*
 * Reads and sets user permissions. It provides an async authorization report for a principal,
 * per-user claims under a permission type that defaults to DefaultPermissions, function rows for
 * permission names, a full or partial grant, and the database name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IAuthorizationManager
    {
        Task<IEnumerable<ProcedureModels.PPaAllAuthorizationReport>> Get(int principalId);

        List<PaUserAuthentication> GetClaims(int userId, string permissionsType = "DefaultPermissions");

        List<Models.TPaSetAuthoFunc> GetPermissions(List<string> permissions);

        bool SetPermissionsTo(int userId, bool full);

        string GetDatabaseName();
    }
}
