/*
 * Creates, changes, removes and reads the daily allowance rows of travel orders. It runs stored
 * procedures and embedded SQL scripts through SpCall on the shared context, and reads rows through
 * DbEntitySet. Automatic filling in Add and AddFromDistance runs pHR_TrvlDailyAllowFill and then
 * pHR_TrvlFillDailyAllow for one key and item number. Manual inserts and updates run resource
 * scripts that return an SpExecResult, where Status "T" counts as success. The batch Update sends
 * each row to update, manual insert or automatic fill, and stops at the first non-null result
 * whose Status is not "T".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Manager to manage travel orders daily allows (dodatki/dnevnice)
    /// </summary>
    public class TravelOrderDailyAllowManager : BaseManager<VRwTrvlItemDailyAllow>, ITravelOrderDailyAllowManager
    {
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        /// <summary>
        /// Used only by Add, to read the travel order whose AcSumHours is forwarded to the fill
        /// procedure.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        /// <summary>
        /// The two managers are stored as given, and the context goes to BaseManager, whose Context
        /// and DbEntitySet are used below.
        /// </summary>
        public TravelOrderDailyAllowManager(
            PantheonDbContext context, 
            ITPaSysParamSysManager tPaSysParamSysManager, 
            ITravelOrderManager travelOrderManager
            ) : 
            base(context)
        {
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _travelOrderManager = travelOrderManager;
        }

        /// <summary>
        /// works like an insert, adds travel order daily allows (dodatki/dnevnice) based on travel orders items (we make a call to db SP pHR_TrvlDailyAllowFill)
        /// </summary>
        /// <param name="dailyAllow"></param>
        /// <param name="userId"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public int Add(TravelOrderDailyAllow dailyAllow, int userId, string country = "")
        {
            // Both values stay 0 in this method and are sent unchanged: this one as
            // @Iris1004724No, and showIris as @cShowIris to the second procedure.
            var Iris1004724No = 0;
            var showIris = 0;
            // Takes AcLocalization from the first system parameter row; with no rows,
            // FirstOrDefault yields the type's default.
            var acLocalization = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault();
            // The null-forgiving operator only affects compile-time analysis, so a null AcKey is
            // still passed on to the lookup.
            var travelOrder = _travelOrderManager.Get(dailyAllow.AcKey!);

            // Example: if the order exists with AcSumHours "T", then "T" is sent as @cSumHours; if
            // the lookup returns null, the literal "F" is sent instead.
            var sumHours = travelOrder != null ? travelOrder.AcSumHours : "F";
            try
            {
                // The first procedure must finish before the second runs, and if it throws,
                // pHR_TrvlFillDailyAllow is not called. When the caller omits the country, an
                // empty string is sent, not null.
                SpCall.WithContext(base.Context)
                    .WithSpName("pHR_TrvlDailyAllowFill")
                    .WithParameter("@cKey", dailyAllow.AcKey)
                    .WithParameter("@nNo", dailyAllow.AnNo)
                    .WithParameter("@cSumHours", sumHours)
                    .WithParameter("@cZakonodaja", acLocalization)
                    .WithParameter("@lIsInstallGE", "F")
                    .WithParameter("@Iris1004724No", Iris1004724No)
                    .WithParameter("@cDistanceCountry", country)
                     .ExecuteCommand();

                // The int returned is whatever ExecuteCommand reports for this second procedure;
                // the first call's result is discarded.
                return SpCall.WithContext(base.Context)
                    .WithSpName("pHR_TrvlFillDailyAllow")
                    .WithParameter("@cKey", dailyAllow.AcKey)
                    .WithParameter("@nNo", dailyAllow.AnNo)
                    .WithParameter("@cShowIris", showIris)
                    .ExecuteCommand();
            }
            catch (Exception)
            {
                // A bare throw keeps the original exception and stack trace, so callers see the
                // SpCall failure itself.
                throw;
            }
        }

        /// <summary>
        /// Gets daily allow from distance
        /// </summary>
        /// <param name="distanceToAdd"></param>
        /// <returns></returns>
        public int AddFromDistance(TravelOrderDistance distanceToAdd)
        {
            // Same two-step fill as Add, but keyed by the distance's OrdinalNumber instead of a
            // daily allow's AnNo, and without reading the travel order.
            var Iris1004724No = 0;
            var showIris = 0;
            // This char 'F' is sent as @lIsInstallGE, while @cSumHours always receives the literal
            // "T". No @cDistanceCountry parameter is passed in this method.
            var sumHours = 'F';
            var acLocalization = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault();

            try
            {
                // If this first call throws, the second is skipped and the exception is rethrown
                // below.
                SpCall.WithContext(base.Context)
                    .WithSpName("pHR_TrvlDailyAllowFill")
                    .WithParameter("@cKey", distanceToAdd.AcKey)
                    .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                    .WithParameter("@cSumHours", "T")
                    .WithParameter("@cZakonodaja", acLocalization)
                    .WithParameter("@lIsInstallGE", sumHours)
                    .WithParameter("@Iris1004724No", Iris1004724No)
                    .ExecuteCommand();

                return SpCall.WithContext(base.Context)
                    .WithSpName("pHR_TrvlFillDailyAllow")
                    .WithParameter("@cKey", distanceToAdd.AcKey)
                    .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                    .WithParameter("@cShowIris", showIris)
                    .ExecuteCommand();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// works like an insert, adds travel order daily allow (dodatki/dnevnice) manualy
        /// </summary>
        /// <param name="dailyAllow"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public SpExecResult AddManual(TravelOrderDailyAllow dailyAllow, int userId)
        {
            // The insert statement is loaded from the embedded resource
            // TravelOrders.DailyAllowInsert rather than called by procedure name.
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowInsert");
            try
            {
                // Meal flags are converted with SqlDataConverter.ToString before sending, and a
                // null anPriceFieldBonus becomes 0. Status and error start as empty strings. The
                // first row of the script's result is returned, or null if there is none.
                return SpCall.WithContext(base.Context)
                    .WithSql(sql)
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
                    .Execute<SpExecResult>().FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// works like an insert, adds travel order daily allow (dodatki/dnevnice) default
        /// </summary>
        /// <param name="dailyAllow"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public SpExecResult AddDefault(TravelOrderDailyAllow dailyAllow, int userId)
        {
            // The FX rate is always null and the field bonus is always 0.
            return
                   SpCall.WithContext(base.Context)
                .WithSpName("pRW_TrvlItemDailyAllowInsert")
                .WithParameter("cKey", dailyAllow.AcKey)
                .WithParameter("nNo", dailyAllow.AnNo)
                .WithParameter("@cStatus", string.Empty)
                .WithParameter("@cError", string.Empty)
                .WithParameter("@nUserId", userId)
                .WithParameter("@cCountry", dailyAllow.Country)
                .WithParameter("@cDailyAllow", dailyAllow.DailyAllow)
                .WithParameter("@nDayAllowNo", dailyAllow.anDailyAllowNo)
                .WithParameter("@cBreakfast", dailyAllow.IsBreakfastIncluded)
                .WithParameter("@cLunch", dailyAllow.IsLunchIncluded)
                .WithParameter("@cDinner", dailyAllow.IsDinnerIncluded)
                .WithParameter("@dDateHourFrom", dailyAllow.DateHourFrom)
                .WithParameter("@dDateHourTo", dailyAllow.DateHourTo)
                .WithParameter("@cCurrency", dailyAllow.Currency)
                .WithParameter("@nFXRate", null)
                .WithParameter("@nPriceFieldBonus", 0)
                .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Updates travel order daily allow(dodatek/dnevnica)
        /// </summary>
        /// <param name="dailyAllow"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId)
        {
            // Uses the TravelOrders.DailyAllowUpdate script, passing key, item number and anId
            // along with the edited values.
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowUpdate");
            try
            {
                // Same parameters as AddManual plus @nID, except that anPriceFieldBonus is passed
                // as is, without the ?? 0 fallback. Returns the first result row, or null; the
                // batch Update treats null as success.
                return
                    SpCall.WithContext(base.Context)
                        .WithSql(sql)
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
                        .Execute<SpExecResult>().FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates all travel order daily allows (dodatki/dnevnice)
        /// </summary>
        /// <param name="dailyAllows"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        public SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int currentUserId)
        {
            //This condition is only valid if there are items added previously. Otherwise, call refresh daily allows
            if (string.IsNullOrEmpty(dailyAllows.FirstOrDefault()?.AcKey))
            {
                // An empty sequence also lands here, because FirstOrDefault gives null and the
                // null-conditional turns AcKey into null. Only the first element's key is checked.
                return SpExecResult.Empty;
            }

            // Rows with QId 0, meaning rows not yet stored, are inserted; rows that already
            // exist are updated.
            foreach (var dA in dailyAllows)
            {
                if (dA.QId != 0)
                {
                    // Resolves to the single-row Update overload above.
                    var updateResult = Update(dA, currentUserId);
                    // A null result counts as success and the loop continues. Any Status other
                    // than "T" stops processing, and rows handled earlier keep whatever their
                    // calls already wrote, since nothing here undoes them.
                    if (updateResult != null && updateResult.Status != "T")
                    {
                        return updateResult;
                    }
                }
                else if (dA.AddManual)
                {
                    // A failed insert stops the loop and its result is returned to the caller.
                    var insertResult = AddManual(dA, currentUserId);
                    if (insertResult != null && insertResult.Status != "T")
                    {
                        return insertResult;
                    }
                }
                else
                {
                    // Rows with QId 0 and AddManual false run the automatic fill for their key and
                    // item number. Its int result is ignored, so only an exception can stop the
                    // loop from this branch. Example: rows with QId 7, then QId 0 with AddManual
                    // true, then QId 0 with AddManual false give an update, a manual insert and a
                    // fill, in that order.
                    Add(dA, currentUserId);
                }
            }

            // Reached only when no row stopped the loop; a new result with only Status set to "T"
            // is returned.
            return new SpExecResult() { Status = "T" };
        }

        /// <summary>
        /// Deletes daily allows (dodatek/dnevnica) by id (qId)
        /// </summary>
        /// <param name="qId"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        public SpExecResult Delete(int qId, int currentUserId)
        {
            // The row is read before it is deleted, because its key and item number are needed
            // afterwards for the refill. If no row exists it is null, and the refill is skipped.
            var dailyAllow = Get(qId);
            // The procedure gets an empty key and zero numbers, and the row to delete is passed
            // only through nQId. Its first result row, or null, is what the method returns.
            var result = SpCall.WithContext(base.Context)
               .WithSpName("SELTATIX_TrvlItemDailyAllowDelete")
               .WithParameter("cKey", string.Empty)
               .WithParameter("nNo", 0)
               .WithParameter("nID", 0)
               .WithParameter("cStatus", string.Empty)
               .WithParameter("cError", string.Empty)
               .WithParameter("nUserId", currentUserId)
               .WithParameter("nQId", qId)
               .Execute<SpExecResult>().FirstOrDefault();

            if (dailyAllow != null)
            {
                // Reruns the fill for the deleted row's key and item number with @cShowIris 0.
                // This happens whatever Status the delete reported, and its outcome is not part of
                // the returned result.
                SpCall.WithContext(base.Context)
                   .WithSpName("pHR_TrvlFillDailyAllow")
                   .WithParameter("@cKey", dailyAllow.AcKey)
                   .WithParameter("@nNo", dailyAllow.AnNo)
                   .WithParameter("@cShowIris", 0)
                   .ExecuteCommand();
            }

            return result;
        }


        /// <summary>
        /// Deletes all daily travel order daily allows (dodatki/dnevnice)
        /// </summary>
        /// <param name="acKey"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        public SpExecResult DeleteAll(string acKey, int currentUserId)
        {
            // Only DailyAllowsOnly is true; WholeDocument, ItemsOnly, ExpensesOnly and
            // AttachmentsOnly are false. Only the key is passed, with no item number. Returns the
            // first result row, or null.
            return SpCall.WithContext(base.Context)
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


        }

        /// <summary>
        /// Gets a list of daily allows by access key (acKey)
        /// </summary>
        /// <param name="acKey"></param>
        /// <returns></returns>
        public IQueryable<VRwTrvlItemDailyAllow> Get(string acKey)
        {
            // Rows for one key come back ordered by item number AnNo; rows sharing an AnNo are
            // given no further order here.
            return DbEntitySet
                .Where(q => q.AcKey == acKey)
                .OrderBy(o => o.AnNo);
        }

        /// <summary>
        /// Gets a daily allow by id (anQid)
        /// </summary>
        /// <param name="anQid"></param>
        /// <returns></returns>
        public VRwTrvlItemDailyAllow Get(int anQid)
        {
            // Returns null when no row has this AnQid.
            return DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
        }

        /// <summary>
        /// Gets a list of daily allows by distance
        /// </summary>
        /// <param name="acKey"></param>
        /// <param name="anNo"></param>
        /// <returns></returns>
        public IQueryable<VRwTrvlItemDailyAllow> GetByDistance(string acKey, int anNo)
        {
            // Unlike Get by key, this filter adds no ordering.
            return DbEntitySet
                .Where(q => q.AcKey == acKey && q.AnNo == anNo);
        }

        /// <summary>
        /// Gets a daily allow amount from db
        /// </summary>
        /// <param name="acKey"></param>
        /// <returns></returns>
        public IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey)
        {
            // The cost query comes from the embedded resource TravelOrders.CostDailyAllow and
            // takes the key as acKey.
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.CostDailyAllow");

            var result = SpCall.WithContext(base.Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelOrderCostDailyAllow>();

            // Rows whose anDayAllowNo is 0 or negative are dropped, so a key with only such rows
            // gives an empty sequence rather than null.
            return result.Where(q => q.anDayAllowNo > 0);
        }
    }
}
