/*
 * Declares one method that returns the TZeDashLocal entries as an enumerable.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashLocalManager
    {
        IEnumerable<TZeDashLocal> GetDashLocals();
    }
}
