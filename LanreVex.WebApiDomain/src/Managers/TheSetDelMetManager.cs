/*
 * Reads and maintains THeSetDelMet rows keyed by the AcDelivery code. It offers a search for
 * lookups, a keyword and filter query for paged lists, and create, update and delete. Create and
 * Update only track changes for the context to save later, whereas Delete saves at once.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetDelMetManager : BaseManager<THeSetDelMet>, ITheSetDelMetManager
    {
        public TheSetDelMetManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<THeSetDelMet> ITheSetDelMetManager.Get(string search)
        {
            // Because && binds tighter than ||, the filter keeps active rows whose AcDelivery
            // contains the search text, or every row, active or not, when the search is empty.
            System.Linq.Expressions.Expression<Func<THeSetDelMet, bool>> filter = x => (x.AcActive == "T" && !string.IsNullOrEmpty(x.AcDelivery) && x.AcDelivery.Contains(search) || string.IsNullOrEmpty(search));
            Func<IQueryable<THeSetDelMet>, IOrderedQueryable<THeSetDelMet>> orderBy = o => o.OrderBy(s => s.AcDelivery);
            int pagingTotalItems, pagingTotalPages;
            // The base Get reports paging totals through out parameters. They are discarded here
            // and only the query is returned.
            var query = this.Get(out pagingTotalItems, out pagingTotalPages, filter, null, orderBy);
            return query;
        }
        THeSetDelMet ITheSetDelMetManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcDelivery == id);
        }
        IQueryable<THeSetDelMet> ITheSetDelMetManager.GetList(LanreVex.WebApi.Contracts.PagedRequest data)
        {
            // Rows with an empty AcDelivery are always excluded. Keywords are a prefix match on
            // either the code or the name.
            return DbEntitySet.Filter(data).Where(x => !string.IsNullOrEmpty(x.AcDelivery) && (!string.IsNullOrEmpty(data.Keywords) ? (x.AcDelivery.StartsWith(data.Keywords) || x.AcName.StartsWith(data.Keywords)) : true)).Sort(data);
        }
        THeSetDelMet ITheSetDelMetManager.Create(THeSetDelMet delivery)
        {
            return this.DbEntitySet.Add(delivery).Entity;
        }
        THeSetDelMet ITheSetDelMetManager.Update(THeSetDelMet delivery, int userId)
        {
            delivery.AdTimeChg = DateTime.UtcNow;
            delivery.AnUserChg = userId;
            var entityEntry = DbEntitySet.Update(delivery);
            // Keeps AnQid out of the columns written, while the change stamps set above are saved.
            entityEntry.Property(x => x.AnQid).IsModified = false;
            return entityEntry.Entity;
        }
        public bool Delete(string id)
        {
            var assBtg = DbEntitySet.FirstOrDefault(s => s.AcDelivery == id);
            if (assBtg != null)
            {
                this.DbEntitySet.Remove(assBtg);
                this.Context.SaveChanges();
            }
            // Returns true whether or not a row with the id existed.
            return true;
        }
    }
}
