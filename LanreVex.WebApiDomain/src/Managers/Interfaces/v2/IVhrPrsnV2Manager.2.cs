/*
 * Searches VHrPrsnTrvlAutho rows for a docType. searchTerm and getActiveWorkersOnly are optional,
 * and the flag defaults to false.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVhrPrsnV2Manager
    {
        IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false);
    }
}
