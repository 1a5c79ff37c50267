/*
 * Declares a synchronous call that lists obligation structures as DashData_0000007 items.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000007Manager
    {
        IEnumerable<DashData_0000007> GetObligationStructures();
    }
}
