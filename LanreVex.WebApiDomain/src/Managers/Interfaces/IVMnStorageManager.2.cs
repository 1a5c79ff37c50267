/*
 * Returns an unfiltered composable query of VMnStorage rows.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVMnStorageManager
    {
        IQueryable<VMnStorage> Get();
    }
}
