/*
 * Returns a composable query of VHeMoveItemIsSerialNo inventory rows for one acKey string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeMoveItemIsSerialNoManager
    {
        IQueryable<VHeMoveItemIsSerialNo> GetInventoryDataByAcKey(string acKey);
    }
}
