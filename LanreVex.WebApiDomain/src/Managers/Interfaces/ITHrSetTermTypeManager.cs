/*
 * Exposes THrSetTermType rows as a query callers can filter further.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTermTypeManager
    {
        IQueryable<THrSetTermType> Get();
    }

}
