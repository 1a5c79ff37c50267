/*
 * Reads VHrSetSlryEt data in two ways: as a flat sequence of LookupItemResponse items, or as a
 * query that can be narrowed by acEtStart, which defaults to null.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetSlryEtManager
{
    IEnumerable<LookupItemResponse> GetLookups();   
    IQueryable<VHrSetSlryEt> GetFiltered(string acEtStart = null);
}
