/*
 * Queries VPxPosxstorno rows filtered by a single acKey string.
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
