/*
 * Declares an asynchronous call returning receivables as DashData_0000004 items, so callers must
 * await it.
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
