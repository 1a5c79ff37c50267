/*
 * Contract returning all DashData_0000006 rows; DashData_0000006Manager implements it with a list.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000006Manager
    {IEnumerable<DashData_0000006> GetReceivableStructures();
    }
}
