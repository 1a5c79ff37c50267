/*
 * Declares one call, GetReoL, returning a single DashData_0000000 value.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000000Manager
    {
        DashData_0000000 GetReoL();
    }
}
