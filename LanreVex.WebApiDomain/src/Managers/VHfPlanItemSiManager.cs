/*
 * Returns plan-item rows whose AcLnkKey equals the given key. It narrows them by AnLnkNo only when
 * anNo has a value.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHfPlanItemSiManager : BaseManager<VHfPlanItemSi>, IVHfPlanItemSiManager
    {
        public VHfPlanItemSiManager(PantheonDbContext context) : base(context) { }

        IEnumerable<VHfPlanItemSi> IVHfPlanItemSiManager.GetByAcLnkKeyAndAnNo(string acKey, int? anNo)
        {
            // A null anNo makes the second condition true, so (key, null) returns rows with every
            // number for that key.
            return DbEntitySet.Where(x => x.AcLnkKey == acKey && (anNo != null ? x.AnLnkNo == anNo : true));
        }
    }
}
