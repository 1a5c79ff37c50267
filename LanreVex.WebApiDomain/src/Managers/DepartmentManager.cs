/*
 * Reads active department rows (AcActive "T") from VHeSubjDeptLook, sorted by AcSubject, for
 * typeahead, full lists, dropdown names and lookup pairs. Both lookup methods build on
 * GetDepartments, so they share its active check, search matching and 100-row cap.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class DepartmentManager(PantheonDbContext context) : BaseManager<VHeSubjDeptLook>(context), IDepartmentManager
{
    /// <summary>
    /// Reachable only through IDepartmentManager; the prefix is applied to filter as given, with no
    /// lowercasing, and results are capped by TypeaheadHelper.MaxFilterTake.
    /// </summary>
    IQueryable<VHeSubjDeptLook> IDepartmentManager.GetFiltered(string filter) =>
        DbEntitySet.Where(x => x.AcActive == "T" && x.AcSubject.StartsWith(filter))
            .OrderBy(o => o.AcSubject)
            .Take(TypeaheadHelper.MaxFilterTake);

    IQueryable<VHeSubjDeptLook> IDepartmentManager.Get() =>
        DbEntitySet.Where(x => x.AcActive == "T")
            .OrderBy(o => o.AcSubject);
    
    public List<DepartmentFilterData> GetFilterDropdownData() => 
        DbEntitySet.Where(x => x.AcActive == "T")
            .Select(x => new DepartmentFilterData {Name = x.AcSubject})
            .ToList();

    /// <summary>
    /// Both sides are lowercased before the prefix match; a null or empty searchTerm skips it,
    /// giving the first 100 active rows.
    /// </summary>
    public IQueryable<VHeSubjDeptLook> GetDepartments(string searchTerm) =>
        DbEntitySet.Where(x => x.AcActive == "T" && (string.IsNullOrEmpty(searchTerm) || x.AcSubject.ToLower().StartsWith(searchTerm.ToLower())))
            .OrderBy(x => x.AcSubject)
            .Take(100);

    public IEnumerable<LookupItemResponse> GetLookups(string searchTerm) => 
        GetDepartments(searchTerm).Select(q => new LookupItemResponse(q.AcSubject, q.AcSubject));

    /// <summary>
    /// Same rows as GetLookups, but AnQid replaces AcSubject as the first argument.
    /// </summary>
    public IEnumerable<LookupItemResponse> GetQidLookups(string searchTerm) => 
        GetDepartments(searchTerm).Select(q => new LookupItemResponse(q.AnQid, q.AcSubject));
}
