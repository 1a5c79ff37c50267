/*
 * Declares a filtered search over VHrSetMunicip views and a single lookup that returns the
 * THrSetMunicip entity.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IMunicipManager
    {
        IQueryable<VHrSetMunicip> GetFiltered(string search);
        THrSetMunicip GetById(string id);
    }
}
