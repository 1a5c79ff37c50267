/*
 * Contract returning all DashData_0000003 rows; DashData_0000003Manager implements it with a list.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000003Manager
    {
        IEnumerable<DashData_0000003> GetSalesByMonths();
    }
}
