/*
 * Provides deferred queries over link rows, filtered by link key, line number and type, with two
 * lookups fixed to the type codes "CI" and "4". All four methods are explicit interface
 * implementations, so they are reachable only through ITHeLinkMoveItemMoveItemManager.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkMoveItemMoveItemManager : BaseManager<THeLinkMoveItemMoveItem>, ITHeLinkMoveItemMoveItemManager
    {
        public THeLinkMoveItemMoveItemManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeLinkMoveItemMoveItem> ITHeLinkMoveItemMoveItemManager.GetById(string id)
        {
            // Matches on Ackey, whereas the other methods match on Aclnkkey.
            return DbEntitySet.Where(x => x.Ackey == id && x.Actype == "CI");
        }

        THeLinkMoveItemMoveItem ITHeLinkMoveItemMoveItemManager.CheckForSummaryDocByAckey(string id)
        {
            // Returns the first row of type "4" linked to the key, or null.
            return DbEntitySet.FirstOrDefault(x => x.Aclnkkey == id && x.Actype == "4");
        }

        IQueryable<THeLinkMoveItemMoveItem> ITHeLinkMoveItemMoveItemManager.GetByAcLnkKeyAndAnLnkNo(string acLnkKey, int anLnkNo, string type)
        {
            return DbEntitySet.Where(x => x.Aclnkkey == acLnkKey && x.Anlnkno == anLnkNo && x.Actype == type);
        }

        IQueryable<THeLinkMoveItemMoveItem> ITHeLinkMoveItemMoveItemManager.GetByAcLnkKeyAndType(string acLnkKey, string type)
        {
            return DbEntitySet.Where(x => x.Aclnkkey == acLnkKey && x.Actype == type);
        }
    }
}
