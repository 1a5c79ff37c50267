/*
 * Takes a batch of tHRSetDocTypeTrvlExp expense type rows to edit and returns nothing to the
 * caller.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITHRSetDocTypeTrvlExpManager
    {
        void EditNewExpenseTypes(IEnumerable<tHRSetDocTypeTrvlExp> expense);
    }
}
