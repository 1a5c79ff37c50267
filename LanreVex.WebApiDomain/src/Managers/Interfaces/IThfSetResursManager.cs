/*
 * Lookups over THfSetResurs: the raw IQueryable, plus materialisable IEnumerable lookups of
 * workers' resources, maintenance types for a resource id, maintenance entries for a type id, and
 * fixed assets chosen by the isTool flag.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThfSetResursManager
    {
        IQueryable<THfSetResurs> Get();

        /// <summary>
        /// acWorker is optional in this member and in CheckIfResursWorkerExists; the declared
        /// default is compiled into each caller.
        /// </summary>
        IEnumerable<SetResursLookup> GetWorkersResources(string acWorker = "");

        bool CheckIfResursWorkerExists(string acWorker = "");

        IEnumerable<SetResursLookup> GetSetResursLookup();

        IEnumerable<LookupItemResponse> GetResourceMaintenanceTypeLookup(int resourceQId);

        IEnumerable<ResourceMaintenanceLookup> GetResourceMaintenanceLookup(int resMaintTypeQId);

        IEnumerable<FixedAssetLookup> GetFixedAssetsLookup(bool isTool);
    }
}
