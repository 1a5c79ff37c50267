/*
 * Exposes fiscal devices through IFiscalDeviceManager as an unfiltered query, a
 * PagedRequest-filtered query, a lookup by AnQid, and create, update and remove calls. Those calls
 * only change tracked entity state in the shared context. Nothing here calls SaveChanges, so the
 * changes reach the database only when the context is saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalDeviceManager : BaseManager<THeFiscDevice>, IFiscalDeviceManager
    {
        public FiscalDeviceManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeFiscDevice> IFiscalDeviceManager.GetAll()
        {
            IQueryable<THeFiscDevice> fiscalDevices = DbEntitySet;
            return fiscalDevices;
        }

        IQueryable<THeFiscDevice> IFiscalDeviceManager.Get(PagedRequest data)
        {
            IQueryable<THeFiscDevice> fiscalDevices = DbEntitySet.Filter(data);
            return fiscalDevices;
        }

        THeFiscDevice IFiscalDeviceManager.GetById(int id)
        {
            // SingleOrDefault returns null for an unknown id and throws if more than one row has
            // that id.
            THeFiscDevice fiscalDevice = DbEntitySet.SingleOrDefault(x => x.AnQid == id);
            return fiscalDevice;
        }

        THeFiscDevice IFiscalDeviceManager.Update(THeFiscDevice model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks the entity's properties as modified; the next line then excludes the
            // key, so it is not written back.
            EntityEntry<THeFiscDevice> thrPersEdu = DbEntitySet.Update(model);
            thrPersEdu.Property(x => x.AnQid).IsModified = false;
            return thrPersEdu.Entity;
        }

        THeFiscDevice IFiscalDeviceManager.Create(THeFiscDevice model)
        {
            EntityEntry<THeFiscDevice> thrPersEdu = DbEntitySet.Add(model);
            return thrPersEdu.Entity;
        }
        void IFiscalDeviceManager.Remove(int id)
        {
            THeFiscDevice model = DbEntitySet.SingleOrDefault(x => x.AnQid == id);

            // An unknown id passes null to the base Remove.
            Remove(model);
        }
    }
}
