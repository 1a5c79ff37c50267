/*
 * Manages mileage rates stored under the fixed allowance code "0000", each row keyed by that code
 * and a date. The class lists, finds, adds, updates and deletes such rows. Changes are only staged
 * in the context and need a later SaveChanges. Failures return null.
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
    public class THrSetTrvlKmManager : BaseManager<THrSetTrvlKm>, ITHrSetTrvlKmManager
    {
        public THrSetTrvlKmManager(PantheonDbContext context) : base(context) { }

        public IEnumerable<THrSetTrvlKm> GetMilage()
        {
            // Only rows with code "0000" are mileage rows. They are returned newest date first.
            return DbEntitySet
                .Where(x => x.acDailyAllow.Equals("0000"))
                .OrderByDescending(x => x.adDate);
        }

        public THrSetTrvlKm? GetById(DateTime? date)
        {
            // The key is ("0000", date). Without a date nothing can be found, so null is returned.
            if(date.HasValue)
            {
                return base.DbEntitySet.Find("0000", date);
            }
            return null;
        }

        public THrSetTrvlKm? GetByQId(int qId)
        {
            return DbEntitySet.Where(x => x.anQId == qId).FirstOrDefault();
        }

        public THrSetTrvlKm? AddMileage(THrSetTrvlKm thrSetTrvlKm, int userId)
        {
            try
            {
                //set DailyAllowCode to 0000 i.e Mileage allowance code is 0000
                thrSetTrvlKm.acDailyAllow = "0000";
                // Insert and change timestamps get the same local time, and both user fields get
                // userId.
                thrSetTrvlKm.adTimeChg = DateTime.Now;
                thrSetTrvlKm.adTimeIns = DateTime.Now;
                thrSetTrvlKm.anUserChg = userId;
                thrSetTrvlKm.anUserIns = userId;
                // The add is only tracked here; it is written when the context is saved.
                DbEntitySet.Add(thrSetTrvlKm);
                return thrSetTrvlKm;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public THrSetTrvlKm? UpdateMileage(DateTime date, Mileage mileage, int userId)
        {
            try
            {
                // The row is found by mileage.QId. Its code and date stay as stored, and only
                // currency, prices, km and audit fields change. An unknown QId gives null.
                var thrSetTrvlKm = GetByQId(mileage.QId);
                if (thrSetTrvlKm != null)
                {
                    thrSetTrvlKm.acCurrency = mileage.Currency;
                    thrSetTrvlKm.anPriceTo = mileage.PriceTo;
                    thrSetTrvlKm.anPriceAbove = mileage.PriceAbove;
                    thrSetTrvlKm.anKm = mileage.Km;
                    thrSetTrvlKm.adTimeChg = DateTime.Now;
                    thrSetTrvlKm.anUserChg = userId;
                    DbEntitySet.Update(thrSetTrvlKm);
                    // Keeps anQId out of the UPDATE that Update marked for every property.
                    DbEntitySet.Entry(thrSetTrvlKm).Property(x => x.anQId).IsModified = false;
                    return thrSetTrvlKm;
                }
                else
                {
                    return null;
                }
            }
            catch(Exception)
            {
                return null;
            }
        }

        public THrSetTrvlKm? DeleteMileage(DateTime date)
        {
            try
            {
                // A missing row makes GetById return null. Remove(null) then throws, and the catch
                // reports that as null.
                var row = GetById(date);
                DbEntitySet.Remove(row);
                return row;
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
