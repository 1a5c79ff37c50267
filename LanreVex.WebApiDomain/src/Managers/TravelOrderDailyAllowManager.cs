/*
 * Creates, changes, deletes and reads the daily allowance rows of travel orders, keyed by order
 * key and distance number. Automatic creation runs two stored procedures in turn,
 * pHR_TrvlDailyAllowFill and then pHR_TrvlFillDailyAllow, with a localization value from the
 * system parameter manager. Manual inserts and updates run SQL script resources that report back
 * through an SpExecResult status row. The batch Update sends each new entry down the manual or
 * automatic path, and Delete reruns the fill procedure for the distance it touched. GetDayLimit,
 * GetMaxDailyAllow and GetCostDailyAllow supply the day bounds, maximum and cost rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.Enums;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDailyAllowManager : BaseManager<VRwTrvlItemDailyAllow>, ITravelOrderDailyAllowManager
    {
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderDailyAllowManager(PantheonDbContext context, ITPaSysParamSysManager tPaSysParamSysManager, ITravelOrderManager travelOrderManager) : base(context)
        {
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _travelOrderManager = travelOrderManager;
        }

        public int Add(TravelOrderDailyAllow dailyAllow, int userId, string country = "", string sumHours = null)
        {
            int irisId = 0;
            int showIris = 0;
            var zakonodaja = _tPaSysParamSysManager.GetLocalization();

            try
            {
                // Both procedures receive the same key and distance number; irisId and showIris
                // are always 0 here.
                var FastLoad = SpCall.WithContext(Context)
                        .WithSpName("pHR_TrvlDailyAllowFill")
                        .WithParameter("@cKey", dailyAllow.AcKey)
                        .WithParameter("@nNo", dailyAllow.AnNo)
                        .WithParameter("@cSumHours", sumHours)
                        .WithParameter("@cZakonodaja", zakonodaja)
                        .WithParameter("@lIsInstallGE", "F")
                        .WithParameter("@Iris1004724No", irisId)
                        .WithParameter("@cDistanceCountry", country)
                        .ExecuteCommand();

                var result = SpCall.WithContext(Context)
                        .WithSpName("pHR_TrvlFillDailyAllow")
                        .WithParameter("@cKey", dailyAllow.AcKey)
                        .WithParameter("@nNo", dailyAllow.AnNo)
                        .WithParameter("@cShowIris", showIris)
                        .ExecuteCommand();

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int AddFromDistance(TravelOrderDistance distanceToAdd)
        {
            int irisId = 0;
            int showIris = 0;
            char useFastLoad = 'F';
            var zakonodaja = _tPaSysParamSysManager.GetLocalization();
            try
            {
                var FastLoad = SpCall.WithContext(Context)
                        .WithSpName("pHR_TrvlDailyAllowFill")
                        .WithParameter("@cKey", distanceToAdd.AcKey)
                        .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                        .WithParameter("@cSumHours", "T")
                        .WithParameter("@cZakonodaja", zakonodaja)
                        .WithParameter("@lIsInstallGE", useFastLoad)
                        .WithParameter("@Iris1004724No", irisId)
                        .ExecuteCommand();

                var result = SpCall.WithContext(Context)
                        .WithSpName("pHR_TrvlFillDailyAllow")
                        .WithParameter("@cKey", distanceToAdd.AcKey)
                        .WithParameter("@nNo", distanceToAdd.OrdinalNumber)
                        .WithParameter("@cShowIris", showIris)
                        .ExecuteCommand();

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts one allowance row with the caller's own values through the
        /// TravelOrders.DailyAllowInsert script and returns its first SpExecResult row, or null
        /// when the script yields none. Meal flags are converted with SqlDataConverter.ToString,
        /// and a null field bonus is sent as 0.
        /// </summary>
        public SpExecResult AddManual(TravelOrderDailyAllow dailyAllow, int userId)
        {
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowInsert");

            try
            {
                var result = SpCall.WithContext(Context)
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
                        .WithParameter("@nPriceFieldBonus", dailyAllow.anPriceFieldBonus ?? 0m)
                        .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                        .Execute<SpExecResult>().FirstOrDefault();

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts through pRW_TrvlItemDailyAllowInsert with no exchange rate and a zero field
        /// bonus.
        /// </summary>
        public SpExecResult AddDefault(TravelOrderDailyAllow dailyAllow, int userId)
        {
            // Calls the stored procedure by name rather than a script resource, and like AddManual
            // returns the first SpExecResult row or null.
            var result = SpCall.WithContext(Context)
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
                       .WithParameter("@nFXRate", null)
                       .WithParameter("@nPriceFieldBonus", 0)
                       .WithParameter("@nPriceDailyAllow", dailyAllow.anPriceDailyAllow)
                       .Execute<SpExecResult>().FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Rewrites an existing row addressed by AcKey, AnNo and anId through the
        /// TravelOrders.DailyAllowUpdate script. Unlike AddManual, anPriceFieldBonus is passed as
        /// it is, so a null bonus is not replaced by 0.
        /// </summary>
        public SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId)
        {
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowUpdate");

            try
            {
                var result = SpCall.WithContext(Context)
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

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only entries with QId 0 not marked Deleted are inserted, each through AddManual or Add
        /// depending on its AddManual flag. Entries with any other QId are left unchanged. Null
        /// input, an empty list or an empty key on the first entry returns SpExecResult.Empty.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int currentUserId)
        {
            // Only the first entry's key is checked; later entries are not compared with it.
            var orderKey = dailyAllows?.FirstOrDefault()?.AcKey;

            if (string.IsNullOrEmpty(orderKey))
            {
                return SpExecResult.Empty;
            }

            // Entries already stored (QId not 0) and those flagged Deleted are skipped, so this
            // overload never updates or deletes rows.
            foreach (var dailyAllow in dailyAllows.Where(x => !x.Deleted && x.QId == 0))
            {
                if (dailyAllow.AddManual)
                {
                    // A failed insert stops the loop and its result is returned to the caller.
                    var insertResult = AddManual(dailyAllow, currentUserId);
                    // A null result counts as success and the loop carries on.
                    if (insertResult != null && insertResult.Status != "T")
                    {
                        return insertResult;
                    }
                }
                else
                {
                    // The automatic path's return value is not checked, so only an exception from
                    // Add stops the loop.
                    Add(dailyAllow, currentUserId);
                }
            }

            // Reached when no manual insert reported a status other than "T", including when the
            // filter left no entries at all.
            return new SpExecResult { Status = "T" };
        }

        /// <summary>
        /// The row is read before deleting because its AcKey and AnNo are needed afterwards to
        /// rerun pHR_TrvlFillDailyAllow for that distance; with no such row the refill is skipped.
        /// </summary>
        public SpExecResult Delete(int qId, int currentUserId)
        {
            var daliAllow = Get(qId);

            // The procedure identifies the row only through nQId; key, number and ID are sent as
            // empty or zero.
            var sqlResult = SpCall.WithContext(Context)
                    .WithSpName("SELTATIX_TrvlItemDailyAllowDelete")
                    .WithParameter("cKey", string.Empty)
                    .WithParameter("nNo", 0)
                    .WithParameter("nID", 0)
                    .WithParameter("cStatus", string.Empty)
                    .WithParameter("cError", string.Empty)
                    .WithParameter("nUserId", currentUserId)
                    .WithParameter("nQId", qId)
                    .Execute<SpExecResult>().FirstOrDefault();

            // The refill's own result is discarded; the caller receives only the delete
            // procedure's result.
            if (daliAllow != null)
            {
                SpCall.WithContext(Context)
                        .WithSpName("pHR_TrvlFillDailyAllow")
                        .WithParameter("@cKey", daliAllow.AcKey)
                        .WithParameter("@nNo", daliAllow.AnNo)
                        .WithParameter("@cShowIris", 0)
                        .ExecuteCommand();
            }

            return sqlResult;
        }

        public SpExecResult DeleteAll(string acKey, int currentUserId)
        {
            // Of the pRW_TrvlDelete scope flags only DailyAllowsOnly is true; the whole-document,
            // items, expenses and attachments flags are false, and the order is addressed by acKey
            // alone.
            var sqlResult = SpCall.WithContext(Context)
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

            return sqlResult;
        }

        public IQueryable<VRwTrvlItemDailyAllow> Get(string acKey)
        {
            // All allowances of one order, ordered by distance number and returned as a query so
            // callers can filter further before it runs.
            return DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o => o.AnNo);
        }

        public VRwTrvlItemDailyAllow Get(int anQid)
        {
            // Returns null when no row has that QId; Delete relies on this to skip the refill.
            return DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
        }

        public IQueryable<VRwTrvlItemDailyAllow> GetByDistance(string acKey, int anNo)
        {
            // Rows for one distance, in no set order.
            return DbEntitySet.Where(q => q.AcKey == acKey && q.AnNo == anNo);
        }

        /// <summary>
        /// Computes how many calendar days the whole order spans and how many allowance days the
        /// other distances already use. The span runs from the earliest From to the latest To,
        /// counted inclusively by date only: From on day 3 at 22:00 and To on day 5 at 01:00 give 5
        /// - 3 + 1 = 3 days. If either bound is missing, MaxDays stays 0.
        /// </summary>
        public TravelOrderDailyAllowDayLimit GetDayLimit(string acKey, int anNo)
        {
            // The requested distance is excluded here so its own allowance days are not counted in
            // Used; its dates are merged in separately below.
            var items = Context.Set<THrTrvlItem>().Where(p => p.AcKey == acKey && p.AnNo != anNo).OrderBy(p => p.AnNo).ToList();

            // These bounds are taken from the first and last item in AnNo order, not from the
            // smallest From and largest To across items; with no other items both are null.
            var minDate = items.FirstOrDefault()?.AdDateHourFrom;
            var maxDate = items.LastOrDefault()?.AdDateHourTo;

            var thisDistance = Context.Set<THrTrvlItem>().FirstOrDefault(p => p.AcKey == acKey && p.AnNo == anNo);

            // This distance widens the range when its From is earlier, or when the other items
            // gave no From at all; the To check below works the same way.
            if (thisDistance?.AdDateHourFrom != null)
            {
                if (minDate == null || thisDistance.AdDateHourFrom < minDate)
                {
                    minDate = thisDistance.AdDateHourFrom;
                }
            }

            if (thisDistance?.AdDateHourTo != null)
            {
                if (maxDate == null || thisDistance.AdDateHourTo > maxDate)
                {
                    maxDate = thisDistance.AdDateHourTo;
                }
            }

            var max = 0;

            if (minDate.HasValue && maxDate.HasValue)
            {
                max = (maxDate.Value.Date - minDate.Value.Date).Days + 1;
            }

            // Used sums AnDayAllowNo over the other distances only; rows with no value add
            // nothing, and with no other distances it is 0.
            var used = (double)(items.Sum(p => p.AnDayAllowNo) ?? 0.0);

            var result = new TravelOrderDailyAllowDayLimit() { MaxDays = max, Used = used };

            return result;
        }

        /// <summary>
        /// Runs the TravelOrders.CheckMaxDailyAllow script with aDayAllowNo set to 0.0 and maps its
        /// Result and Poz into the return model; when the script yields no row, both become 0.
        /// </summary>
        public TravelOrderDailyAllowMax GetMaxDailyAllow(string acKey, int anNo)
        {
            var checkMaxDailyAllowSql = SqlResourceHelper.GetResourceContent("TravelOrders.CheckMaxDailyAllow");

            var result = SpCall.WithContext(Context)
                   .WithSql(checkMaxDailyAllowSql)
                   .WithParameter("acKey", acKey)
                   .WithParameter("anNo", anNo)
                   .WithParameter("aDayAllowNo", 0.0)
                   .Execute<CheckMaxDailyAllowResult>().FirstOrDefault();

            var returnModel = new TravelOrderDailyAllowMax();
            returnModel.Max = result?.Result ?? 0.0;
            returnModel.Poz = result?.Poz ?? 0;
            return returnModel;
        }


        /// <summary>
        /// Reads per-order cost rows from the TravelOrders.CostDailyAllow script and drops those
        /// whose anDayAllowNo is zero or negative.
        /// </summary>
        public IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey)
        {
            var checkMaxDailyAllowSql = SqlResourceHelper.GetResourceContent("TravelOrders.CostDailyAllow");

            var result = SpCall.WithContext(Context)
                   .WithSql(checkMaxDailyAllowSql)
                   .WithParameter("acKey", acKey)
                   .ExecuteScript<TravelOrderCostDailyAllow>();

            return result.Where(q => q.anDayAllowNo > 0.0);
        }
    }
}
