/*
 * Declares one call, GetRL, returning a single DashData_0000001 value.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000001Manager
    {
        DashData_0000001 GetRL();
    }
}
