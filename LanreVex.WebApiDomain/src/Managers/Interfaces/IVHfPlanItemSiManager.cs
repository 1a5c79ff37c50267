/*
 * Returns VHfPlanItemSi rows for an acKey and an optional anNo as an enumerable.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHfPlanItemSiManager
    {
        IEnumerable<VHfPlanItemSi> GetByAcLnkKeyAndAnNo(string acKey, int? anNo);
    }
}
