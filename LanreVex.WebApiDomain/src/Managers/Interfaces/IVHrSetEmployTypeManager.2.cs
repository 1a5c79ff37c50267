/*
 * Returns VHrSetEmployType rows as an enumerable; the call takes no filter parameter.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetEmployTypeManager
    {
        IEnumerable<VHrSetEmployType> Get();
    }
}
