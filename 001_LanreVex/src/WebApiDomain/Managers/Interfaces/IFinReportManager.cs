/*
 * Declares one query that returns balance types as THeFinReport rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFinReportManager
    {
        IQueryable<THeFinReport> GetBalanceTypes();

    }
}
