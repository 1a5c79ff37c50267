/*
 * Returns the document-type rows of one report as an unexecuted query, reachable only through its
 * interface because it is implemented explicitly.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaReportDocTypeManager : BaseManager<TPaReportDocType>, ITPaReportDocTypeManager
    {
        public TPaReportDocTypeManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<TPaReportDocType> ITPaReportDocTypeManager.GetByReport(string report)
        {
            return DbEntitySet.Where(x => x.AcReport == report);
        }
    }
}
