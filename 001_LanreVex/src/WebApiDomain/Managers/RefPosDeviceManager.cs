/*
 * Queries and updates device records through explicit implementations of IRefPosDeviceManager, so
 * callers reach these methods only through that interface. Lookups return IQueryable results or
 * tracked entities. The paged listing adds keyword search, the related device type and document
 * type data, and a total count. No method here saves, so changes from Update or ChangeActiveStatus
 * reach the database when the shared context is saved.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class RefPosDeviceManager : BaseManager<TRwRefPosDevice>, IRefPosDeviceManager
    {
        public RefPosDeviceManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<TRwRefPosDevice> IRefPosDeviceManager.Get(int siteId, bool enabled)
        {
            // Flags are stored as "Y"/"N" strings. Enabled true selects "Y" rows and false selects
            // "N" rows, so any other stored value appears in neither result.
            return DbEntitySet
                .Where(x => (enabled ? x.IsEnabled == "Y" : x.IsEnabled == "N"));
        }

        bool IRefPosDeviceManager.HasActiveDevices(int siteId, string type)
        {
            return DbEntitySet.Any(x => x.IsEnabled == "Y" && x.TRwRefPosDeviceType.DeviceTypeCode == type);
        }

        TRwRefPosDevice IRefPosDeviceManager.GetMasterDeviceByType(int siteId, string type)
        {
            // SingleOrDefault throws if two master devices share the type code, and returns null
            // when there is none.
            return DbEntitySet.SingleOrDefault(x => x.TRwRefPosDeviceType.DeviceTypeCode == type && x.IsMasterDevice == "Y");
        }

        IQueryable<TRwRefPosDevice> IRefPosDeviceManager.GetAvailableDevices()
        {
            return DbEntitySet.Where(x => x.IsEnabled == "Y" && x.IsActivated == "N");
        }

        TRwRefPosDevice IRefPosDeviceManager.GetDeviceByUid(string deviceUid)
        {
            return DbEntitySet.SingleOrDefault(x => x.DeviceUid == deviceUid);
        }

        void IRefPosDeviceManager.Update(TRwRefPosDevice device)
        {
            DbEntitySet.Update(device);
        }

        PagedResult<TRwRefPosDevice> IRefPosDeviceManager.GetAllDevices(PagedRequest data)
        {
            var repo =
                Context.TRwRefPosDevice
                    .Filter(data)
                    .Where(device => device.DeviceTypeId == 3 &&
                                    (!string.IsNullOrEmpty(data.Keywords)
                                        ? device.Description.Contains(data.Keywords) ||
                                          device.DeviceNumber.ToString().Contains(data.Keywords)
                                        : true))
                   
                    .Include(device => device.TRwRefPosDeviceType)
                    .Include(device => device.TPaSetDocType)
                    .Sort(data);

            // TotalItems counts the whole filtered set before Paginate picks the requested page,
            // so a client can work out the page count.
            var result = new PagedResult<TRwRefPosDevice>
            {
                TotalItems = repo.Count(),
                Items = repo.Paginate(data)
            };

            return result;
        }

        TRwRefPosDevice IRefPosDeviceManager.GetDeviceById(int deviceId)
        {
            return Context.TRwRefPosDevice
                    .Include(device => device.TRwRefPosDeviceType)
                    .Include(device => device.TPaSetDocType)
                    .SingleOrDefault(d => d.DeviceId == deviceId);
        }

        TRwRefPosDevice IRefPosDeviceManager.ChangeActiveStatus(int deviceId, bool isActive)
        {
            // Returns null for an unknown id. When the flag already holds the target value, the
            // device comes back unchanged and no timestamps are touched.
            var device = DbEntitySet.Where(x => x.DeviceId == deviceId).SingleOrDefault();

            if (device == null)
                return null;

            if (isActive)
            {
                if (device.IsActivated == "N")
                    return device;

                device.IsActivated = "N";
                device.VersionUts = DateTime.Now;
            }
            else
            {
                if (device.IsActivated == "Y")
                    return device;

                // ActivationUts is stamped only on this branch, while VersionUts changes on either
                // branch whenever the flag flips.
                device.IsActivated = "Y";
                device.ActivationUts = DateTime.Now;
                device.VersionUts = DateTime.Now;
            }

            return device;
        }
    }
}
