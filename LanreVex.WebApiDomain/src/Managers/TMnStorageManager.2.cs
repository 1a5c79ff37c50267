/*
 * Lists TMnStorage rows ordered by AcDescription; a non-empty search keeps descriptions starting
 * with it, while null or empty returns every row.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class TMnStorageManager(PantheonDbContext context) : BaseManager<TMnStorage>(context), ITMnStorageManager
{
    public IQueryable<TMnStorage> GetFiltered(string search) => DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcDescription.StartsWith(search) : true).OrderBy(o => o.AcDescription);
}
