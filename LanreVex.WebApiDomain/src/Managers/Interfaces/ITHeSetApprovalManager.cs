/*
 * Contract exposing THeSetApproval records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetApprovalManager
{
    IQueryable<THeSetApproval> Get();
}
