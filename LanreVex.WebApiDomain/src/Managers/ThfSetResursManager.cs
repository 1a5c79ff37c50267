/*
 * Serves resource lookups: active resources, resources visible to a worker, the maintenance types
 * and records of a resource, and fixed assets. Entity queries run against the resource set or
 * views of the context. The maintenance lookups run SQL scripts fetched by name through SpCall and
 * are materialized with ToList. The resource queries are returned unmaterialized and run when
 * enumerated.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThfSetResursManager : GDPRManager<THfSetResurs>, IThfSetResursManager
    {
        public ThfSetResursManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THfSetResurs> IThfSetResursManager.Get()
        {
            // Only resources with status A are returned, ordered by key.
            return DbEntitySet.Where(x => x.AcStatus == "A")
                .OrderBy(x => x.AcKey);
        }
  
        IEnumerable<SetResursLookup> IThfSetResursManager.GetWorkersResources(string acWorker)
        {
            // Distinct resource keys assigned to the worker. This stays a query and is folded into
            // the filter below.
            IQueryable<string> workerResources = Context.VHfResursWorkers.Where(y => y.AcWorker == acWorker)
                .Select(x => x.AcKey).Distinct();

            // A worker with no assignments sees every active resource. Otherwise a resource
            // qualifies when its own key or its parent key is assigned, so assigning R1 also
            // brings in resources whose AcParent is R1.
            return DbEntitySet.Where(x => (!workerResources.Any() || workerResources.Contains(x.AcKey) || workerResources.Contains(x.AcParent))).Where(x => x.AcStatus == "A")
               .Select(x => new SetResursLookup
               {
                   AcKey = x.AcKey,
                   QId = x.AnQid,
                   Name = x.AcName,
               }).OrderBy(x => x.AcKey);
        }

        public bool CheckIfResursWorkerExists(string acWorker = "")
        {
            // True when the worker has at least one row in the resource-worker view.
            return Context.VHfResursWorkers.Where(y => y.AcWorker == acWorker).Count() > 0;
        }

        IEnumerable<SetResursLookup> IThfSetResursManager.GetSetResursLookup()
        {
            // Unlike Get, this includes resources of every status.
            return DbEntitySet
               .Select(x => new SetResursLookup
               {
                   AcKey = x.AcKey,
                   QId = x.AnQid,
                   Name = x.AcName,
               }).OrderBy(x => x.AcKey);
        }

        IEnumerable<LookupItemResponse> IThfSetResursManager.GetResourceMaintenanceTypeLookup(int resourceQId)
        {
            IQueryable<ResourceMaintenanceTypeLookupQuery> typeLookupQuery = SpCall.WithContext(Context)
            .WithSql(SqlResourceHelper.GetResourceContent("Manufacturing.GetResourceMaintenanceType"))
            .WithParameter("ResourceQId", resourceQId)
            .ExecuteScript<ResourceMaintenanceTypeLookupQuery>();

            // Results are projected into response items and copied to a list, so the script runs
            // here rather than at a later enumeration.
            return typeLookupQuery.Select(x => new LookupItemResponse
            {
                Key = x.Key,
                Designation = x.Designation,
                Name = x.Name
            }).ToList();
        }

        IEnumerable<ResourceMaintenanceLookup> IThfSetResursManager.GetResourceMaintenanceLookup(int resMaintTypeQId)
        {
            IQueryable<ResourceMaintenanceLookupQuery> typeLookupQuery = SpCall.WithContext(Context)
            .WithSql(SqlResourceHelper.GetResourceContent("Manufacturing.GetResourceMaintenance"))
            .WithParameter("ResMaintTypeQId", resMaintTypeQId)
            .ExecuteScript<ResourceMaintenanceLookupQuery>();

            return typeLookupQuery.Select(x => new ResourceMaintenanceLookup
            {
                Key = x.Key,
                Maintainer = x.Maintainer,
                ReportNo = x.ReportNo,
                Begin = x.Begin,
                End = x.End
            }).ToList();
        }

        IEnumerable<FixedAssetLookup> IThfSetResursManager.GetFixedAssetsLookup(bool tool)
        {
            string[] typeSpecs = { "O", "E" };

            // When tool is true, only assets with type spec O or E are kept; when false, all other
            // assets are kept. AsNoTracking skips change tracking, and Distinct removes duplicate
            // projected rows.
            return Context.VHeFabase.AsNoTracking().Where(q => tool ? typeSpecs.Contains(q.AcTypeSpec) : !typeSpecs.Contains(q.AcTypeSpec))
                .Select(q=> new FixedAssetLookup
                { 
                    InventNum=q.AcInventNum,
                    Name=q.AcName,
                    AnQid=q.AnQid,
                })
                .Distinct()
                .ToList();
        }
    }
}
