/*
 * Reads task templates through the base manager's entity set. It lists active templates sorted by
 * name, maps a template code to its numeric key, and finds, for a set of calendars, the content
 * settings of the template each calendar points to. That last lookup runs two untracked queries,
 * one for calendars and one for their templates, and joins them in memory, so each calendar key
 * maps to its template's content.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TaskTemplateManager : BaseManager<TPaCalendarTaskTemplate>, ITaskTemplateManager
    {
        public TaskTemplateManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<TPaCalendarTaskTemplate> GetTaskTemplates()
        {
            return DbEntitySet
                .Where(t => t.AbActive)
                .OrderBy(t => t.AcName)
                .ToList();
        }

        public int GetTemplateQIdByCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                // A null or empty code returns 0, which is also the result when no template has
                // that code, so callers can't tell the two cases apart.
                return 0;
            }

            var template = DbEntitySet.FirstOrDefault(t => t.AcId == code);
            return template?.AnQId ?? 0;
        }

        public Dictionary<int, TemplateContentInfo> GetTemplateContentForCalendars(IEnumerable<int> calendarQIds)
        {
            if (calendarQIds == null || !calendarQIds.Any())
            {
                return new Dictionary<int, TemplateContentInfo>();
            }

            // The input is enumerated once into a list, so the query below can translate Contains
            // into an IN condition.
            var qIdList = calendarQIds.ToList();

            // Step 1: Load calendars with IDs in the list
            var calendars = Context.Set<TPACalendar>()
                .AsNoTracking()
                .Where(cal => qIdList.Contains(cal.AnQId) && cal.AnTaskTemplateQId != null)
                .Select(cal => new { cal.AnQId, cal.AnTaskTemplateQId })
                .ToList();

            if (!calendars.Any())
            {
                return new Dictionary<int, TemplateContentInfo>();
            }

            // Step 2: Get distinct template IDs
            var templateIds = calendars
                .Select(c => c.AnTaskTemplateQId!.Value)
                .Distinct()
                .ToList();

            if (!templateIds.Any())
            {
                return new Dictionary<int, TemplateContentInfo>();
            }

            // Step 3: Load templates with IDs in the list
            var templates = DbEntitySet
                .AsNoTracking()
                .Where(tpl => templateIds.Contains(tpl.AnQId))
                .Select(tpl => new
                {
                    tpl.AnQId,
                    tpl.AcContentField,
                    tpl.AcContentSQL,
                    tpl.AcName
                })
                .ToList();

            // Step 4: Build combined result in memory
            var result = calendars
                .Select(cal => new
                {
                    CalendarQId = cal.AnQId,
                    Template = templates.FirstOrDefault(tpl => tpl.AnQId == cal.AnTaskTemplateQId!.Value)
                })
                .Where(x => x.Template != null)
                .Select(x => new
                {
                    x.CalendarQId,
                    x.Template!.AnQId,
                    x.Template.AcContentField,
                    x.Template.AcContentSQL,
                    x.Template.AcName
                })
                .ToList();

            return result.ToDictionary(
                x => x.CalendarQId,
                x => new TemplateContentInfo
                {
                    ContentField = x.AcContentField,
                    ContentValue = x.AcContentSQL,
                    TemplateName = x.AcName,
                    TemplateQId = x.AnQId
                });
        }
    }
}
