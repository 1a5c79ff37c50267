/*
 * Reads VHrTrvlAutho records: the full query, one record by string id, the record returned by
 * GetLastTravelOrder, and two searchable key dropdown queries.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrTrvlAuthoManager
    {
        IQueryable<VHrTrvlAutho> Get();
        VHrTrvlAutho GetById(string id);
        VHrTrvlAutho GetLastTravelOrder();

        IQueryable<VHrTrvlAutho> GetAcKeysDropdownData(string searchTerm);

        /// <summary>
        /// The copy variant adds writableOnly and identityWorker to the search term, and neither
        /// has a default.
        /// </summary>
        IQueryable<VHrTrvlAutho> GetCopyAcKeysDropdownData(
            string searchTerm, bool writableOnly, string identityWorker);
    }
}
