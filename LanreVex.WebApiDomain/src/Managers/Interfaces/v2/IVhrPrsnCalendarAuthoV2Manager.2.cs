/*
 * Gives two composable queries over VHrPrsnCalendarAutho rows: one narrowed by a search string,
 * one that takes no arguments.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVhrPrsnCalendarAuthoV2Manager
    {
        IQueryable<VHrPrsnCalendarAutho> GetFilteredWorkers(string search);

        IQueryable<VHrPrsnCalendarAutho> GetAllAuthorizedWorkers();
    }
}
