/*
 * Reads, saves, reorders and deletes calendar entry type rows through the inherited DbEntitySet.
 * Lists and lookups skip rows with an empty AcSetOf code. Most writes are only staged as Add,
 * Update or Remove, and none of these methods calls SaveChanges. The exception is a code rename in
 * Save, which runs a stored procedure at once through Context. Delete likewise runs a SQL usage
 * check before it stages a removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPASetCalendarEntryTypeManager : BaseManager<TPASetCalendarEntryType>, ITPASetCalendarEntryTypeManager
    {
        public TPASetCalendarEntryTypeManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<TPASetCalendarEntryType> GetEntryTypes(string type)
        {
            // A null or empty type means no type filter. Rows come back sorted by the user-set
            // AnOrder with ties broken by code, and ToList runs the query at once.
            return DbEntitySet.Where(q => !String.IsNullOrEmpty(q.AcSetOf) && (String.IsNullOrEmpty(type) || q.AcType == type))
                .OrderBy(o => o.AnOrder)
                .ThenBy(o => o.AcSetOf)
                .ToList();
        }

        public IEnumerable<CalendarEntryType> GetEntryTypeModels(string type)
        {
            return GetEntryTypes(type).ToResponseModels();
        }

        public IEnumerable<LookupItemResponse> GetLookups(string type)
        {
            // This query is not materialized, so it runs each time the caller enumerates it and is
            // sorted by code only.
            return DbEntitySet.Where(q => !String.IsNullOrEmpty(q.AcSetOf) && (String.IsNullOrEmpty(type) || q.AcType == type))
                .OrderBy(o => o.AcSetOf)
                .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        public string GetEtType(string acSetOf)
        {
            // Returns null when no row has this code.
            return DbEntitySet.FirstOrDefault(q => q.AcSetOf == acSetOf)?.AcType;
        }

        public bool Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            // An id that is not found counts as already deleted and reports success.
            if (entity == null)
            {
                return true;
            }

            // check whether the calendar entry type is still in use
            var checkCount = SqlResourceHelper.GetResourceContent("TimeAttendance.CheckCalendarEntryType");
            // The SQL resource counts uses of the code, passed as the AcSetOf parameter.
            var count = SpCall.WithContext(Context).WithSql(checkCount)
                .WithParameter("AcSetOf", entity.AcSetOf)
                .Execute<DecimalResult>().FirstOrDefault()
                .DecimalValue;

            // While the type is still referenced, nothing is removed and false is returned.
            if (count > 0)
            {
                return false;
            }

            DbEntitySet.Remove(entity);
            return true;
        }

        public void Save(CalendarEntryTypeSave model, int userId)
        {
            // Zero or an unknown AnQid creates a new entity. AcType and the insert audit fields
            // are set only here, so saving an existing row never changes its type.
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            if (entity == null)
            {
                entity = new TPASetCalendarEntryType
                {
                    AcType = model.Type,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            // The code is captured before being overwritten so the rename procedure can receive
            // both the old and the new value.
            var oldCode = entity.AcSetOf;
            entity.AcSetOf = model.Code;
            entity.AcName = model.Name?.Trim();
            entity.AcEt = model.SalaryType;
            entity.AcWorkFromHome = model.IsWorkFromHome ? "T" : "N";
            entity.AcOperation = model.Operation;
            entity.AcIconName = model.Icon;
            entity.AnColorBack = model.MainColor.ToPaColor();
            entity.AnColorText = model.TextColor.ToPaColor();
            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;
            
            // Only existing rows whose code changed run the procedure. It executes right away,
            // while the field changes above stay staged on the entity.
            if (entity.AnQid != 0 && model.Code != oldCode)
            {
                // UPDATE CODE SPECIALLY
                SpCall.WithContext(Context)
                    .WithSql("PHR_tHR_SetCalendarEntryType_01 @OldCode, @NewCode")
                    .WithParameter("OldCode", oldCode)
                    .WithParameter("NewCode", model.Code)
                    .ExecuteCommand();
                // The row is looked up again by id after the procedure has run.
                entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            }

            // AnQid 0 marks a row that has never been stored.
            if (entity.AnQid != 0)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }
        }

        public void SaveOrder(CalendarEntryOrder model, int userId)
        {
            // Each id's position in model.Ids becomes its AnOrder. For Ids [7, 3], row 7 gets 0
            // and row 3 gets 1, and an unknown id is skipped without shifting the others.
            foreach (var anQid in model.Ids.Select((x, i) => new { Value = x, Index = i }))
            {
                var entry = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid.Value);

                if (entry != null)
                {
                    entry.AnOrder = anQid.Index;
                    entry.AnUserChg = userId;
                    entry.AdTimeChg = DateTime.Now;
                    DbEntitySet.Update(entry);
                }
            }
        }

        public IEnumerable<LookupItemResponse> GetEntryAbsenceLookups()
        {
            // Only AcType values "6", "0" and "2" are included, sorted by code.
            return DbEntitySet.Where(q => !String.IsNullOrEmpty(q.AcSetOf) && (q.AcType == "6" || q.AcType == "0" || q.AcType == "2"))
                .OrderBy(o => o.AcSetOf)
                .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        public List<WorkObligationFilterData> GetDropdownFilterData()
        {
            // This uses the same filter but sorts by AcType, so the order within one type is left
            // to the database.
            return DbEntitySet.Where(q => !String.IsNullOrEmpty(q.AcSetOf) && (q.AcType == "6" || q.AcType == "0" || q.AcType == "2"))
                .OrderBy(o => o.AcType)
                .Select(q => new WorkObligationFilterData()
                {
                    Name = q.AcName,
                    Code = q.AcSetOf
                }).ToList();
        }
    }
}
