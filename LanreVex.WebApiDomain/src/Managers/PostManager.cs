/*
 * Manages postal-code records: ordered listing, paged keyword search, lookups by code or by city,
 * a country-aware typeahead, a case-insensitive lookup list, and create, update and delete. Query
 * methods return IQueryable results that execute when enumerated. Create, Update and EnsureExists
 * only track changes, while Delete saves immediately.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class PostManager : BaseManager<THeSetPostCode>, IPostManager
    {
        public PostManager(PantheonDbContext context) : base(context)
        {
        }
      
        IQueryable<THeSetPostCode> IPostManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcName);
        }

        PagedResult<THeSetPostCode> IPostManager.Get(PagedRequest data)
        {
            // Rows with an empty code are always excluded. A keyword matches anywhere in the code
            // but only at the start of the name. Sort is applied both before and after the Where.
            var qLocations = DbEntitySet
                .Filter(data)
                .Sort(data)
                .Where(x => !string.IsNullOrEmpty(x.AcPost) && (!string.IsNullOrEmpty(data.Keywords) ?
                    x.AcPost.Contains(data.Keywords) ||
                    x.AcName.StartsWith(data.Keywords)
                    : true)
                ).Sort(data);

            // TotalItems counts the whole filtered query before Paginate, so the total does not
            // depend on the page. Count and Paginate each run their own query.
            return new PagedResult<THeSetPostCode>
            {
                TotalItems = qLocations.Count(),
                Items = qLocations.Paginate(data)
            };
        }

        THeSetPostCode IPostManager.GetById(string id)
        {
            // Returns null for an unknown code and throws if the code is duplicated.
            return DbEntitySet.SingleOrDefault(x => x.AcPost == id);
        }

        THeSetPostCode IPostManager.GetByCity(string city)
        {
            // Picks the first row with an exactly matching city name, with no ordering.
            return DbEntitySet.Where(x => x.AcName == city).FirstOrDefault();
        }

        /// <summary>
        /// Without a country, a null search matches all coded rows and otherwise matches text
        /// contained in the code or name. With a country, the code or name must start with
        /// "ISO-search" or with the plain search. For example, ISO "SI" and search "1000" match
        /// "SI-1000" or "1000".
        /// </summary>
        IQueryable<THeSetPostCode> IPostManager.GetFiltered(string search, string country)
        {
            string postISO = string.Empty;
            if (!string.IsNullOrEmpty(country)) 
            {
                // An unknown country leaves postISO null, so the prefix pattern becomes "-search".
                // A duplicated country code makes SingleOrDefault throw.
                postISO = Context.VHeSetCountry.SingleOrDefault(x => x.AcCountry == country)?.AcIsocode;
            }

            return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcPost) && (string.IsNullOrEmpty(country) ?
                        search == null || (x.AcPost.Contains(search) || x.AcName.Contains(search))
                        : (x.AcPost.StartsWith(string.Format("{0}-{1}", postISO, search)) || x.AcName.StartsWith(string.Format("{0}-{1}", postISO, search)) || (x.AcPost.StartsWith(search) || x.AcName.StartsWith(search))))
                    )
              .OrderBy(o => o.AcName)
              .Include(i => i.AcMunicipCodeNavigation)
              .Take(TypeaheadHelper.MaxFilterTake);
        }

        public List<THeSetPostCode> GetFilteredLookupItems(string search)
        {
            // Lower-casing both sides makes the match case-insensitive. At most 100 rows are
            // returned, ordered by name and materialised into a list.
            return DbEntitySet
                    .Where(x => string.IsNullOrEmpty(search) || x.AcPost.ToLower().Contains(search.ToLower()) || x.AcName.ToLower().Contains(search.ToLower()))
                    .OrderBy(x => x.AcName)
                    .Take(100).ToList();
        }

        THeSetPostCode IPostManager.Create(THeSetPostCode model)
        {
            var createResult = DbEntitySet.Add(model);
            return createResult.Entity;
        }

        THeSetPostCode IPostManager.Update(THeSetPostCode model, int userId)
        {
            // Unlike the payment-method update, the change time here is stored in UTC.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            var result = DbEntitySet.Update(model);
            // Marking AnQid unmodified leaves that column out of the generated UPDATE.
            result.Property(x => x.AnQid).IsModified = false;
            return result.Entity;
        }

        public void EnsureExists(string post, string name)
        {
            // A postal code the table lacks is added with the given name; saving is left to the
            // caller. An empty code adds nothing.
            if (!string.IsNullOrEmpty(post) && !DbEntitySet.Any(s => s.AcPost == post))
            {
                // A null name is stored as an empty string.
                DbEntitySet.Add(new THeSetPostCode { AcPost = post, AcName = name ?? string.Empty });
            }
        }

        /// <summary>
        /// Saves immediately when the code is found, and returns true even when nothing was
        /// removed.
        /// </summary>
        public bool Delete(string id)
        {
            var post = DbEntitySet.FirstOrDefault(s => s.AcPost == id);
            if (post != null)
            {
                DbEntitySet.Remove(post);
                Context.SaveChanges();
            }
            return true;
        }
    }
}
