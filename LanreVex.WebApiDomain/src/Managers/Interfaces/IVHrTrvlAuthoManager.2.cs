/*
 * Reads VHrTrvlAutho records from the WorkHours models in three ways: an unfiltered query, one
 * record by string id, and the record named as the last travel order.
 */
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrTrvlAuthoManager
    {
        IQueryable<VHrTrvlAutho> Get();

        VHrTrvlAutho GetById(string id);

        VHrTrvlAutho GetLastTravelOrder();
    }
}
