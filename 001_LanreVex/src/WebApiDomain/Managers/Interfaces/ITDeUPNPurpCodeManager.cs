/*
 * Declares one query returning the active TDeUPNPurpCode entries as an IQueryable.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITDeUPNPurpCodeManager
    {
        IQueryable<TDeUPNPurpCode> GetActiveCodes();
    }
}
