/*
 * Declares an asynchronous call that returns all buyers as DashData_0000002 items.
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
