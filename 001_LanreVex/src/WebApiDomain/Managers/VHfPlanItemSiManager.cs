/*
 * Looks up plan item rows from a view by link key and an optional link number.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHfPlanItemSiManager : BaseManager<VHfPlanItemSi>, IVHfPlanItemSiManager
    {
        public VHfPlanItemSiManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// A null anNo makes the second condition always true, so every row with that link key
        /// matches.
        /// </summary>
        IEnumerable<VHfPlanItemSi> IVHfPlanItemSiManager.GetByAcLnkKeyAndAnNo(string acKey, int? anNo)
            => DbEntitySet.Where(x => x.AcLnkKey == acKey && (anNo != null ? x.AnLnkNo == anNo : true));
    }
}
