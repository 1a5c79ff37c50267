/*
 * Reads document-type status rows and narrows them by the document type each row belongs to. The
 * DMS and order queries join the parent document type, keep only types with a given set flag and
 * type code, and reduce rows sharing a status code to a single row. GetStatuses runs an SQL script
 * stored as a resource and turns the rows into unique display labels.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTypeStatusManager : BaseManager<TPaSetDocTypeStat>, IDocTypeStatusManager
    {
        public DocTypeStatusManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<TPaSetDocTypeStat> IDocTypeStatusManager.Get(string docType)
        {
            return DbEntitySet.Where(x => x.AcDocType == docType);
        }

        IEnumerable<TPaSetDocTypeStat> IDocTypeStatusManager.GetForDMS()
        {
            // Grouping runs in memory after AsEnumerable, keeping the first row per status code.
            // With no ordering, which duplicate wins depends on the order the database returns
            // rows.
            return DbEntitySet.Include(i => i.AcDocTypeNavigation).Where(x => x.AcDocTypeNavigation != null && x.AcDocTypeNavigation.AcSetOf == "Y" && x.AcDocTypeNavigation.AcType == "M").AsEnumerable().GroupBy(g => g.AcStatus).Select(s => s.FirstOrDefault());
        }

        public IEnumerable<TPaSetDocTypeStat> LookupForDMS(string search)
        {
            IQueryable<TPaSetDocTypeStat> query = DbEntitySet.Include(i => i.AcDocTypeNavigation).Where(x => x.AcDocTypeNavigation != null && x.AcDocTypeNavigation.AcSetOf == "Y" && x.AcDocTypeNavigation.AcType == "M");

            if (!string.IsNullOrEmpty(search))
            {
                // The search is added before AsEnumerable, so it filters in the database. It
                // matches either the status code or the name; a null or empty search returns every
                // DMS status.
                query = query.Where(x => x.AcStatus.Contains(search) || x.AcName.Contains(search));
            }

            return query.AsEnumerable().GroupBy(g => g.AcStatus).Select(s => s.FirstOrDefault());
        }

        IEnumerable<TPaSetDocTypeStat> IDocTypeStatusManager.GetForOrders(string type)
        {
            // The grouping stays in the query rather than running in memory. AsNoTracking means
            // the rows returned here are not tracked by the context.
            return DbEntitySet.Include(i => i.AcDocTypeNavigation).AsNoTracking().Where(x => x.AcDocTypeNavigation != null && x.AcDocTypeNavigation.AcSetOf == "N" && x.AcDocTypeNavigation.AcType == type).GroupBy(g => g.AcStatus).Select(s => s.FirstOrDefault());
        }

        TPaSetDocTypeStat IDocTypeStatusManager.GetFirstNotVerified(string docType)
        {
            // Ordering by status code returns the lowest unverified status, or null if the type
            // has none.
            return DbEntitySet.Where(x => x.AcDocType == docType && x.AcVerified.Equals("F")).OrderBy(x => x.AcStatus).FirstOrDefault();
        }

        List<TravelOrderStatusFilterData> IDocTypeStatusManager.GetStatuses(List<DocTypeFilterData> docTypes)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderStatuses");

            // Only the set-of parameter is sent to the script; the document-type filter runs in
            // memory. Name "Draft" and status "01" give the label "Draft - 01", and repeated
            // labels keep their first occurrence.
            return SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("DocTypeSetOfTrvl", "S")
                .ExecuteScript<TPaSetDocTypeStat>()
                .AsEnumerable()
                .Where(x => docTypes.Any(y => y.DocType == x.AcDocType))
                .Select(s => new TravelOrderStatusFilterData
                {
                    VerifyStatusName = $"{s.AcName} - {s.AcStatus}"
                })
                .GroupBy(s => s.VerifyStatusName).Select(g => g.First())
                .ToList();
        }
    }
}
