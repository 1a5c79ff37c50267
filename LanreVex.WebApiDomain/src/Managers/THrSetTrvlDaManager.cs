/*
 * Manages dated values for a daily allowance code, each row keyed by the code plus a date. Reads
 * return the rows for a code newest first, or one row found by key or by anQId. Add, update and
 * delete only stage changes in the shared context. Nothing is written until SaveChanges runs on
 * that context. Errors come back as null results.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTrvlDaManager : BaseManager<THrSetTrvlDa>, ITHrSetTrvlDaManager
    {
        public THrSetTrvlDaManager(PantheonDbContext context) : base(context) { }

        public IEnumerable<THrSetTrvlDa> GetDailyWageValues(string acDailyAllow)
        {
            // Orders by adDate descending, so the first element is the most recent value.
            return DbEntitySet.Where(x => x.acDailyAllow.Equals(acDailyAllow)).OrderByDescending(x => x.adDate);
        }

        public THrSetTrvlDa? GetLastDailyWageValue(string acDailyAllow)
        {
            // Returns the latest row for the code, or null when the code has none.
            return DbEntitySet.Where(x => x.acDailyAllow.Equals(acDailyAllow)).OrderByDescending(x => x.adDate).FirstOrDefault();
        }

        public THrSetTrvlDa GetById(string acDailyAllow, DateTime? date)
        {
            // Find takes the key parts in the order the entity's key defines them. A null date
            // returns null without querying.
            if (date.HasValue)
            {
                // Find checks rows already tracked by the context before going to the database.
                return base.DbEntitySet.Find(acDailyAllow, date);
            }
            return null;
        }

        public THrSetTrvlDa GetByQId(int qId)
        {
            return DbEntitySet.Where(x => x.anQId == qId).FirstOrDefault();
        }

        public THrSetTrvlDa? AddDailyWageValue(DailyWageValue dailyWageValue, int userId)
        {
            try
            {
                var dailyWageValue1 = new THrSetTrvlDa
                {
                    acDailyAllow = dailyWageValue.DailyAllow,
                    adDate = dailyWageValue.Date?.Date,
                    anPriceTo = dailyWageValue.PriceTo,
                    anPriceAbove = dailyWageValue.PriceAbove,
                    acCurrency = dailyWageValue.Currency,
                    adTimeIns = DateTime.Now,
                    adTimeChg = DateTime.Now,
                    anUserChg = userId,
                    anUserIns = userId
                };
                // The row is only tracked as Added here. The returned object is written when the
                // context is later saved.
                DbEntitySet.Add(dailyWageValue1);
                return dailyWageValue1;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public THrSetTrvlDa? UpdateDailyWageValue(DailyWageValue dailyWageValue, int userId)
        {
            try
            {
                // The row is looked up by anQId. acDailyAllow and adDate are never changed here,
                // only prices, currency and audit fields. An unknown QId returns null.
                var thrSetTrvlDa = GetByQId(dailyWageValue.QId);
                if (thrSetTrvlDa != null)
                {
                    thrSetTrvlDa.anPriceTo = dailyWageValue.PriceTo;
                    thrSetTrvlDa.anPriceAbove = dailyWageValue.PriceAbove;
                    thrSetTrvlDa.acCurrency = dailyWageValue.Currency;
                    thrSetTrvlDa.adTimeChg = DateTime.Now;
                    thrSetTrvlDa.anUserChg = userId;
                    DbEntitySet.Update(thrSetTrvlDa);
                    // Keeps anQId out of the UPDATE that Update marked for all properties.
                    DbEntitySet.Entry(thrSetTrvlDa).Property(x=>x.anQId).IsModified = false;

                    return thrSetTrvlDa;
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

        public THrSetTrvlDa? DeleteDailyWageValue(string acDailyAllow, DateTime? date)
        {
            // When date is null or no row matches, dw is null. Remove then throws, and the catch
            // turns that into a null result.
            var dw = GetById(acDailyAllow, date);
            try
            {
                DbEntitySet.Remove(dw);
                return dw;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
