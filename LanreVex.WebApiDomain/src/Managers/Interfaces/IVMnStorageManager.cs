/*
 * Provides one parameterless composable query over VMnStorage rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;


namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVMnStorageManager
{
    IQueryable<VMnStorage> Get();
}
