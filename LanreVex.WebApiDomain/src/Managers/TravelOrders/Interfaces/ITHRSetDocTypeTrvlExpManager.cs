/*
 * Declares maintenance of travel expense types: single create and update returning the model, a
 * delete by id that reports its outcome as a bool, and a bulk edit over a collection.
 */
namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

using LanreVex.WebApiDomain.Models;

public interface ITHRSetDocTypeTrvlExpManager
{
    void EditNewExpenseTypes(IEnumerable<tHRSetDocTypeTrvlExp> expense);
    tHRSetDocTypeTrvlExp Create(tHRSetDocTypeTrvlExp model);
    tHRSetDocTypeTrvlExp Update(tHRSetDocTypeTrvlExp model);
    bool Delete(int id);
}
