/*
 * Declares status lookups per document type, plus a list of travel order statuses for filter
 * dropdowns.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTypeStatusManager
    {
        IQueryable<TPaSetDocTypeStat> Get(string docType);

        /// <summary>
        /// Returns a single TPaSetDocTypeStat for docType, whereas Get returns a query of statuses.
        /// </summary>
        TPaSetDocTypeStat GetFirstNotVerified(string docType);

        /// <summary>
        /// Gets travel order document statuses
        /// </summary>
        /// <returns></returns>
        List<TravelOrderStatusFilterData> GetStatuses();
    }
}
