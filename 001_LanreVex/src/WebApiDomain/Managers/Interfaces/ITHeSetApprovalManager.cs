/*
 * Declares one method exposing THeSetApproval records as an IQueryable.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetApprovalManager
    {
        IQueryable<THeSetApproval> Get();
    }
}
