/*
 * Contract for TRwRefPosDevice records: site-scoped queries by enabled flag, active-device check
 * and master lookup by type, lookups by uid or int id, paged listing, update and active-status
 * change.
 */
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IRefPosDeviceManager
    {
        IQueryable<TRwRefPosDevice> Get(int siteId, bool enabled);
        bool HasActiveDevices(int siteId, string type);
        TRwRefPosDevice GetMasterDeviceByType(int siteId, string type);
        IQueryable<TRwRefPosDevice> GetAvailableDevices();
        TRwRefPosDevice GetDeviceByUid(string deviceUid);
        void Update(TRwRefPosDevice device);
        IQueryable<TRwRefPosDevice> GetAllDevices(PagedRequest data);
        TRwRefPosDevice GetDeviceById(int deviceId);
        TRwRefPosDevice ChangeActiveStatus(int deviceId, bool isActive);
    }
}
