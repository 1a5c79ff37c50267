/*
 * Reads active salary entry types, meaning rows with AcActive "T", sorted by code, either as
 * code-and-name lookup items or as a query that can start from a given code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetSlryEtManager : BaseManager<VHrSetSlryEt>, IVHrSetSlryEtManager
    {
        public VHrSetSlryEtManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<LookupItemResponse> GetLookups()
        {
            // The query is returned unexecuted and runs only when the caller enumerates it.
            var result = DbEntitySet
                .Where(q => q.AcActive == "T")
                .OrderBy(o => o.AcEt)
                .Select(q => new LookupItemResponse(q.AcEt, q.AcName));
            return result;
        }

        public IQueryable<VHrSetSlryEt> GetFiltered(string acEtStart = null)
        {
            var list = DbEntitySet.Where(q => q.AcActive == "T");
            if (!string.IsNullOrEmpty(acEtStart))
            {
                // Keeps codes that compare at or after the start value, so start "B" keeps "B" and
                // "C" but drops "A".
                list = list.Where(q => q.AcEt.CompareTo(acEtStart) >= 0);
            }
            return list.OrderBy(o => o.AcEt);
        }
    }
}
