/*
 * Serves a lookup of THrSetOccup rows for a search term. It matches name or AcOccup without regard
 * to case, orders by AcOccup and returns at most 100 rows.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetOccupManager : BaseManager<THrSetOccup>, ITHrSetOccupManager
    {
        public THrSetOccupManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetOccup> ProfessionLookupItems(string? searchTerm)
        {
            // An empty or null term disables filtering. With "eng", a row named "Engineer" matches
            // because both values are lower-cased first.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()) || x.AcOccup.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(o => o.AcOccup)
                .Take(100);
        }
    }
}
