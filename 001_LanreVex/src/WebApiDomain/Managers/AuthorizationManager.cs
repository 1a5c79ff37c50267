/*
 * Reads authorization data for a user. Get calls the ppa_all_authorization_report procedure for a
 * principal. GetClaims reads acquired security rows for a user, limited to the default permission
 * functions, and maps them to flag objects. Missing flags become false and missing day counts
 * become 0.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class AuthorizationManager : BaseManager<PPaAllAuthorizationReport>, IAuthorizationManager
    {
        public AuthorizationManager(PantheonDbContext context)
                   : base(context)
        { }

        /// <summary>
        /// Gets the authorization report asynchronous.
        /// </summary>
        /// <param name="principalId">The principal identifier.</param>
        /// <returns>IEnumerable&lt;PPaAllAuthorizationReport&gt;.</returns>
        public async Task<IEnumerable<PPaAllAuthorizationReport>> Get(int principalId)
        {
            // The parent "SELTATIX" and licence code "MF" are fixed here; only the principal id comes
            // from the caller.
            var parameters = new[] {
                                 new System.Data.SqlClient.SqlParameter("p_principal_id", principalId),
                                 new System.Data.SqlClient.SqlParameter("p_parent", "SELTATIX"),
                                 new System.Data.SqlClient.SqlParameter("p_licence_code", "MF"),
                            };

            // FromSql binds the three named parameters. The second argument of the procedure is
            // the literal 0, and the whole result is loaded with ToListAsync.
            return await Context.AuthorizationReport
                .FromSql("ppa_all_authorization_report @p_principal_id, 0, @p_parent, @p_licence_code", parameters)
                .ToListAsync();
        }



        /// <summary>
        /// Gets the claims.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <returns>List&lt;PaUserAuthentication&gt;.</returns>
        public List<PaUserAuthentication> GetClaims(int userId)
        {
            // The user id is wrapped in a one-element array so the filter is expressed as a
            // Contains over a collection.
            int[] tmpUserId = new int[] { userId };
            // Only functions listed in Permissions.DefaultPermissions are returned. If the user
            // has none of them, the list is empty.
            return Context.VpaAuthorizationUserAcquiredSecurity
                  .Where(x => tmpUserId.Contains(x.AnUserId)
                     && Permissions.DefaultPermissions.Contains(x.AcFunction)
                  ).Select(s => new PaUserAuthentication
                  {
                      Function = s.AcFunction,
                      IsAcquired = s.AnIsAcquired.HasValue ? s.AnIsAcquired.Value : false,
                      CanSelect = s.AnPermissionSelect.HasValue ? s.AnPermissionSelect.Value : false,
                      CanUpdate = s.AnPermissionUpdate.HasValue ? s.AnPermissionUpdate.Value : false,
                      CanDelete = s.AnPermissionDelete.HasValue ? s.AnPermissionDelete.Value : false,
                      DaysForChange = s.AnDaysForCha.HasValue ? (int)s.AnDaysForCha.Value : 0,
                  }).ToList();
        }
    }
}
