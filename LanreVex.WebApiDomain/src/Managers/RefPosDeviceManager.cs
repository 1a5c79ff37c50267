/*
 * Reads and updates point-of-sale device rows, whose enabled, activated and master flags are
 * stored as "Y"/"N" strings. Lookups return queries or single entities, and the update methods
 * only change tracked state without saving it, so a caller must save the context afterwards.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class RefPosDeviceManager : BaseManager<TRwRefPosDevice>, IRefPosDeviceManager
    {
        public RefPosDeviceManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<TRwRefPosDevice> IRefPosDeviceManager.Get(int siteId, bool enabled)
        {
            // The enabled flag picks between the two stored values, so rows holding any other
            // value are never returned.
            return DbEntitySet.Where(x => enabled ? x.IsEnabled == "Y" : x.IsEnabled == "N");
        }

        bool IRefPosDeviceManager.HasActiveDevices(int siteId, string type)
        {
            return DbEntitySet.Any(x => x.IsEnabled == "Y" && x.TRwRefPosDeviceType.DeviceTypeCode == type);
        }

        TRwRefPosDevice IRefPosDeviceManager.GetMasterDeviceByType(int siteId, string type)
        {
            // SingleOrDefault throws if more than one master device shares this type code, and
            // returns null when none does.
            return (from x in DbEntitySet
                    where x.TRwRefPosDeviceType.DeviceTypeCode == type && x.IsMasterDevice == "Y"
                    select x).SingleOrDefault();
        }

        IQueryable<TRwRefPosDevice> IRefPosDeviceManager.GetAvailableDevices()
        {
            return DbEntitySet.Where(x => x.IsEnabled == "Y" && x.IsActivated == "N");
        }

        TRwRefPosDevice IRefPosDeviceManager.GetDeviceByUid(string deviceUid)
        {
            return (from x in DbEntitySet
                    where x.DeviceUid == deviceUid
                    select x).SingleOrDefault();
        }

        void IRefPosDeviceManager.Update(TRwRefPosDevice device)
        {
            DbEntitySet.Update(device);
        }

        IQueryable<TRwRefPosDevice> IRefPosDeviceManager.GetAllDevices(PagedRequest data)
        {
            // Applies the request's Filter first, then the device type and keyword conditions,
            // then Sort. An empty keyword matches every row, and a keyword such as "12" also
            // matches device numbers like 120 through their text form.
            var result = Context.TRwRefPosDevice
                            .Filter(data)
                            .Where(device => device.DeviceTypeId == 3 &&
                                (!string.IsNullOrEmpty(data.Keywords) ? device.Description.Contains(data.Keywords) || device.DeviceNumber.ToString().Contains(data.Keywords) : true))
                            .Sort(data);

            return result;
        }

        TRwRefPosDevice IRefPosDeviceManager.GetDeviceById(int deviceId)
        {
            // Loads the device type and document type navigations together with the device, so
            // callers can read them without further queries.
            var result = Context.TRwRefPosDevice.Include(x => x.TRwRefPosDeviceType).Include(device => device.TPaSetDocType)
                          .SingleOrDefault(d => d.DeviceId == deviceId);

            return result;
        }

        TRwRefPosDevice IRefPosDeviceManager.ChangeActiveStatus(int deviceId, bool isActive)
        {
            var found = (from d in DbEntitySet
                         where d.DeviceId == deviceId
                         select d)?.SingleOrDefault();
            // An unknown id gives null rather than an exception.
            if (found == null)
            {
                return null;
            }

            // When the stored flag already has the target value the entity comes back unchanged,
            // and its timestamps are not touched.
            if (isActive)
            {
                if (found.IsActivated == "N")
                {
                    // No need to update
                    return found;
                }
                found.IsActivated = "N";
                found.VersionUts = DateTime.Now;
                return found;
            }
            else
            {
                if (found.IsActivated == "Y")
                {
                    // No need to update
                    return found;
                }
                // Only this branch stamps ActivationUts. Both branches stamp VersionUts with local
                // time, not UTC.
                found.IsActivated = "Y";
                found.ActivationUts = DateTime.Now;
                found.VersionUts = DateTime.Now;
                return found;
            }
        }
    }
}
