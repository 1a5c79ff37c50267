namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.ChangeTracking;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents fiscal device manager
    /// </summary>
    public class FiscalDeviceManager : BaseManager<THeFiscDevice>, IFiscalDeviceManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public FiscalDeviceManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <inheritdoc/>
        IQueryable<THeFiscDevice> IFiscalDeviceManager.GetAll()
        {
            return DbEntitySet;
        }

        /// <inheritdoc/>
        PagedResult<THeFiscDevice> IFiscalDeviceManager.Get(PagedRequest data)
        {
            // The template navigation is loaded so each device comes back with its template.
            var query = DbEntitySet
                .Include(i => i.AnTemplateQidNavigation)
                .Filter(data);
            // TotalItems counts the filtered set before paging, so it reflects all matches rather
            // than the page size. The page is cut from the sorted set.
            return new PagedResult<THeFiscDevice>
            {
                TotalItems = query.Count(),
                Items = query
                    .Sort(data)
                    .Paginate(data)
            };
        }

        /// <inheritdoc/>
        THeFiscDevice IFiscalDeviceManager.GetById(int id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AnQid == id);
        }

        /// <inheritdoc/>
        THeFiscDevice IFiscalDeviceManager.Update(THeFiscDevice model, int userId)
        {
            // Change time is stored in UTC.
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;
            EntityEntry<THeFiscDevice> updated = DbEntitySet.Update(model);
            // Keeps the key out of the UPDATE statement while the rest of the model overwrites
            // every column.
            updated.Property(x => x.AnQid).IsModified = false;
            return updated.Entity;
        }

        /// <inheritdoc/>
        THeFiscDevice IFiscalDeviceManager.Create(THeFiscDevice model)
        {
            // The entity is only added to the context; the key is assigned once the caller saves.
            return DbEntitySet.Add(model).Entity;
        }

        /// <inheritdoc/>
        void IFiscalDeviceManager.Remove(int id)
        {
            // If no device has the id, null is passed to the base Remove.
            Remove(DbEntitySet.SingleOrDefault(x => x.AnQid == id));
        }
    }
}
