/*
 * Serves fiscal work place rows from the context's entity set as composable queries, and stages
 * inserts and updates with audit stamps. Get filters, pages and sorts by the request, GetAll
 * orders by work place code, and GetFiltered serves a capped typeahead list. Insert and Update
 * only attach changes and leave the save to the caller, while Delete saves at once.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalWorkPlaceManager : BaseManager<THeFiscalWorkPlace>, IFiscalWorkPlaceManager
    {
        public FiscalWorkPlaceManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.Get(PagedRequestCompanyUnit data)
        {
            // A non-empty Status of "F" keeps rows whose AcCloseType is not "Z", any other
            // non-empty status keeps only "Z" rows, and an empty status keeps both. Keywords match
            // the start of the work place code, so "AB" finds "AB01" but not "XAB".
            return DbEntitySet.Filter(data).Where(x => (!string.IsNullOrEmpty(data.Status) ? (data.Status == "F" ? x.AcCloseType != "Z" : x.AcCloseType == "Z") : true) && x.AcWorkPlace != string.Empty && (string.IsNullOrEmpty(data.Keywords) || x.AcWorkPlace.StartsWith(data.Keywords))).Sort(data);
        }

        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.GetAll(bool ignoreRegistered)
        {
            // Rows with an empty code are always dropped; unless ignoreRegistered is true, a row
            // also needs a registration time or a start date.
            return DbEntitySet.OrderBy(o => o.AcWorkPlace).Where(x => x.AcWorkPlace != string.Empty && (ignoreRegistered || x.AdRegTime != null || x.AdStartDate != null));
        }

        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.GetFiltered(string search)
        {
            // Percent signs are stripped from the search text, and an empty search instead keeps
            // only rows that carry a TCR code.
            var searchValue = search?.Replace("%", string.Empty);
            var query = DbEntitySet
                .Where(x => !string.IsNullOrEmpty(search) ? (x.AcWorkPlace.Contains(searchValue) || x.AcENUCode.Contains(searchValue) || x.AcDesc.Contains(searchValue)) : !string.IsNullOrEmpty(x.AcTCRCode))
                .Filter(new System.Collections.Generic.List<string>() { nameof(THeFiscalWorkPlace.AcWorkPlace), nameof(THeFiscalWorkPlace.AcName), nameof(THeFiscalWorkPlace.AcENUCode) }, search);

            // The cap keeps the first rows in TCR code order.
            return query.OrderBy(o => o.AcTCRCode).Take(TypeaheadHelper.MaxFilterTake);
        }

        THeFiscalWorkPlace IFiscalWorkPlaceManager.GetById(string acWorkPlace)
        {
            return DbEntitySet.Include(i => i.ClerkNavigation).SingleOrDefault(x => x.AcWorkPlace == acWorkPlace);
        }

        void IFiscalWorkPlaceManager.Insert(THeFiscalWorkPlace workPlace, int userId)
        {
            workPlace.AdTimeIns = DateTime.UtcNow;
            workPlace.AnUserIns = userId;
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            // New rows start with close type "F", which Get's Status "F" filter matches because it
            // is not "Z".
            workPlace.AcCloseType = "F";
            DbEntitySet.Add(workPlace);
        }

        void IFiscalWorkPlaceManager.Update(THeFiscalWorkPlace workPlace, int userId)
        {
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            // A null TCR code is stored as an empty string.
            if (workPlace.AcTCRCode == null)
            {
                workPlace.AcTCRCode = string.Empty;
            }
            // AnQid is left out of the update, so its stored value is kept.
            DbEntitySet.Update(workPlace).Property(x => x.AnQid).IsModified = false;
        }

        public bool Delete(string id)
        {
            var r = DbEntitySet.FirstOrDefault(s => s.AcWorkPlace == id);
            if (r != null)
            {
                DbEntitySet.Remove(r);
                Context.SaveChanges();
            }
            // True is returned whether or not a matching row existed.
            return true;
        }
    }
}
