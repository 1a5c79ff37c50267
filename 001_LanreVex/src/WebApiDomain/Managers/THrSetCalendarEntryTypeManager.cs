/*
 * Reads and edits calendar entry type rows through the DbEntitySet from BaseManager. Reads skip
 * rows with an empty AcSetOf code and can narrow them by AcType. They return entities, response
 * models or code and name lookup pairs. Save, SaveOrder and Delete only change what the context
 * tracks; the raw SQL calls run at once, but no method here saves the context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Collections.Generic;
using System;
using System.Linq;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetCalendarEntryTypeManager : BaseManager<THrSetCalendarEntryType>, ITHrSetCalendarEntryTypeManager
    {
        public THrSetCalendarEntryTypeManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// A null or empty type returns entries of every type, ordered by AnOrder and then by code,
        /// and ToList runs the query here.
        /// </summary>
        public IEnumerable<THrSetCalendarEntryType> GetEntryTypes(string type)
        {
            return DbEntitySet
                .Where(q =>
                    !string.IsNullOrEmpty(q.AcSetOf) && (string.IsNullOrEmpty(type) || q.AcType == type))
                    .OrderBy(o => o.AnOrder).ThenBy(o => o.AcSetOf)
                    .ToList();
        }

        public IEnumerable<CalendarEntryType> GetEntryTypeModels(string type)
        {
            var calendarEnteryType = GetEntryTypes(type);

            return calendarEnteryType.ToResponseModels();
        }

        /// <summary>
        /// Orders by code only and calls no ToList, so the query runs each time the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetLookups(string type)
        {
            return DbEntitySet
                .Where(q =>
                    !string.IsNullOrEmpty(q.AcSetOf) && (string.IsNullOrEmpty(type) || q.AcType == type))
                    .OrderBy(o => o.AcSetOf)
                    .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        /// <summary>
        /// Returns the AcType of the first row with this code, or null when none matches.
        /// </summary>
        public string GetEtType(string acSetOf)
        {
            THrSetCalendarEntryType mainEntryType = DbEntitySet.FirstOrDefault(q => q.AcSetOf == acSetOf);
            return mainEntryType?.AcType;
        }

        /// <summary>
        /// Returns true when no row has this id or when the row is removed. Returns false, keeping
        /// the row, when the usage query reports a value above zero; a null value lets removal go
        /// ahead.
        /// </summary>
        public bool Delete(int anQid)
        {
            var model = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);

            if (model == null)
            {
                return true;
            }

            var usedQuery = SqlResourceHelper
                .GetResourceContent("TimeAttendance.CheckCalendarEntryType");

            decimal? used = SpCall.WithContext(Context)
                .WithSql(usedQuery)
                .WithParameter("AcSetOf", model.AcSetOf)
                .Execute<DecimalResult>().FirstOrDefault().DecimalValue;

            if (used > 0)
            {
                return false;
            }

            DbEntitySet.Remove(model);

            return true;
        }

        /// <summary>
        /// An AnQid of zero, or one matching no row, starts a new entity. AcType and the insert
        /// user and time are set only there, so an existing row keeps its type.
        /// </summary>
        public void Save(CalendarEntryTypeSave model, int userId)
        {
            var existing = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);

            if (existing == null)
            {
                existing = new THrSetCalendarEntryType
                {
                    AcType = model.Type,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            var oldCode = existing.AcSetOf;

            existing.AcSetOf = model.Code;
            existing.AcName = model.Name?.Trim();
            existing.AcEt = model.SalaryType;
            existing.AcWorkFromHome = model.IsWorkFromHome ? "T" : "N";
            existing.AcOperation = model.Operation;
            existing.AcIconName = model.Icon;
            existing.AnColorBack = model.MainColor.ToPaColor();
            existing.AnColorText = model.TextColor.ToPaColor();
            existing.AnUserChg = userId;
            existing.AdTimeChg = DateTime.Now;

            // The code read before the overwrite lets a rename be detected. Only an existing row
            // with a changed code runs the stored procedure with old and new codes and is then
            // fetched again by AnQid; a new entity has AnQid 0 and skips this.
            if (existing.AnQid > 0 && model.Code != oldCode)
            {
                SpCall.WithContext(Context)
                    .WithSql("PHR_tHR_SetCalendarEntryType_01 @OldCode, @NewCode")
                    .WithParameter("OldCode", oldCode)
                    .WithParameter("NewCode", model.Code)
                    .ExecuteCommand();

                existing = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            }

            if (existing.AnQid > 0)
            {
                DbEntitySet.Update(existing);
            }
            else
            {
                DbEntitySet.Add(existing);
            }
        }

        public void SaveOrder(CalendarEntryOrder model, int userId)
        {
            // Positions start at 1 in the order the ids arrive: for Ids [7, 3], row 7 gets AnOrder
            // 1 and row 3 gets AnOrder 2.
            var indexes = model.Ids.Select((x, i) => new { Index = i + 1, Qid = x });

            foreach (var x in indexes)
            {
                var existing = DbEntitySet.FirstOrDefault(q => q.AnQid == x.Qid);

                // Ids with no row are skipped; a repeated id keeps the position of its last
                // occurrence.
                if (existing != null)
                {
                    existing.AnOrder = x.Index;
                    existing.AnUserChg = userId;
                    existing.AdTimeChg = DateTime.Now;
                    DbEntitySet.Update(existing);
                }
            }
        }

        /// <summary>
        /// Keeps only AcType 6, 0 or 2, ordered by code; the query is deferred until enumeration.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetEntryAbsenceLookups()
        {
            return DbEntitySet
                .Where(q =>
                    !string.IsNullOrEmpty(q.AcSetOf) && 
                    (q.AcType == "6" || 
                     q.AcType == "0" ||
                     q.AcType == "2"))
                .OrderBy(o => o.AcSetOf)
                .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        /// <summary>
        /// Uses the same three types but orders by AcType as a string and returns a materialized
        /// list of name and code pairs.
        /// </summary>
        public List<WorkObligationFilterData> GetDropdownFilterData()
        {
            return DbEntitySet
               .Where(q =>
                    !string.IsNullOrEmpty(q.AcSetOf) &&
                    (q.AcType == "6" ||
                     q.AcType == "0" ||
                     q.AcType == "2"))
               .OrderBy(o => o.AcType)
               .Select(q => new WorkObligationFilterData
               {
                   Name = q.AcName,
                   Code = q.AcSetOf
               }).ToList();
        }
    }
}
