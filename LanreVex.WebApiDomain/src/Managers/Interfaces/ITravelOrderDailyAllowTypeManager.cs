/*
 * Looks up VHrSetTrvl by search term or by daily allowance, and the TravelOrderDailyAllowAmount
 * for a daily allowance at a given start date and time.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDailyAllowTypeManager
    {
        IQueryable<VHrSetTrvl> Get(string searchTerm);

        VHrSetTrvl GetByDailyAllow(string searchTerm);

        TravelOrderDailyAllowAmount GetDailyAllowAmount(string dailyAllow, System.DateTime dateTimeFrom);
    }
}
