/*
 * Contract returning DashData_0000004 rows inside a task; DashData_0000004Manager returns the
 * context member without calling ToList.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000004Manager
    {
        Task<IEnumerable<DashData_0000004>> GetReceivables();
    }
}
