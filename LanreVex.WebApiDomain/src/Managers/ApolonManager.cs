/*
 * Finds the auto-run scenario that applies to a user and maps it and its ordered items into an
 * ApolonScenario contract. GetUserApolons returns the AcParameters of TPaSysAutoRun rows whose
 * user list names the user. GetApolonScenario treats those values as scenario keys, optionally
 * narrows them to one key, and maps the first match. With no match, it returns null names, zero
 * counts and an empty item list.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class ApolonManager : BaseManager<TZeApolon>, IApolonManager
    {
        #region Constructors

        public ApolonManager(PantheonDbContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        public ApolonScenario GetApolonScenario(string userDbId)
        {
            // A null acKey turns off the key filter, so any scenario available to the user can be
            // returned.
            return GetApolonScenario(userDbId, null);
        }
        public ApolonScenario GetApolonScenario(string userDbId, string acKey)
        {
            var acApolons = GetUserApolons(userDbId);

            // Contains only tests membership, so the descending AnQid order of the key list does
            // not decide which matching scenario FirstOrDefault returns.
            var scenario = DbEntitySet
                .Include(q => q.TZeApolonItem)
                .Where(q => acApolons.Contains(q.AcKey))
                .Where(q => string.IsNullOrEmpty(acKey) || q.AcKey == acKey)
                .FirstOrDefault();

            // Items with AcOrder 0 are dropped, and the rest are sorted by AcOrder, then AnNo. For
            // example, orders 2, 1 and 0 with AnNo 5, 9 and 3 yield AnNo 9, then 5. AnNo fills
            // both Id and AnNo.
            return new ApolonScenario()
            {
                AcKey = scenario?.AcKey,
                Qid = scenario?.AnQid ?? 0,
                ScenarioName = scenario?.AcScenarioName,
                MaxRepetition = scenario?.AnRepetition ?? 0,
                Items = scenario?.TZeApolonItem
                .Where(q => q.AcOrder != 0)
                .OrderBy(q => q.AcOrder)
                .ThenBy(q => q.AnNo)
                .Select(item => new ApolonScenarioItem()
                {
                    Id = item.AnNo,
                    AcKey = item.AcKey,
                    AnNo = item.AnNo,
                    Order = item.AcOrder,
                    TimeDuration = item.AnTimeDuration,
                    Name = item.AcName,
                }) ?? new List<ApolonScenarioItem>()
            };
        }

        /// <summary>
        /// All rows are loaded before filtering, because the Split over AcUserList runs in memory.
        /// Entries must match exactly: with "12;7;30", userDbId "7" matches but "1" does not.
        /// </summary>
        private IEnumerable<string> GetUserApolons(string userDbId)
        {
            return Context.TPaSysAutoRun
                .ToList()
                .Where(q => q.AcUserList.Split(";").Any(x => x == userDbId))
                .OrderByDescending(q => q.AnQid)
                .Select(q => q.AcParameters) 
                .ToList();
        }
        #endregion
    }
}
