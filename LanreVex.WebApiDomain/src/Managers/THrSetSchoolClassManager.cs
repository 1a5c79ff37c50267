/*
 * Serves a search lookup over THrSetSchoolClass rows by name or classification, ignoring case.
 * Results are ordered by AcClassification and limited to 100 rows.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetSchoolClassManager : BaseManager<THrSetSchoolClass>, ITHrSetSchoolClassManager
    {
        public THrSetSchoolClassManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetSchoolClass> GetEducationClasses(string? searchTerm)
        {
            // A null or empty searchTerm returns the first 100 classifications. Otherwise "a"
            // matches "A1" because both sides are lower-cased.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()) || x.AcClassification.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(x => x.AcClassification)
                .Take(100);
        }

    }
}
