/*
 * Reads calendar task templates, resolves a template code to its QId, and fetches template content
 * for many calendars at once.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITaskTemplateManager
    {
        IEnumerable<TPaCalendarTaskTemplate> GetTaskTemplates();
        int GetTemplateQIdByCode(string code);
        /// <summary>
        /// Returns a Dictionary keyed by int, built from the calendar QIds passed in, so the caller
        /// can look up content per calendar in one round.
        /// </summary>
        Dictionary<int, TemplateContentInfo> GetTemplateContentForCalendars(IEnumerable<int> calendarQIds);
    }
}
