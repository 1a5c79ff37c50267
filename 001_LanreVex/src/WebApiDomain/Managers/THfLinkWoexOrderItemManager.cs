/*
 * Looks up a single link row by its key, with the link number as an optional extra condition.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfLinkWoexOrderItemManager : BaseManager<THfLinkWoexOrderItem>, ITHfLinkWoexOrderItemManager
    {
        public THfLinkWoexOrderItemManager(PantheonDbContext context) : base(context)
        {
        }

        THfLinkWoexOrderItem ITHfLinkWoexOrderItemManager.GetByAcLnkKeyAndAnNo(string acKey, int? anNo)
        {
            // A null anNo drops the number test, so ("K", null) returns the first row with key "K"
            // whatever its AnLnkNo.
            return DbEntitySet.FirstOrDefault(x =>  x.AcLnkKey == acKey && (anNo != null ? x.AnLnkNo == anNo : true));
        }
    }
}
