using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// One parameterless IQueryable of THeCostDrvStatus rows.
    /// </summary>
    public interface ITHeCostDrvStatusManager
    {
        IQueryable<THeCostDrvStatus> Get();
    }
}
