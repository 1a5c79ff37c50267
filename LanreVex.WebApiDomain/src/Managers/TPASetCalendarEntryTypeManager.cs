/*
 * Reads and maintains calendar entry type records for time and attendance. Lists and lookups come
 * either from embedded SQL scripts run through SpCall or from LINQ queries over the manager's
 * entity set and the context's views. Save, Delete and SaveOrder only stage changes with Add,
 * Update or Remove, and no method here calls SaveChanges, so those changes persist only when the
 * context is saved elsewhere. The one exception is Save: when an existing record's code changes,
 * it runs a stored procedure at once, before the staged update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPASetCalendarEntryTypeManager :
        BaseManager<TPASetCalendarEntryType>, ITPASetCalendarEntryTypeManager
    {
        public TPASetCalendarEntryTypeManager(PantheonDbContext context) : base(context) { }

        public IEnumerable<TPASetCalendarEntryType> GetEntryTypes(string type)
        {
            // The SQL text is read from a named embedded resource, and the "type" parameter bound
            // below is passed to that script.
            string sql = SqlResourceHelper.
                GetResourceContent("TimeAttendance.GetCalendarEntryType");

            var result = SpCall.
                WithContext(Context).
                WithSql(sql).
                WithParameter("type", type).
                Execute<TPASetCalendarEntryType>().
                ToList();

            return result;
        }

        public IEnumerable<TPASetCalendarEntryType> GetEntryTypesFiltered(string type, bool? workFromHome, string acSetOf, string acActive, string acSetOfStart = null)
        {
            string sql = SqlResourceHelper.
                GetResourceContent("TimeAttendance.GetCalendarEntryTypeFiltered");

            // Null and empty strings are both sent as DBNull here and for the other text filters,
            // so the script cannot tell them apart.
            var result = SpCall.
                WithContext(Context).
                WithSql(sql).WithParameter("type",
                string.IsNullOrEmpty(type) ? DBNull.Value : (object)type);

            if (workFromHome.HasValue)
            {
                // true becomes "T" and false becomes "N"; a null flag is sent as DBNull. For
                // example, workFromHome = false binds "N".
                var wfh = workFromHome.Value ? "T" : "N";
                result = result.WithParameter("workFromHome", wfh);
            }
            else
            {
                result = result.WithParameter("workFromHome", DBNull.Value);
            }

            result = result.WithParameter("acSetOf",
                string.IsNullOrEmpty(acSetOf) ? DBNull.Value : (object)acSetOf);

            // acSetOfStart defaults to null, so callers that omit it send DBNull.
            result = result.WithParameter("acSetOfStart",
                string.IsNullOrEmpty(acSetOfStart) ? DBNull.Value : (object)acSetOfStart);

            result = result.WithParameter("acActive",
                string.IsNullOrEmpty(acActive) ? DBNull.Value : (object)acActive);

            // The query runs only here, after all five parameters are attached.
            return result.Execute<TPASetCalendarEntryType>().ToList();
        }

        public IEnumerable<CalendarEntryType> GetEntryTypeModels(string type)
        {
            // GetEntryTypes has already materialized the rows, so this only converts them.
            var models = GetEntryTypes(type).ToResponseModels();

            return models;
        }

        public IEnumerable<CalendarEntryType> GetEntryTypeModelsWithGroups(string entryType, string groupType)
        {
            // "N" selects overtime types and "U" selects hours types. Any other code, including
            // null, yields an empty list.
            switch (entryType)
            {
                case "N":
                    return GetOvertimeEntryTypes();
                case "U":
                    return GetHoursEntryTypes();
                default:
                    return new List<CalendarEntryType>();
            }
        }

        // Get entry type list 
        private IEnumerable<CalendarEntryType> GetOvertimeEntryTypes()
        {
            // Get the list of entry types
            var query =
                    from et in Context.VHrSetSlryEts
                    join g in Context.VHrCalendarEntryTypeGroups on et.AcEt equals g.AcEntryType
                    where g.AcGroup == "N" && et.AcActive == "T"
                    orderby et.AcEt
                    select new TPASetCalendarEntryType
                    {
                        // Overtime rows are not stored entry types. They are built from the salary
                        // views, with the salary code used as both AcSetOf and AcEt and fixed
                        // defaults such as AnQid 0 and AnColorBack -1.
                        AcSetOf = et.AcEt,
                        AcName = et.AcName,
                        AnQid = 0,
                        AcWorkFromHome = "0",
                        AcType = "N",
                        AcEt = et.AcEt,
                        AnColorBack = -1,
                        AnColorText = 0,
                        AcOperation = "",
                        AcIconName = "",
                        AnOrder = 0,
                        AcActive = et.AcActive
                    };

            // ToList runs the join on the database before the rows are converted to response
            // models.
            var result = query.ToList();

            return result.ToResponseModels();
        }

        // Get entry type list 
        private IEnumerable<CalendarEntryType> GetHoursEntryTypes()
        {
            // Get the list of entry types
            var query =
                    from et in DbEntitySet
                    join g in Context.VHrCalendarEntryTypeGroups on et.AcSetOf equals g.AcEntryType
                    where g.AcGroup == "U" && et.AcType == "6" && et.AcActive == "T"
                    orderby et.AcSetOf
                    select et;

            // Only active records of type "6" that belong to group "U" reach this point, ordered
            // by code.
            var result = query.ToList();

            return result.ToResponseModels();
        }

        public IEnumerable<LookupItemResponse> GetLookups(string type, string searchTerm = "")
        {
            // The result is returned without materializing, so filtering runs when the caller
            // enumerates it and needs the context to still be alive. An empty type or searchTerm
            // turns its condition off. Search is case-insensitive and matches either name or code.
            // For example, "ab" matches the code "XAB1".
            return DbEntitySet
                .Where(q => !string.IsNullOrEmpty(q.AcSetOf) && q.AcActive == "T" && (string.IsNullOrEmpty(type) || q.AcType == type) && (string.IsNullOrEmpty(searchTerm) || q.AcName.ToLower().Contains(searchTerm.ToLower()) || q.AcSetOf.ToLower().Contains(searchTerm.ToLower())))
                .OrderBy(o => o.AcSetOf)
                .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        public string GetEtType(string acSetOf)
        {
            // Returns null when no record has this code. If several records share it, the type
            // comes from the first row the database returns.
            return DbEntitySet.FirstOrDefault(q => q.AcSetOf == acSetOf)?.AcType;
        }

        public TPASetCalendarEntryType GetBySetOf(string acSetOf)
        {
            return DbEntitySet.FirstOrDefault(q => q.AcSetOf == acSetOf);
        }

        public bool Delete(int anQid)
        {
            // A record that is not found counts as a successful delete.
            TPASetCalendarEntryType entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (entity == null)
            {
                return true;
            }

            string sql = SqlResourceHelper.
                GetResourceContent("TimeAttendance.CheckCalendarEntryType");

            // Any positive value from the check script blocks deletion and makes the method return
            // false. A null DecimalValue is treated as 0.
            decimal value = SpCall.
                WithContext(Context).
                WithSql(sql).
                WithParameter("AcSetOf", entity.AcSetOf).
                Execute<DecimalResult>().
                FirstOrDefault().
                DecimalValue ?? 0;

            if (value > 0)
            {
                return false;
            }

            // Remove only marks the entity for deletion; nothing is written until the context is
            // saved.
            DbEntitySet.Remove(entity);

            return true;
        }

        public void Save(CalendarEntryTypeSave model, int userId)
        {
            // If no record has this AnQid, as with a new record's 0, a new entity is created with
            // insert stamps. AcType is set only at creation and is never changed by later saves.
            TPASetCalendarEntryType entityToDelete = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);

            if (entityToDelete == null)
            {
                entityToDelete = new TPASetCalendarEntryType()
                {
                    AcType = model.Type,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            // The previous code is captured before it is overwritten so a rename can be detected.
            // For a new entity it is null.
            string oldCode = entityToDelete.AcSetOf;

            entityToDelete.AcSetOf = model.Code ?? string.Empty;
            entityToDelete.AcName = model.Name?.Trim() ?? string.Empty;
            entityToDelete.AcEt = model.SalaryType ?? string.Empty;
            entityToDelete.AcWorkFromHome = model.IsWorkFromHome ? "T" : "N";
            entityToDelete.AcWorkOnHoliday = model.IsWorkOnHoliday ? "T" : "N";
            entityToDelete.AcOperation = model.Operation ?? string.Empty;
            entityToDelete.AcIconName = model.Icon ?? string.Empty;
            // Colors arrive as hex strings and are stored in the numeric form that TColorHelper
            // produces.
            entityToDelete.AnColorBack = TColorHelper.HexToDelphiColor(model.MainColor);
            entityToDelete.AnColorText = TColorHelper.HexToDelphiColor(model.TextColor);
            // Inactive is stored as "F", while the other flags above store false as "N".
            entityToDelete.AcActive = model.AcActive ? "T" : "F";
            entityToDelete.AnUserChg = userId;
            entityToDelete.AdTimeChg = DateTime.Now;

            // Only when an existing record's code changes does the procedure run immediately, with
            // the old and new codes. The entity is then read again by AnQid. A tracking query in
            // EF Core returns the already tracked instance, so the values set above are kept.
            if (entityToDelete.AnQid != 0 && model.Code != oldCode)
            {
                SpCall.
                    WithContext(Context).
                    WithSql("PHR_tHR_SetCalendarEntryType_01 @oldCode, @newCode").
                    WithParameter("oldCode", (object)oldCode ?? DBNull.Value).
                    WithParameter("newCode", (object)model.Code ?? DBNull.Value).
                    ExecuteCommand();

                entityToDelete = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            }

            // An AnQid of 0 means the entity is new and is added; any other value is updated.
            if (entityToDelete.AnQid != 0)
            {
                DbEntitySet.Update(entityToDelete);
            }
            else
            {
                DbEntitySet.Add(entityToDelete);
            }
        }

        public void SaveOrder(CalendarEntryOrder model, int userId)
        {
            // Each id's position in model.Ids becomes its AnOrder. For example, Ids [7, 3] gives
            // record 7 order 0 and record 3 order 1. Ids that match no record are skipped.
            foreach (var anQid in model.Ids.Select((x, i) => new { Value = x, Index = i }))
            {
                var entityToUpdate = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid.Value);

                if (entityToUpdate != null)
                {
                    entityToUpdate.AnOrder = anQid.Index;
                    entityToUpdate.AnUserChg = userId;
                    entityToUpdate.AdTimeChg = DateTime.Now;

                    DbEntitySet.Update(entityToUpdate);
                }
            }
        }

        public IEnumerable<LookupItemResponse> GetEntryAbsenceLookups()
        {
            // Absence lookups keep active records of types "6", "0" and "2", ordered by code, and
            // are returned without materializing.
            return DbEntitySet
                .Where(q => !string.IsNullOrEmpty(q.AcSetOf) && q.AcActive == "T" && (q.AcType == "6" || q.AcType == "0" || q.AcType == "2"))
                .OrderBy(o => o.AcSetOf)
                .Select(q => new LookupItemResponse(q.AcSetOf, q.AcName));
        }

        public List<WorkObligationFilterData> GetDropdownFilterData()
        {
            // Uses the same filter as the absence lookups but orders by type instead of code, and
            // returns a materialized list.
            var result = DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcSetOf) && q.AcActive == "T" && (q.AcType == "6" || q.AcType == "0" || q.AcType == "2"))
                .OrderBy(o => o.AcType)
                .Select(q => new WorkObligationFilterData()
                {
                    Name = q.AcName,
                    Code = q.AcSetOf,
                })
                .ToList();

            return result;
        }
    }
}
