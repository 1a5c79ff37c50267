/*
 * Contract returning all DashData_0000005 rows; DashData_0000005Manager implements it with a list.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000005Manager
    {
       
        IEnumerable<DashData_0000005> GetSupplierObligations();
    }
}
