/*
 * Serves a search lookup over THrSetKlasiusP rows. A row matches when its code or name contains
 * the term, ignoring case. Results are sorted by AcCodeP and capped at 100.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetKlasiusPManager : BaseManager<THrSetKlasiusP>, ITHrSetKlasiusPManager
    {
        public THrSetKlasiusPManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetKlasiusP> GetEducationKlasiusP(string? searchTerm)
        {
            // A null or empty searchTerm skips the filter. Otherwise both sides are lower-cased,
            // so the term "ab" matches the code "AB1".
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcCodeP.ToLower().Contains(searchTerm.ToLower()) || x.AcName.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(x => x.AcCodeP)
                .Take(100);
        }

    }
}
