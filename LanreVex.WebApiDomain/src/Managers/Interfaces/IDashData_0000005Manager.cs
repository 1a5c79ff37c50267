/*
 * Declares a synchronous call that lists supplier obligations as DashData_0000005 items.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000005Manager
    {
        IEnumerable<DashData_0000005> GetSupplierObligations();
    }
}
