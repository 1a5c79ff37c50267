/*
 * Declares access to TRwRefPosDevice records. Per-site queries and checks are keyed by siteId and
 * a type string, and single devices can be fetched by numeric id or by UID string. It also offers
 * paging over all devices, a plain Update, and ChangeActiveStatus, which takes the id and the
 * target flag and returns the changed device.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IRefPosDeviceManager
    {
        IQueryable<TRwRefPosDevice> Get(int siteId, bool enabled);

        bool HasActiveDevices(int siteId, string type);

        TRwRefPosDevice GetMasterDeviceByType(int siteId, string type);

        IQueryable<TRwRefPosDevice> GetAvailableDevices();

        TRwRefPosDevice GetDeviceByUid(
            string deviceUid);

        void Update(
            TRwRefPosDevice device);

        PagedResult<TRwRefPosDevice> GetAllDevices(
            PagedRequest data
        );

        TRwRefPosDevice GetDeviceById(
            int deviceId);

        TRwRefPosDevice ChangeActiveStatus(
            int deviceId,
            bool isActive);
    }
}
