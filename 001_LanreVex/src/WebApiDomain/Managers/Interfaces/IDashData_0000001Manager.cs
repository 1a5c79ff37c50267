/*
 * Contract for reading one DashData_0000001 record, which may be null; DashData_0000001Manager
 * implements it.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashData_0000001Manager
    {

        DashData_0000001 GetRL();
    }
}
