/*
 * Returns the VHrTrvlValueFormPrimCurrency totals row for a travel order acKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderTotalsManager
    {
        VHrTrvlValueFormPrimCurrency Get(string acKey);
    }
}
