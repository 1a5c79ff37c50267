/*
 * Contract returning all DashData_0000002 rows inside a task; DashData_0000002Manager implements
 * it with a list.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000002Manager
    {

        Task<IEnumerable<DashData_0000002>> GetAllBuyers();
    }
}
