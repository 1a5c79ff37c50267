/*
 * Reads TPaSetDocTypeDe rows by AcDocType and saves a single row by updating or inserting it,
 * stamping change time and user without calling SaveChanges.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTypeDeManager(PantheonDbContext context) : BaseManager<TPaSetDocTypeDe>(context), IDocTypeDeManager
    {
        public IQueryable<TPaSetDocTypeDe> GetById(string id) =>
            DbEntitySet.Where(e => (e.AcDocType) == id);
        
        public void Update(TPaSetDocTypeDe docType, int userId)
        {
            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;
            // A positive AnQid marks an existing row, updated with AnQid left unchanged; zero or
            // negative inserts it with insert stamps too.
            if (docType.AnQid > 0)
            {
                var entry = DbEntitySet.Update(docType);
                entry.Property(x => x.AnQid).IsModified = false;
            }
            else
            {
                docType.AdTimeIns = DateTime.UtcNow;
                docType.AnUserIns = userId;
                DbEntitySet.Add(docType);
            }
        }
    }
}
