/*
 * Contract that returns a single THeSetFillSales record from a parameterless Get.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetFillSalesManager
    {
        THeSetFillSales Get();
    }
}
