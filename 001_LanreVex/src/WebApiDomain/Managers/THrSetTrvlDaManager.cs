/*
 * Keeps dated daily-allowance rates, each identified by an allowance code and a date. Reads return
 * the rates newest first. Inserts, updates and removals are only staged on the entity set, and
 * nothing in this class calls SaveChanges, so they reach the database only when the caller saves
 * the context. Update and delete find their row through GetById, so a null date means no row is
 * found. The write methods catch exceptions and return null, so null can mean either "no such row"
 * or "the operation failed".
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTrvlDaManager : BaseManager<THrSetTrvlDa>, ITHrSetTrvlDaManager
    {
        public THrSetTrvlDaManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<THrSetTrvlDa> GetDailyWageValues(string acDailyAllow)
        {
            // Sorting by adDate descending puts the most recent rate first; the query is deferred
            // and runs when the caller enumerates it.
            return DbEntitySet.Where(x => x.acDailyAllow.Equals(acDailyAllow)).OrderByDescending(x => x.adDate);
        }

        public THrSetTrvlDa GetLastDailyWageValue(string acDailyAllow)
        {
            // Uses the same filter and order as GetDailyWageValues, so this yields the newest rate
            // for the code, or null if the code has no rows.
            return DbEntitySet.Where(x => x.acDailyAllow.Equals(acDailyAllow)).OrderByDescending(x => x.adDate)
                .FirstOrDefault();
        }
        public THrSetTrvlDa GetById(string acDailyAllow, DateTime? date)
        {
            // Find looks the row up by its key values and checks entities already tracked by the
            // context before querying; a null date skips the lookup and returns null.
            if (date != null)
            {
                return DbEntitySet.Find(acDailyAllow, date);
            }

            return null;

        }

        public THrSetTrvlDa AddDailyWageValue(DailyWageValue dailyWageValue, int userId)
        {
            try
            {
                // At creation the insert and change timestamps and the insert and change user ids
                // are set to the same values.
                var newDailyWag = new THrSetTrvlDa()
                {
                    acDailyAllow = dailyWageValue.DailyAllow,
                    adDate = dailyWageValue.Date,
                    anPriceTo = dailyWageValue.PriceTo,
                    anPriceAbove = dailyWageValue.PriceAbove,
                    acCurrency = dailyWageValue.Currency,
                    adTimeIns = DateTime.Now,
                    adTimeChg = DateTime.Now,
                    anUserChg = userId,
                    anUserIns = userId
                };

                // Add only marks the entity as added; the row is written when the context is
                // saved.
                DbEntitySet.Add(newDailyWag);

                return newDailyWag;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public THrSetTrvlDa UpdateDailyWageValue(DailyWageValue dailyWageValue, int userId)
        {
            try
            {
                // A null Date makes GetById return null, which takes the method to the null result
                // below.
                var OldDailyWageValues = GetById(dailyWageValue.DailyAllow, dailyWageValue.Date);

                if (OldDailyWageValues != null)
                {
                    // Only prices, currency and the change audit fields are updated; the key
                    // fields (code and date) stay as stored.
                    OldDailyWageValues.anPriceTo = dailyWageValue.PriceTo;
                    OldDailyWageValues.anPriceAbove = dailyWageValue.PriceAbove;
                    OldDailyWageValues.acCurrency = dailyWageValue.Currency;
                    OldDailyWageValues.adTimeChg = DateTime.Now;
                    OldDailyWageValues.anUserChg = userId;

                    DbEntitySet.Update(OldDailyWageValues);

                    return OldDailyWageValues;

                }

                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public THrSetTrvlDa DeleteDailyWageValue(string acDailyAllow, DateTime? date)
        {
            // The lookup is outside the try; if no row matches, the null passed to Remove makes it
            // throw, and the catch turns that into a null result.
            var toDelete = GetById(acDailyAllow, date);
            try
            {
                DbEntitySet.Remove(toDelete);
                return toDelete;
            }

            catch (Exception)
            {
                return null;
            }
        }
    }
}
