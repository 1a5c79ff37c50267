/*
 * Reads mileage rows and stages changes to them. Every row is kept under the fixed daily-allowance
 * code "0000" and keyed by date. GetById is the shared lookup that UpdateMileage and DeleteMileage
 * use to locate a row, and AddMileage forces the code so new rows fall inside what GetMilage and
 * GetById return. Changes are only handed to DbEntitySet, and no method here saves them. Add,
 * update and delete return null when any exception is raised.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTrvlKmManager : BaseManager<THrSetTrvlKm>, ITHrSetTrvlKmManager
    {
        public THrSetTrvlKmManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<THrSetTrvlKm> GetMilage()
        {
            // Rows are returned newest date first.
            return DbEntitySet.Where(x => x.acDailyAllow.Equals("0000")).OrderByDescending(x => x.adDate);
        }

        public THrSetTrvlKm GetById(DateTime? date)
        {
            if (date.HasValue)
            {
                // The key values are passed as the code "0000" followed by the date, and a null
                // date returns null without a lookup.
                return this.DbEntitySet.Find("0000", date);
            }

            return null;
        }

        public THrSetTrvlKm AddMileage(THrSetTrvlKm thrSetTrvlKm, int userId)
        {
            try
            {
                // This overwrites whatever code the caller sent, so the row can later be found by
                // GetById.
                thrSetTrvlKm.acDailyAllow = "0000";
                thrSetTrvlKm.adTimeChg = DateTime.Now;
                thrSetTrvlKm.adTimeIns = DateTime.Now;
                thrSetTrvlKm.anUserChg = userId;
                thrSetTrvlKm.anUserIns = userId;
                this.DbEntitySet.Add(thrSetTrvlKm);
                return thrSetTrvlKm;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public THrSetTrvlKm UpdateMileage(DateTime date, WebApi.Contracts.Mileage mileage, int userId)
        {
            try
            {
                // A missing row gives null, the same result as a thrown exception, so callers
                // cannot tell the two apart.
                var assignment = GetById(date);
                if (assignment != null)
                {
                    assignment.acCurrency = mileage.Currency;
                    assignment.anPriceTo = mileage.PriceTo;
                    assignment.anPriceAbove = mileage.PriceAbove;
                    assignment.anKm = mileage.Km;
                    assignment.adTimeChg = DateTime.Now;
                    assignment.anUserChg = userId;
                    this.DbEntitySet.Update(assignment);

                    return assignment;
                }

                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public THrSetTrvlKm DeleteMileage(DateTime date)
        {
            try
            {
                var assignment = GetById(date);
                // When no row matches, null is passed to Remove, and any exception it throws ends
                // in the catch.
                DbEntitySet.Remove(assignment);
                return assignment;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
