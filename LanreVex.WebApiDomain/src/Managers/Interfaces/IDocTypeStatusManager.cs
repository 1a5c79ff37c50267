using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IDocTypeStatusManager
{
    /// <summary>
    /// Statuses are scoped to a single document type.
    /// </summary>
    IQueryable<TPaSetDocTypeStat> Get(string docType);

    /// <summary>
    /// Returns null when every status is verified or when none exist.
    /// </summary>
    TPaSetDocTypeStat? GetFirstNotVerified(string docType);

    /// <summary>
    /// Builds the status filters from the given document-type filters.
    /// </summary>
    List<TravelOrderStatusFilterData> GetStatuses(List<DocTypeFilterData> docTypes);

    IEnumerable<TPaSetDocTypeStat> GetForDMS();
    IEnumerable<TPaSetDocTypeStat> LookupForDMS(string search);
    IEnumerable<TPaSetDocTypeStat> GetForOrders(string type);
}
