/*
 * Queries and edits fiscal work place records held in the context's entity set, each keyed by its
 * AcWorkPlace string and also carrying a numeric AnQid. Get, GetV2 and GetAll skip rows whose
 * AcWorkPlace is empty, and all list queries return IQueryable results that callers can compose
 * further. Insert and Update stamp audit fields and only stage the change, leaving the save to the
 * caller, while Delete saves at once. GetNeighbourAsync steps through records in AnQid order.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class FiscalWorkPlaceManager : BaseManager<THeFiscalWorkPlace>, IFiscalWorkPlaceManager
    {
        public FiscalWorkPlaceManager(PantheonDbContext context) : base(context) {}

        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.Get(PagedRequestCompanyUnit data)
        {
            // Status filter: an empty Status applies none, "F" keeps every row whose AcCloseType
            // is not "Z", and any other value keeps only "Z" rows; Keywords must match the start
            // of AcWorkPlace.
            return DbEntitySet.Filter(data).Where(x => (string.IsNullOrEmpty(data.Status) ? true : (data.Status == "F" ? x.AcCloseType != "Z" : x.AcCloseType == "Z")) && 
                                                        x.AcWorkPlace != string.Empty &&
                                                        (string.IsNullOrEmpty(data.Keywords) || x.AcWorkPlace.StartsWith(data.Keywords))).Sort(data);
        }
        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.GetV2(PagedRequestCompanyUnit data)
        {
            // Status arrives here as the enum's number in text: the Closed value maps to "Z", Open
            // to "F", and anything else to null, which turns the close-type filter off. Unlike
            // Get, open means exactly "F", and null work places are dropped too.
            var normalizedStatus =
                data.Status == ((int)Status.Closed).ToString() ? "Z" :
                data.Status == ((int)Status.Open).ToString() ? "F" :
                null;

            return DbEntitySet.Filter(data).Where(x => (normalizedStatus == null || x.AcCloseType == normalizedStatus) && !string.IsNullOrEmpty(x.AcWorkPlace) &&
                     (string.IsNullOrEmpty(data.Keywords) || x.AcWorkPlace.StartsWith(data.Keywords))).Sort(data);
        }
        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.GetAll(bool ignoreRegistered)
        {
            // With ignoreRegistered false, only rows having a registration time or a start date
            // are kept; true keeps every row with a non-empty work place.
            return DbEntitySet.OrderBy(o => o.AcWorkPlace).Where(x => x.AcWorkPlace != string.Empty && (ignoreRegistered || (x.AdRegTime != null || x.AdStartDate != null)));
        }
        IQueryable<THeFiscalWorkPlace> IFiscalWorkPlaceManager.GetFiltered(string search)
        {
            // A non-empty search, with its % signs removed, is matched inside work place, ENU code
            // or description; an empty or null search instead keeps rows that have a TCR code.
            // Results are ordered by TCR code and capped at the typeahead limit.
            var searchValue = search?.Replace("%", string.Empty);
            var q = DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcWorkPlace.Contains(searchValue) || x.AcENUCode.Contains(searchValue) || x.AcDesc.Contains(searchValue) : 
                                                                            !string.IsNullOrEmpty(x.AcTCRCode)).Filter(new List<string> { "AcWorkPlace", "AcName", "AcENUCode" }, search);
            return q.OrderBy(o => o.AcTCRCode).Take(TypeaheadHelper.MaxFilterTake);
        }
        THeFiscalWorkPlace IFiscalWorkPlaceManager.GetById(string acWorkPlace)
        {
            // SingleOrDefault yields null when no row matches and throws if more than one does;
            // the clerk navigation is loaded with the record.
            return DbEntitySet.Include(i=> i.ClerkNavigation).SingleOrDefault(x => x.AcWorkPlace == acWorkPlace);
        }
        void IFiscalWorkPlaceManager.Insert(THeFiscalWorkPlace workPlace, int userId)
        {
            // Creation and change stamps both use UTC and the same user, and a new work place
            // always starts with close type "F", which GetV2 reads as open. The entity is only
            // staged; nothing is written until the context saves.
            workPlace.AdTimeIns = DateTime.UtcNow;
            workPlace.AnUserIns = userId;
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            workPlace.AcCloseType = "F";
            DbEntitySet.Add(workPlace);
        }
        void IFiscalWorkPlaceManager.Update(THeFiscalWorkPlace workPlace, int userId)
        {
            workPlace.AdTimeChg = DateTime.UtcNow;
            workPlace.AnUserChg = userId;
            // A null TCR code is stored as an empty string instead.
            if (workPlace.AcTCRCode == null)
                workPlace.AcTCRCode = string.Empty;
            // Update marks every property as modified; AnQid is then excluded so that column is
            // never written. As with Insert, nothing is saved here.
            DbEntitySet.Update(workPlace)
                .Property(x => x.AnQid).IsModified = false;
        }
        public bool Delete(string id)
        {
            // Unlike Insert and Update, the removal is saved at once, and the result is true
            // whether or not a matching work place existed.
            var workPlaceToDelete = DbEntitySet.FirstOrDefault(s => s.AcWorkPlace == id);
            if (workPlaceToDelete != null)
            {
                DbEntitySet.Remove(workPlaceToDelete);
                Context.SaveChanges();
            }
            return true;
        }
        public async Task<THeFiscalWorkPlace?> GetNeighbourAsync(int anQid, bool isPrevious)
        {
            var query = DbEntitySet.AsNoTracking()
                .Include(x => x.AcMunicipNavigation)
                .Include(x => x.ClerkNavigation);

            // Previous is the largest AnQid below anQid and next the smallest above it: with ids
            // 3, 7 and 9 and anQid 7, these are 3 and 9. Past either end the result is null. Rows
            // are untracked, with AcMunicipNavigation and ClerkNavigation loaded.
            return isPrevious
                ? await query
                    .Where(x => x.AnQid < anQid)
                    .OrderByDescending(x => x.AnQid)
                    .FirstOrDefaultAsync()
                : await query
                    .Where(x => x.AnQid > anQid)
                    .OrderBy(x => x.AnQid)
                    .FirstOrDefaultAsync();
        }
    }
}
