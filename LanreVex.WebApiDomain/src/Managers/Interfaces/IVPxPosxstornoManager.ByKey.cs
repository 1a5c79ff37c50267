/*
 * Returns VPxPosxstorno rows that match an acKey as a composable query.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVPxPosxstornoManager
    {
        IQueryable<VPxPosxstorno> GetFiltered(string acKey);
    }
}
