/*
 * Serves a search lookup over THrSetKlasiusSRV rows. A row matches when its code or name contains
 * the term, ignoring case. Results are sorted by AcCodeSrv and capped at 100.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetKlasiusSRVManager : BaseManager<THrSetKlasiusSRV>, ITHrSetKlasiusSRVManager
    {
        public THrSetKlasiusSRVManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetKlasiusSRV> GetEducationKlasiusSRV(string? searchTerm)
        {
            // A null or empty searchTerm returns the first 100 rows by AcCodeSrv. Otherwise
            // lower-casing both sides makes "x" match "X".
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcCodeSrv.ToLower().Contains(searchTerm.ToLower()) || x.AcName.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(x => x.AcCodeSrv)
                .Take(100);
        }

    }
}
