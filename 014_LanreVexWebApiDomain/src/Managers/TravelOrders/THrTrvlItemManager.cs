using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class THrTrvlItemManager : BaseManager<THrTrvlItem>, ITHrTrvlItemManager
    {
        public THrTrvlItemManager(PantheonDbContext context) : base(context)
        {

        }

        /// <summary>
        /// Items of one travel order, in AnNo order.
        /// </summary>
        public IQueryable<THrTrvlItem> Get(string key)
        {
            return DbEntitySet.Where(q => q.AcKey == key)
                .OrderBy(o => o.AnNo);
        }
    }
}
