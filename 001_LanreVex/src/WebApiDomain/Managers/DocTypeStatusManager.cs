/*
 * Reads status rows for a document type in three forms: as a query left open for callers to
 * refine, as the unverified row with the lowest status, or as travel order status labels. The
 * labels come from SQL text looked up by resource name and run with a fixed parameter.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTypeStatusManager : BaseManager<TPaSetDocTypeStat>, IDocTypeStatusManager
    {
        public DocTypeStatusManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The query is returned unexecuted, so callers can add filters or paging before it reaches
        /// the database.
        /// </summary>
        IQueryable<TPaSetDocTypeStat> IDocTypeStatusManager.Get(string docType)
        {
            return DbEntitySet.Where(x => x.AcDocType == docType);
        }

        TPaSetDocTypeStat IDocTypeStatusManager.GetFirstNotVerified(string docType)
        {
            // Only rows whose AcVerified equals "F" qualify; ordering by AcStatus picks the lowest
            // status, and null comes back when none match.
            return DbEntitySet.Where(x => x.AcDocType == docType && x.AcVerified.Equals("F")).OrderBy(x => x.AcStatus).FirstOrDefault();
        }

        List<TravelOrderStatusFilterData> IDocTypeStatusManager.GetStatuses()
        {
            var sqlResourceName = "TravelOrders.GetTravelOrderStatuses";
            var sqlCommand = SqlResourceHelper.GetResourceContent(sqlResourceName);
            // Each label joins name and status, e.g. name "Open" with status "1" gives "Open - 1".
            var travelOrderStatuses = SpCall.WithContext(Context).WithSql(sqlCommand).
                WithParameter("DocTypeSetOfTrvl", "S").
                ExecuteScript<TPaSetDocTypeStat>().
                Select(s => new TravelOrderStatusFilterData
                {
                    VerifyStatusName = s.AcName + " - " + s.AcStatus
                }).Distinct().ToList();
            return travelOrderStatuses;
        }
    }
}
