/*
 * Manages postal-code records: an ordered listing, a paged keyword search, typeahead and lookup
 * searches, lookups by code or city name, and create, update and delete. Queries come back as
 * IQueryable or as materialised lists. Create and Update only stage changes on the context, while
 * Delete saves at once. The country-aware typeahead first resolves the country's ISO code, then
 * also matches codes that carry that prefix.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// PostCode class for Post manipulation.
    /// </summary>
    public class PostManager : BaseManager<THeSetPostCode>, IPostManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PostManager"/> class.
        /// </summary>
        /// <param name="context">The context for work with database.</param>
        public PostManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets the list of posts.
        /// </summary>
        /// <returns>Returns IQueryable list of Posts.</returns>
        IQueryable<THeSetPostCode> IPostManager.Get()
        {
            IQueryable<THeSetPostCode> data = DbEntitySet;

            // Ordering...
            data = data.OrderBy(o => o.AcName);

            return data;
        }

        /// <summary>
        /// Gets the list of Posts.
        /// </summary>
        /// <returns>Returns IQueryable list of Posts.</returns>
        PagedResult<THeSetPostCode> IPostManager.Get(PagedRequest data)
        {
            // Sort runs both before and after the keyword filter. The keyword matches anywhere in
            // the code but only at the start of the name, and rows without a code are dropped.
            // TotalItems counts the whole filtered set before Paginate takes the page.
            IQueryable<THeSetPostCode> query = DbEntitySet
                .Filter(data)
                .Sort(data)
                .Where(x => !string.IsNullOrEmpty(x.AcPost) && (!string.IsNullOrEmpty(data.Keywords) ? x.AcPost.Contains(data.Keywords) || x.AcName.StartsWith(data.Keywords) : true))
                .Sort(data);

            return new PagedResult<THeSetPostCode>()
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };
        }

        
        /// <summary>
        /// SingleOrDefault returns null when no row has the code and throws if more than one does.
        /// </summary>
        THeSetPostCode IPostManager.GetById(string id) =>
            DbEntitySet.SingleOrDefault(x => x.AcPost == id);

        /// <summary>
        /// Several codes can share a city name; FirstOrDefault returns one of them, with no
        /// ordering applied, or null.
        /// </summary>
        THeSetPostCode IPostManager.GetByCity(string city) => DbEntitySet.Where(x => x.AcName == city).FirstOrDefault();

        IQueryable<THeSetPostCode> IPostManager.GetFiltered(string search, string country)
        {
            var postISO = string.Empty;
            if (!string.IsNullOrEmpty(country))
            {
                var countryData = Context.VHeSetCountry.SingleOrDefault(x => x.AcCountry == country);
                postISO = countryData?.AcIsocode;
            }

            // Without a country, the search matches anywhere in the code or name, and a null
            // search keeps every row with a code. With a country, the code or name must start with
            // "<ISO>-<search>" or with the plain search; for example, ISO "SI" and search "10"
            // match "SI-1000" and "1000". Results are capped at TypeaheadHelper.MaxFilterTake.
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcPost) && (string.IsNullOrEmpty(country) 
                        ? search == null || (x.AcPost.Contains(search) || x.AcName.Contains(search))                        
                        : (x.AcPost.StartsWith($"{postISO}-{search}") || x.AcName.StartsWith($"{postISO}-{search}") 
                        || (x.AcPost.StartsWith(search) || x.AcName.StartsWith(search)))
                ))
                .OrderBy(o => o.AcName)
                .Include(i => i.AcMunicipCodeNavigation)    
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        public List<THeSetPostCode> GetFilteredLookupItems(string search)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcPost.ToLower().Contains(search.ToLower()) || x.AcName.ToLower().Contains(search.ToLower()))
                .OrderBy(x => x.AcName)
                .Take(100)
                .ToList();
        }

        THeSetPostCode IPostManager.Create(THeSetPostCode model) => DbEntitySet.Add(model).Entity;

        THeSetPostCode IPostManager.Update(THeSetPostCode model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks every property as modified; clearing AnQid's flag keeps the model's
            // value out of the UPDATE.
            var result = DbEntitySet.Update(model);

            // Don't change AnQid
            result.Property(p => p.AnQid).IsModified = false;

            return result.Entity;
        }

        /// <summary>
        /// Deletes.
        /// </summary>
        /// <param name="id">Post code.</param>
        /// <returns>Returns bool is deletion successful or not.</returns>
        public bool Delete(string id)
        {
            // Returns true even when no row matches; a removal is saved at once.
            THeSetPostCode post = DbEntitySet.FirstOrDefault(s => s.AcPost == id);
            if (post != null)
            {
                DbEntitySet.Remove(post);
                Context.SaveChanges();
            }

            return true;
        }
    }
}
