/*
 * Declares department lookups over VHeSubjDeptLook: deferred queries, LookupItemResponse
 * projections and filter dropdown data.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDepartmentManager
    {
        IQueryable<VHeSubjDeptLook> GetFiltered(string filter);
        IQueryable<VHeSubjDeptLook> Get();
        IQueryable<VHeSubjDeptLook> GetDepartments(string searchTerm);
        IEnumerable<LookupItemResponse> GetLookups(string searchTerm);
        /// <summary>
        /// Within this interface, only this lookup accepts a null search term.
        /// </summary>
        IEnumerable<LookupItemResponse> GetQidLookups(string? searchTerm);
        List<DepartmentFilterData> GetFilterDropdownData();
    }
}
