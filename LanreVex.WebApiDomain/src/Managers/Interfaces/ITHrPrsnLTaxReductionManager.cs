/*
 * Declares a per-worker check for a tax reduction type, creation of a reduction, and a per-worker
 * delete.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrPrsnLTaxReductionManager
    {
        bool IsTaxReductTypeExistsForWorker(string worker, string type);
        THrPrsnLTaxReduction Create(THrPrsnLTaxReduction entity);
        void DeleteTaxReductsOfTypeS(string worker);
    }
}
