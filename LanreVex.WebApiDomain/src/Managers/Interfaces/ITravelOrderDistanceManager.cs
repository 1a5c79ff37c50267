/*
 * VRwTrvlItem distance positions of a travel order, addressed by key and ordinal number: reads of
 * all, one or the last, add, update and delete returning SpExecResult, and renumbering or moving
 * positions.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDistanceManager
    {
        IQueryable<VRwTrvlItem> Get(string key);

        VRwTrvlItem Get(string key, int ordinalNumber);

        VRwTrvlItem GetLast(string key);

        /// <summary>
        /// anNo and documentType are optional with null defaults, while docType, worker and isCopy
        /// are required here even though isCopy is optional in the batch Update.
        /// </summary>
        SpExecResult Add(TravelOrderDistance travelOrderDistance, int userId, string docType, string worker, bool isCopy, int? anNo = null, VPaSetDocType documentType = null);

        SpExecResult Update(TravelOrderDistance travelOrderDistance, int userId);

        SpExecResult Update(IEnumerable<TravelOrderDistance> distances, int currentUserId, string docType, string worker, bool isCopy = false);

        SpExecResult Delete(string key, int ordinalNumber, int currentUserId);

        /// <summary>
        /// Takes the renumbered items plus nPoz and returns a list of RenumberItem.
        /// </summary>
        List<RenumberItem> RenumberPositions(string key, List<RenumberItem> renumberedItems, int nPoz);

        void MovePositions(string acKey, int fromPosition);
    }

}
