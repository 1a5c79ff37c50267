/*
 * Contract returning a queryable of TPaReportDocType rows for a given report.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaReportDocTypeManager
    {
        IQueryable<TPaReportDocType> GetByReport(string report);
    }
}
