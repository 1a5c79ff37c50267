/*
 * Declares a synchronous call that lists receivable structures as DashData_0000006 items.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000006Manager
    {
        IEnumerable<DashData_0000006> GetReceivableStructures();
    }
}
