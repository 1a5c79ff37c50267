/*
 * Exposes order-to-document links and offers two ways to drop one. DeleteLink removes the link row
 * itself. SetDeleteLink keeps the link but sets the linked document's AcDeleted to "T", which the
 * file queries filtering on "F" then exclude. Both save immediately and do nothing when the pair
 * is not found.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnLinkMnemoOrderManager : BaseManager<TMnLinkMnemoOrder>, ITMnLinkMnemoOrderManager
    {
        public TMnLinkMnemoOrderManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TMnLinkMnemoOrder> Get()
        {
            return DbEntitySet;
        }

        public void DeleteLink(int orderQid, int docQid)
        {
            var result = DbEntitySet.FirstOrDefault(x => x.AnOrderQid == orderQid && x.AnDocumentQid == docQid);
            if (result != null)
            {
                DbEntitySet.Remove(result);
                Context.SaveChanges();
            }
        }

        public void SetDeleteLink(int orderQid, int docQid)
        {
            // Include loads the document together with the link, so its flag can be changed and
            // saved without a second lookup.
            var result = DbEntitySet
                .Include(x => x.AnDocument)
                .FirstOrDefault(x => x.AnOrderQid == orderQid && x.AnDocumentQid == docQid);
            
            if (result?.AnDocument != null)
            {
                result.AnDocument.AcDeleted = "T";
                Context.SaveChanges();
            }
        }
    }
}
