/*
 * Returns VHrPrsnFamilyZSVarPre rows for a worker key as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnFamilyZSVarPreManager
    {
        IQueryable<VHrPrsnFamilyZSVarPre> GetZSVarPreItems(string acWorker);
    }
}
