using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// One IQueryable of TDeUPNPurpCode rows from GetActiveCodes.
    /// </summary>
    public interface ITDeUPNPurpCodeManager
    {
        IQueryable<TDeUPNPurpCode> GetActiveCodes();
    }
}
