/*
 * Returns rows whose AcReport equals the given report; as an explicit interface member it is
 * reachable only through ITPaReportDocTypeManager.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaReportDocTypeManager(PantheonDbContext context) : BaseManager<TPaReportDocType>(context), ITPaReportDocTypeManager
    {
        IQueryable<TPaReportDocType> ITPaReportDocTypeManager.GetByReport(string report) => DbEntitySet.Where(x => x.AcReport == report);
    }
}
