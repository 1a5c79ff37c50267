/*
 * Checks for and deletes a worker's tax reduction records through the entity set inherited from
 * BaseManager, filtering by worker and reduction type.
 */
using SELTATIX.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnLTaxReductionManager : BaseManager<THrPrsnLTaxReduction>, ITHrPrsnLTaxReductionManager
    {
        public THrPrsnLTaxReductionManager(PantheonDbContext context) : base(context)
        {
        }

        public bool IsTaxReductTypeExistsForWorker(string worker, string type)
        {
            // Returns true when at least one row matches both the worker and the type.
            return DbEntitySet.Where(x => x.AcWorker.Equals(worker) && x.AcTypeTaxReduction.Equals(type)).Any();
        }

        public void DeleteTaxReductsOfTypeS(string worker)
        {
            // Only rows of type "S" are selected, and the filter reaches Remove as a deferred
            // query.
            var reductsOfS = DbEntitySet.Where(x => x.AcWorker.Equals(worker) && x.AcTypeTaxReduction == "S");
            Remove(reductsOfS);
        }

    }
}
