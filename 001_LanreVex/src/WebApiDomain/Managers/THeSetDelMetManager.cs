/*
 * Handles THeSetDelMet rows keyed by the AcDelivery code: an active list, lookup by code, paged
 * keyword search, insert, update and delete. Only Delete saves immediately; the other writes are
 * staged in the context.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetDelMetManager : BaseManager<THeSetDelMet>, ITheSetDelMetManager
    {
        public TheSetDelMetManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeSetDelMet> ITheSetDelMetManager.Get()
        {
            // Keeps rows whose AcActive is "T" and whose code is non-empty, ordered by code; the
            // counts that base.Get outputs are discarded.
            return base.Get(out var totalItems, out var filteredItems, x => x.AcActive == "T" && !string.IsNullOrEmpty(x.AcDelivery), null, o => o.OrderBy(s => s.AcDelivery));
        }

        THeSetDelMet ITheSetDelMetManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcDelivery == id);
        }

        PagedResult<THeSetDelMet> ITheSetDelMetManager.GetList(PagedRequest data)
        {
            var query = DbEntitySet
                .Filter(data)
                .Where(x => !string.IsNullOrEmpty(x.AcDelivery) && (!string.IsNullOrEmpty(data.Keywords)
                    ? x.AcDelivery.StartsWith(data.Keywords) || x.AcName.StartsWith(data.Keywords)
                    : true))
                .Sort(data);

            var result = new PagedResult<THeSetDelMet>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };

            return result;
        }

        THeSetDelMet ITheSetDelMetManager.Create(THeSetDelMet delivery)
        {
            return DbEntitySet.Add(delivery).Entity;
        }

        THeSetDelMet ITheSetDelMetManager.Update(THeSetDelMet delivery, int userId)
        {
            delivery.AdTimeChg = System.DateTime.UtcNow;
            delivery.AnUserChg = userId;

            var result = DbEntitySet.Update(delivery);
            // Clearing IsModified on AnQid keeps the key out of the UPDATE, while the other fields
            // are written with the new change stamps.
            result.Property(x => x.AnQid).IsModified = false;

            return result.Entity;
        }

        public bool Delete(string id)
        {
            // Saves at once, and returns true whether or not a row with that code existed.
            var entity = DbEntitySet.FirstOrDefault(s => s.AcDelivery == id);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
                Context.SaveChanges();
            }
            return true;
        }
    }
}
