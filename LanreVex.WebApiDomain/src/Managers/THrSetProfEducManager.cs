/*
 * Lists THrSetProfEduc rows that match a search term on name or code, ignoring case. The rows are
 * ordered by education level.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetProfEducManager : BaseManager<THrSetProfEduc>, ITHrSetProfEducManager
    {
        public THrSetProfEducManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetProfEduc> GetEducationLevels(string? searchTerm)
        {
            // Unlike the other lookups, no Take is applied, so every matching row is returned. The
            // order uses AcProfEducLvl, not the searched fields.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()) || x.AcCode.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(x => x.AcProfEducLvl);
        }

    }
}
