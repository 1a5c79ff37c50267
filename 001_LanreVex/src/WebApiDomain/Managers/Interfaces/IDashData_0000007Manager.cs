/*
 * Contract returning all DashData_0000007 rows; DashData_0000007Manager implements it with a list.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000007Manager
    {
        IEnumerable<DashData_0000007> GetObligationStructures();
    }
}
