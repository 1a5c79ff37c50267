/*
 * Manages daily-allowance definitions, each identified by a string code. GetByCode is the
 * case-insensitive lookup that UpdateDailyAllow and DeleteDailyWage rely on. GetDailyWages serves
 * paged listings through the Sort, Filter and Paginate extensions. Writes are only staged on
 * DbEntitySet, with the insert and change audit fields filled from the caller's userId. Each write
 * method returns null when an exception is raised.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTrvlManager : BaseManager<THrSetTrvl>, ITHrSetTrvlManager
    {
        public THrSetTrvlManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THrSetTrvl> GetDailyWages(PagedRequest pagedRequest)
        {
            // Paginate runs last, so the page is cut from rows that are already sorted and
            // filtered. The query stays deferred until the caller enumerates it.
            return DbEntitySet.Sort(pagedRequest).Filter(pagedRequest).Paginate(pagedRequest);
        }

        public THrSetTrvl GetByCode(string dailyAllow)
        {
            // Both sides are lowered, so "ab" and "AB" match the same row. With several matches
            // only the first is returned, and with none the result is null.
            return DbEntitySet.Where(x => x.acDailyAllow.ToLower() == dailyAllow.ToLower()).FirstOrDefault();
        }

        public THrSetTrvl AddDailyWage(DailyWageDetails dailyWage, int userId)
        {
            try
            {
                // Type, country and post codes start as empty strings rather than null, and a null
                // or empty name becomes an empty string.
                THrSetTrvl trvl = new THrSetTrvl
                {
                    acDailyAllow = dailyWage.DailyAllow,
                    acName = string.IsNullOrEmpty(dailyWage.Name)? string.Empty : dailyWage.Name,
                    acType = string.Empty,
                    acCountry = string.Empty,
                    acPostCodes = string.Empty,
                    adTimeChg = DateTime.Now,
                    adTimeIns = DateTime.Now,
                    anUserIns = userId,
                    anUserChg = userId
                };

                DbEntitySet.Add(trvl);
                return trvl;
            }
            catch (Exception )
            {
                return null;
            }
        }

        public THrSetTrvl UpdateDailyAllow(DailyWageDetails dailyWage, int userId)
        {
            try
            {
                var trvl = GetByCode(dailyWage.DailyAllow);
                if(trvl != null)
                {
                    // Only the name and the change audit fields are updated. The name is copied as
                    // it is, without the empty-string substitution that AddDailyWage applies.
                    trvl.acName = dailyWage.Name;
                    trvl.adTimeChg = DateTime.Now;
                    trvl.anUserChg = userId;
                    DbEntitySet.Update(trvl);

                    return trvl;
                }

                return null;
            }
            catch (Exception )
            {
                return null;
            }
        }

        public THrSetTrvl DeleteDailyWage(string dailyWageCode)
        {
            try
            {
                var trvl = GetByCode(dailyWageCode);
                // A code with no match passes null to Remove, and any exception lands in the catch
                // and returns null.
                DbEntitySet.Remove(trvl);
                return trvl;
            }
            catch (Exception )
            {
                return null;
            }
        }
    }
}
