/*
 * Declares a synchronous call that returns sales by month as DashData_0000003 items.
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
