/*
 * Read-only contract: search and full listing return VHrSetMunicip queries, while id and name
 * lookups return single THrSetMunicip records.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IMunicipManager
    {
        IQueryable<VHrSetMunicip> GetFiltered(string search);
        THrSetMunicip GetById(string id);
        THrSetMunicip GetByName(string name);
        IQueryable<VHrSetMunicip> GetAll();
    }
}
