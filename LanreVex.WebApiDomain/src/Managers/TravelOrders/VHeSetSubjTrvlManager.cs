/*
 * Looks up rows of the travel subject view, either by exact subject or through a capped lookup
 * search.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class VHeSetSubjTrvlManager : BaseManager<VHeSetSubjTrvl>, IVHeSetSubjTrvlManager
    {

        public VHeSetSubjTrvlManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHeSetSubjTrvl> GetById(string id)
        {
            return DbEntitySet.Where(x => x.AcSubject == id);
        }

        public IQueryable<VHeSetSubjTrvl> SearchSetSubjTrvlLookupItems(string searchTerm)
        {
            // An empty or null term matches every row. Otherwise the term is matched as a
            // substring of subject, country, post or AcName2, with both sides lowercased so that
            // case is ignored. Results are ordered by subject and limited to 100.
            const int maxTake = 100;
            var query = DbEntitySet
                            .Where(x => string.IsNullOrEmpty(searchTerm) ||
                            (x.AcSubject.ToLower().Contains(searchTerm.ToLower()) ||
                             x.AcCountry.ToLower().Contains(searchTerm.ToLower()) ||
                             x.AcPost.ToLower().Contains(searchTerm.ToLower()) ||
                             x.AcName2.ToLower().Contains(searchTerm.ToLower())))
                            .AsNoTracking()
                            .OrderBy(o => o.AcSubject).Take(maxTake);

            return query;
        }
    }
}
