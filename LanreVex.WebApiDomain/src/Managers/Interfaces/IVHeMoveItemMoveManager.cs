/*
 * Returns a composable query of VHeMoveItemMove rows for one key string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeMoveItemMoveManager
    {
        IQueryable<VHeMoveItemMove> Get(string ackey);
    }
}
