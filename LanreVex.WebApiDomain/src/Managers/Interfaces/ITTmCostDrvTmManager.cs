/*
 * Adds and updates TTmCostDrvTm entities. Only Update takes the acting user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITTmCostDrvTmManager
    {
        TTmCostDrvTm Add(TTmCostDrvTm model);
        TTmCostDrvTm Update(TTmCostDrvTm model, int userId);
    }
}
