/*
 * Lists storage records sorted by description, keeping those whose description starts with the
 * search text, so "Ware" keeps "Warehouse A". An empty or null search keeps every record.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnStorageManager : BaseManager<TMnStorage>, ITMnStorageManager
    {
        public TMnStorageManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TMnStorage> GetFiltered(string search)
        {
           return DbEntitySet.Where(x => string.IsNullOrEmpty(search) ? true : x.AcDescription.StartsWith(search)).OrderBy(o => o.AcDescription);
        }
    }
}
