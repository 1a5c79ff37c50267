/*
 * Reads and writes fiscal work place rows through the inherited entity set, exposed only as
 * explicit IFiscalWorkPlaceManager members. Get returns one sorted page of a filtered query plus
 * its total count. GetAll and GetFiltered return deferred queries for lists and lookups, and
 * GetById loads one row with its clerk and municipality navigations. Insert and Update stamp audit
 * fields and only stage changes in the context, so the caller must save the context afterwards.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalWorkPlaceManager :
        BaseManager<THeFiscalWorkPlace>,
        IFiscalWorkPlaceManager
    {
        public FiscalWorkPlaceManager(PantheonDbContext context)
            : base(context)
        {
        }

        PagedResult<THeFiscalWorkPlace>
            IFiscalWorkPlaceManager.Get(
                PagedRequestCompanyUnit data)
        {
            // Status filtering works this way: an empty value applies no filter, "F" keeps rows
            // with a registration time and no close date, and any other value keeps rows that are
            // closed or were never registered. Rows with an empty AcWorkPlace are always dropped,
            // and Keywords matches as a prefix.
            IQueryable<THeFiscalWorkPlace> query =
                DbEntitySet
                    .Filter(data)
                    .Where(x =>
                        (!string.IsNullOrEmpty(data.Status) ?
                        data.Status == "F" ?
                        x.AdRegTime != null && x.AdCloseDate == null :
                        x.AdCloseDate != null || x.AdRegTime == null : true) &&
                        x.AcWorkPlace != string.Empty &&
                        (string.IsNullOrEmpty(data.Keywords) ||
                        x.AcWorkPlace.StartsWith(data.Keywords)))
                    .Sort(data);

            // TotalItems counts the whole filtered query before Paginate cuts out the page, so it
            // covers all pages.
            return new PagedResult<THeFiscalWorkPlace>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data),
            };
        }

        IQueryable<THeFiscalWorkPlace>
            IFiscalWorkPlaceManager.GetAll(
                bool ignoreRegistered)
        {
            // Only rows with AcCloseType "F" are returned; when ignoreRegistered is true, rows
            // with no AdRegTime are also included.
            return DbEntitySet
                .OrderBy(o => o.AcWorkPlace)
                .Where(x =>
                    (ignoreRegistered || x.AdRegTime != null) &&
                    x.AcCloseType == "F");
        }

        IQueryable<THeFiscalWorkPlace>
            IFiscalWorkPlaceManager.GetFiltered(
                string search)
        {
            // Percent signs are stripped before matching, so "12%" searches for "12". A null or
            // empty search instead returns the rows that have a TCR code.
            string searchValue = search?.Replace("%", string.Empty);
            IQueryable<THeFiscalWorkPlace> query =
                DbEntitySet
                .Where(x => !string.IsNullOrEmpty(search) ?
                        x.AcWorkPlace.Contains(searchValue) ||
                        x.AcENUCode.Contains(searchValue) ||
                        x.AcDesc.Contains(searchValue) :
                        !string.IsNullOrEmpty(x.AcTCRCode))
                .Filter(new System.Collections.Generic.List<string>
                {
                    "AcWorkPlace",
                    "AcName",
                    "AcENUCode"
                },
                    search)
                .OrderBy(o => o.AcTCRCode);

            return query.Take(Helpers.TypeaheadHelper.MaxFilterTake);
        }

        THeFiscalWorkPlace
            IFiscalWorkPlaceManager.GetById(
                string acWorkPlace)
        {
            return DbEntitySet
                .Include(i => i.ClerkNavigation)
                .Include(i => i.AcMunicipNavigation)
                .SingleOrDefault(x => x.AcWorkPlace == acWorkPlace);
        }

        void
            IFiscalWorkPlaceManager.Insert(
                THeFiscalWorkPlace workPlace,
                int userId)
        {
            workPlace.AdTimeIns = DateTime.UtcNow;
            workPlace.AnUserIns = userId;
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            // Setting the close type to "F" makes the new row eligible for GetAll.
            workPlace.AcCloseType = "F";

            DbEntitySet.Add(workPlace);
        }

        void
            IFiscalWorkPlaceManager.Update(
                THeFiscalWorkPlace workPlace,
                int userId)
        {
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            if (workPlace.AcTCRCode == null)
            {
                workPlace.AcTCRCode = string.Empty;
            }

            // Update marks the entity modified; excluding AnQid keeps the key column out of the
            // generated UPDATE.
            DbEntitySet.Update(workPlace)
                .Property(x => x.AnQid).IsModified = false;
        }
    }
}
