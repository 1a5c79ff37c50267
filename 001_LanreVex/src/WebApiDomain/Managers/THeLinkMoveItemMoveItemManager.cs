/*
 * Queries link rows between move items. GetById returns an unexecuted query of rows with Ackey
 * equal to the id and type "CI". CheckForSummaryDocByAckey matches Aclnkkey and type "4" instead,
 * and returns the first row or null.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkMoveItemMoveItemManager : BaseManager<THeLinkMoveItemMoveItem>, ITHeLinkMoveItemMoveItemManager
    {
        public THeLinkMoveItemMoveItemManager( PantheonDbContext context) : base(context) { }

        IQueryable<THeLinkMoveItemMoveItem> ITHeLinkMoveItemMoveItemManager.GetById(string id)
        {
            return DbEntitySet.Where(x => x.Ackey == id && x.Actype == "CI");
        }

        THeLinkMoveItemMoveItem ITHeLinkMoveItemMoveItemManager.CheckForSummaryDocByAckey(string id)
        {
            return DbEntitySet.FirstOrDefault(x => x.Aclnkkey == id && x.Actype == "4");
        }
    }
}
