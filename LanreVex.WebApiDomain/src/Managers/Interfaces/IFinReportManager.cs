/*
 * Declares one deferred query that returns THeFinReport rows as balance types.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFinReportManager
    {
        IQueryable<THeFinReport> GetBalanceTypes();
    }
}
