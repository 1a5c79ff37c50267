/*
 * Manages daily-allowance headers identified by their code. A paged query is built from a
 * PagedRequest, and rows can be listed, looked up, added, renamed or removed. Add, update and
 * delete only stage changes in the context, so a later SaveChanges writes them. Failures are
 * returned as null.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTrvlManager : BaseManager<THrSetTrvl>, ITHrSetTrvlManager
    {
        public THrSetTrvlManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetTrvl> GetDailyWages(PagedRequest pagedRequest)
        {
            // Sort, Filter and Paginate are chained in that order. Paging comes last, so it cuts
            // pages from the sorted, filtered query.
            var query = DbEntitySet.Sort(pagedRequest).Filter(pagedRequest).Paginate(pagedRequest);
            return query;
        }

        public IQueryable<THrSetTrvl> GetAllDailyWages()
        {
            // Rows with a null or empty acDailyAllow are left out.
            return (IQueryable<THrSetTrvl>)Context.THrSetTrvl.Where(dw => dw.acDailyAllow != null && dw.acDailyAllow != string.Empty);
        }

        public THrSetTrvl? GetByCode(string dailyAllow) 
        {
            // The code is compared in lower case, so "ab" finds "AB". With several such matches,
            // the first one the database returns is used.
            return DbEntitySet.Where(x => x.acDailyAllow.ToLower() == dailyAllow.ToLower()).FirstOrDefault();
        }

        public THrSetTrvl? AddDailyWage(DailyWageDetails dailyWage, int userId) 
        {
            try
            {
                // A null or empty Name is stored as "". The type, country and post-code columns
                // always start empty.
                var row = new THrSetTrvl
                {
                    acDailyAllow = dailyWage.DailyAllow,
                    acName = string.IsNullOrEmpty(dailyWage.Name) ? string.Empty : dailyWage.Name,
                    acType = string.Empty,
                    acCountry = string.Empty,
                    acPostCodes = string.Empty,
                    adTimeChg = DateTime.Now,
                    adTimeIns = DateTime.Now,
                    anUserIns = userId,
                    anUserChg = userId,
                };
                DbEntitySet.Add(row);
                return row;
            }
            catch(Exception)
            {
                return null;
            }
        }

        public THrSetTrvl? UpdateDailyAllow(DailyWageDetails dailyWage, int userId) 
        {
            try
            {
                // The row is found by code without regard to case. Only the name and audit fields
                // change, and Name is written as given, even if null.
                var dw = GetByCode(dailyWage.DailyAllow);
                if (dw != null)
                {
                    dw.acName = dailyWage.Name;
                    dw.adTimeChg = DateTime.Now;
                    dw.anUserChg = userId;
                    DbEntitySet.Update(dw);
                    return dw;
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

        public THrSetTrvl? DeleteDailyWage(string dailyWageCode) 
        {
            try
            {
                // An unknown code yields null. Remove(null) then throws, which the catch reports
                // as null.
                var dw = GetByCode(dailyWageCode);
                DbEntitySet.Remove(dw);
                return dw;

            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
