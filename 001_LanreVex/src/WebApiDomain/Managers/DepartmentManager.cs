/*
 * Queries the department lookup view for typeahead, dropdown and lookup callers, always restricted
 * to rows whose AcActive is "T".
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DepartmentManager : BaseManager<VHeSubjDeptLook>, IDepartmentManager
    {
        public DepartmentManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHeSubjDeptLook> IDepartmentManager.GetFiltered(string filter)
        {
            // Prefix match on subject, ordered by subject and capped at
            // TypeaheadHelper.MaxFilterTake.
            return DbEntitySet.Where(x => x.AcActive == "T" && x.AcSubject.StartsWith(filter)).OrderBy(o => o.AcSubject).Take(TypeaheadHelper.MaxFilterTake);
        }

        IQueryable<VHeSubjDeptLook> IDepartmentManager.Get()
        {
            return DbEntitySet.Where(x => x.AcActive == "T").OrderBy(o => o.AcSubject);
        }

        public List<DepartmentFilterData> GetFilterDropdownData()
        {
            return DbEntitySet.Where(x => x.AcActive == "T").Select(x => new DepartmentFilterData()
            {
                Name = x.AcSubject
            }).ToList();
        }

        public IQueryable<VHeSubjDeptLook> GetDepartments(string searchTerm)
        {
            // An empty term returns the first 100 active departments by subject; otherwise the
            // subject must start with the term, compared in lower case.
            return DbEntitySet.Where(x => x.AcActive == "T" &&
                                      (string.IsNullOrEmpty(searchTerm) ||
                                      x.AcSubject.ToLower().StartsWith(searchTerm.ToLower())))
                .OrderBy(o => o.AcSubject).Take(100);
        }

        public IEnumerable<LookupItemResponse> GetLookups(string searchTerm)
        {
            // The subject is passed as both constructor arguments, so each lookup item uses the
            // same text twice.
            return GetDepartments(searchTerm).Select(q => new LookupItemResponse(q.AcSubject, q.AcSubject));
        }
    }
}
