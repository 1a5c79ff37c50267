using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Department lookups; the query-returning methods leave filtering to the database.
    /// </summary>
    public interface IDepartmentManager
    {
        IQueryable<VHeSubjDeptLook> GetFiltered(string filter);
        IQueryable<VHeSubjDeptLook> Get();

        IQueryable<VHeSubjDeptLook> GetDepartments(string searchTerm);

        /// <summary>
        /// Gets department lookups
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        IEnumerable<LookupItemResponse> GetLookups(string searchTerm);

        /// <summary>
        /// Gets department filter dropdown data
        /// </summary>
        /// <returns></returns>
        List<DepartmentFilterData> GetFilterDropdownData();
    }
}
