/*
 * Writes and reads the daily allowance rows of travel orders through the SpCall builder on the
 * shared database context. Automatic entries run two stored procedures in sequence,
 * pHR_TrvlDailyAllowFill and then pHR_TrvlFillDailyAllow, for the same key and item number, and
 * pass back the second call's result. Manual inserts and updates run embedded SQL scripts, with
 * every field taken from the caller's object. The batch Update sends each incoming item to the
 * delete, manual or automatic path. Reads use the base manager's entity set, or an embedded cost
 * script for cost lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDailyAllowManager
        : BaseManager<VRwTrvlItemDailyAllow>, ITravelOrderDailyAllowManager
    {
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;

        public TravelOrderDailyAllowManager(PantheonDbContext context, ITPaSysParamSysManager tPaSysParamSysManager) : base(context)
        {
            _tPaSysParamSysManager = tPaSysParamSysManager;
        }

        /// <summary>
        /// Runs the two fill procedures in order for the item's AcKey and AnNo and returns what
        /// ExecuteCommand reports for the second one. An exception from either call propagates to
        /// the caller, and if the first call fails the second is never run.
        /// </summary>
        public int Add(TravelOrderDailyAllow dailyAllow, int userId)
        {
            // Both values stay at 0 here and are sent as @Iris1004724No and @cShowIris.
            int nInlcudedSat = 0;
            int nShowIris = 0;
            // This runs before the try block, so the system parameters are loaded before any
            // procedure is called.
            string acLang = _tPaSysParamSysManager.Get().AcLocalization;

            try
            {
                // This call sends "F" for @cSumHours, whereas AddFromDistance sends "T" and is
                // otherwise built the same way.
                var spCall = SpCall
                    .WithContext(Context)
                        .WithSpName("pHR_TrvlDailyAllowFill")
                             .WithParameter("@cKey", dailyAllow.AcKey)
                             .WithParameter("@nNo", dailyAllow.AnNo)
                             .WithParameter("@cSumHours", "F")
                             .WithParameter("@cZakonodaja", acLang)
                             .WithParameter("@lIsInstallGE", "F")
                             .WithParameter("@Iris1004724No", nInlcudedSat);

                // The return value of the first procedure is discarded, and only the second call's
                // result reaches the caller.
                spCall.ExecuteCommand();

                var spCall1 = SpCall
                    .WithContext(Context)
                        .WithSpName("pHR_TrvlFillDailyAllow")
                             .WithParameter("@cKey", dailyAllow.AcKey)
                             .WithParameter("@nNo", dailyAllow.AnNo)
                             .WithParameter("@cShowIris", nShowIris);

                return spCall1.ExecuteCommand();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int AddFromDistance(TravelOrderDistance distanceToAdd)
        {
            int nInlcudedSat = 0;
            int nShowIris = 0;
            char chIsInstallGE = 'F';
            string acLang = _tPaSysParamSysManager.Get().AcLocalization;

            try
            {
                var spCall = SpCall
                    .WithContext(Context)
                        .WithSpName("pHR_TrvlDailyAllowFill")
                             .WithParameter("@cKey", distanceToAdd.AcKey)
                             .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                             .WithParameter("@cSumHours", "T")
                             .WithParameter("@cZakonodaja", acLang)
                             .WithParameter("@lIsInstallGE", chIsInstallGE)
                             .WithParameter("@Iris1004724No", nInlcudedSat);

                spCall.ExecuteCommand();

                var spCall1 = SpCall
                    .WithContext(Context)
                        .WithSpName("pHR_TrvlFillDailyAllow")
                             .WithParameter("@cKey", distanceToAdd.AcKey)
                             .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                             .WithParameter("@cShowIris", nShowIris);

                return spCall1.ExecuteCommand();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts one allowance by running the embedded TravelOrders.DailyAllowInsert script, with
        /// the country, type, meal flags, time span, currency, rate and prices all taken from the
        /// caller. It returns the int from ExecuteCommand, not a result row.
        /// </summary>
        public int AddManual(TravelOrderDailyAllow dailyAllow, int userId)
        {
            string sqlScript = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowInsert");

            try
            {
                return SpCall
                    .WithContext(Context)
                        .WithSql(sqlScript)
                            .WithParameter("cKey", dailyAllow.AcKey)
                            .WithParameter("nNo", dailyAllow.AnNo)
                            .WithParameter("@cStatus", string.Empty)
                            .WithParameter("@cError", string.Empty)
                            .WithParameter("@nUserId", userId)
                            .WithParameter("@cCountry", dailyAllow.Country)
                            .WithParameter("@cDailyAllow", dailyAllow.DailyAllow)
                            .WithParameter("@nDayAllowNo", dailyAllow.anDailyAllowNo)
                            .WithParameter("@cBreakfast", SqlDataConverter.ToString(dailyAllow.IsBreakfastIncluded))
                            .WithParameter("@cLunch", SqlDataConverter.ToString(dailyAllow.IsLunchIncluded))
                            .WithParameter("@cDinner", SqlDataConverter.ToString(dailyAllow.IsDinnerIncluded))
                            .WithParameter("@dDateHourFrom", dailyAllow.DateHourFrom)
                            .WithParameter("@dDateHourTo", dailyAllow.DateHourTo)
                            .WithParameter("@cCurrency", dailyAllow.Currency)
                            .WithParameter("@nFXRate", dailyAllow.anFxRate)
                            .WithParameter("@nPriceFieldBonus", dailyAllow.anPriceFieldBonus ?? 0)
                            .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                    .ExecuteCommand();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public SpExecResult AddDefault(TravelOrderDailyAllow dailyAllow, int userId)
        {
            var allow = SpCall
                .WithContext(Context)
                    .WithSpName("pRW_TrvlItemDailyAllowInsert")
                        .WithParameter("cKey", dailyAllow.AcKey)
                        .WithParameter("nNo", dailyAllow.AnNo)
                        .WithParameter("@cStatus", string.Empty)
                        .WithParameter("@cError", string.Empty)
                        .WithParameter("@nUserId", userId)
                        .WithParameter("@cCountry", dailyAllow.Country)
                        .WithParameter("@cDailyAllow", dailyAllow.DailyAllow)
                        .WithParameter("@nDayAllowNo", dailyAllow.anDailyAllowNo)
                        .WithParameter("@cBreakfast", SqlDataConverter.ToString(dailyAllow.IsBreakfastIncluded))
                        .WithParameter("@cLunch", SqlDataConverter.ToString(dailyAllow.IsLunchIncluded))
                        .WithParameter("@cDinner", SqlDataConverter.ToString(dailyAllow.IsDinnerIncluded))
                        .WithParameter("@dDateHourFrom", dailyAllow.DateHourFrom)
                        .WithParameter("@dDateHourTo", dailyAllow.DateHourTo)
                        .WithParameter("@cCurrency", dailyAllow.Currency)
                        .WithParameter("@nFXRate", (object)null)
                        .WithParameter("@nPriceFieldBonus", 0)
                        .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                        .Execute<SpExecResult>()
                .FirstOrDefault();
            
            return allow;
        }

        /// <summary>
        /// Rewrites one existing allowance, identified by AcKey, AnNo and anId, using the embedded
        /// TravelOrders.DailyAllowUpdate script. It returns the first result row, or null when
        /// there is none.
        /// </summary>
        public SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId)
        {
            string sqlScript = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowUpdate");
            
            try
            {
                var travelOrderCost = SpCall
                    .WithContext(Context)
                        .WithSql(sqlScript)
                            .WithParameter("@cKey", dailyAllow.AcKey)
                            .WithParameter("@nNo", dailyAllow.AnNo)
                            .WithParameter("@nID", dailyAllow.anId)
                            .WithParameter("@cStatus", string.Empty)
                            .WithParameter("@cError", string.Empty)
                            .WithParameter("@nUserId", userId)
                            .WithParameter("@cCountry", dailyAllow.Country)
                            .WithParameter("@cDailyAllow", dailyAllow.DailyAllow)
                            .WithParameter("@nDayAllowNo", dailyAllow.anDailyAllowNo)
                            .WithParameter("@cBreakfast", SqlDataConverter.ToString(dailyAllow.IsBreakfastIncluded))
                            .WithParameter("@cLunch", SqlDataConverter.ToString(dailyAllow.IsLunchIncluded))
                            .WithParameter("@cDinner", SqlDataConverter.ToString(dailyAllow.IsDinnerIncluded))
                            .WithParameter("@dDateHourFrom", dailyAllow.DateHourFrom)
                            .WithParameter("@dDateHourTo", dailyAllow.DateHourTo)
                            .WithParameter("@cCurrency", dailyAllow.Currency)
                            .WithParameter("@nFXRate", dailyAllow.anFxRate)
                            .WithParameter("@nPriceFieldBonus", dailyAllow.anPriceFieldBonus)
                            .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                        .Execute<SpExecResult>()
                        .FirstOrDefault();

                return travelOrderCost;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies an edited allowance list in three passes: all deletions first, then new rows,
        /// then existing rows. A row removed in the edit is therefore gone before any new row for
        /// the same document is written. The per-call results are discarded, and an exception from
        /// any call stops the calls that remain.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int currentUserId)
        {
            // Only the first item is checked. An empty list, or a first item without AcKey,
            // returns SpExecResult.Empty and writes nothing, even if later items carry keys.
            if (string.IsNullOrEmpty(dailyAllows.FirstOrDefault()?.AcKey)) return SpExecResult.Empty;

            // An item flagged Deleted is only deleted, whatever its QId. Among the other items, a
            // QId of 0 sends the item to the add pass and any other value sends it to the update
            // pass.
            var dailyAllowsForDelete = dailyAllows.Where(x => x.Deleted);
            var dailyAllowsForAdd = dailyAllows.Where(x => !x.Deleted && x.QId == 0);
            var dailyAllowsForUpdate = dailyAllows.Where(x => !x.Deleted && x.QId != 0);
            
            foreach (var dailyAllow in dailyAllowsForDelete)
            {
                Delete(dailyAllow.QId, currentUserId);
            }

            foreach (var dailyAllow in dailyAllowsForAdd)
            {
                // The item's AddManual flag picks the path: manual items run the insert script,
                // and all others run the automatic fill for their key and number.
                if (dailyAllow.AddManual) AddManual(dailyAllow, currentUserId);
                else Add(dailyAllow, currentUserId);
            }

            foreach (var dailyAllow in dailyAllowsForUpdate)
            {
                // Existing manual items are rewritten by the single-item Update. Existing
                // non-manual items are not updated by id; instead, Add runs the automatic fill
                // again for their key and number.
                if (dailyAllow.AddManual) Update(dailyAllow, currentUserId);
                else Add(dailyAllow, currentUserId);
            }
            
            // The fixed status "T" is returned regardless of what the individual calls above
            // produced.
            return new SpExecResult() {Status = "T"};
        }

        /// <summary>
        /// Removes one allowance through SELTATIX_TrvlItemDailyAllowDelete and returns its first
        /// result row, or null. Key, item number and id are sent as empty or zero, so only nQId and
        /// nUserId carry values from the caller.
        /// </summary>
        public SpExecResult Delete(int qId, int currentUserId)
        {
            var allow = SpCall
                .WithContext(Context)
                    .WithSpName("SELTATIX_TrvlItemDailyAllowDelete")
                        .WithParameter("cKey", string.Empty)
                        .WithParameter("nNo", 0)
                        .WithParameter("nID", 0)
                        .WithParameter("cStatus", string.Empty)
                        .WithParameter("cError", string.Empty)
                        .WithParameter("nUserId", currentUserId)
                        .WithParameter("nQId", qId)
                    .Execute<SpExecResult>().FirstOrDefault();

            return allow;
        }

        /// <summary>
        /// Runs pRW_TrvlDelete for a whole document key with only the DailyAllowsOnly switch set to
        /// true. The whole-document, items, expenses and attachments switches are all false.
        /// </summary>
        private SpExecResult DeleteAll(string acKey, int currentUserId)
        {
            var allows = SpCall
                .WithContext(Context)
                    .WithSpName("pRW_TrvlDelete")
                        .WithParameter("cKey", acKey)
                        .WithParameter("cStatus", string.Empty)
                        .WithParameter("cError", string.Empty)
                        .WithParameter("nUserId", currentUserId)
                        .WithParameter("WholeDocument", SqlParamBool.False)
                        .WithParameter("ItemsOnly", SqlParamBool.False)
                        .WithParameter("DailyAllowsOnly", SqlParamBool.True)
                        .WithParameter("ExpensesOnly", SqlParamBool.False)
                        .WithParameter("AttachmentsOnly", SqlParamBool.False)
                    .Execute<SpExecResult>().FirstOrDefault();

            return allows;
        }

        /// <summary>
        /// Returns a query that has not run yet, over the view rows of one document, ordered by
        /// item number. It runs when the caller enumerates it, so the caller can add further
        /// filters first.
        /// </summary>
        public IQueryable<VRwTrvlItemDailyAllow> Get(string acKey)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o => o.AnNo);
        }

        /// <summary>
        /// Returns the view row with this QId, or null when no row matches.
        /// </summary>
        public VRwTrvlItemDailyAllow Get(int anQid)
        {
            return DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
        }

        /// <summary>
        /// Runs the embedded TravelOrders.CostDailyAllow script for one document and keeps only
        /// rows whose anDayAllowNo is greater than 0. For example, a row with 3 is kept, while rows
        /// with 0 or a negative number are dropped.
        /// </summary>
        public IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey)
        {
            string sqlScript = SqlResourceHelper.GetResourceContent("TravelOrders.CostDailyAllow");

            var travelOrderCosts = SpCall
                .WithContext(Context)
                    .WithSql(sqlScript)
                    .WithParameter("acKey", acKey)
                .ExecuteScript<TravelOrderCostDailyAllow>();

            return travelOrderCosts.Where(q => q.anDayAllowNo > 0);
        }
    }
}
