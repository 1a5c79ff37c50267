/*
 * Loads every absence row sorted by AcSetOf and maps the list to CalendarEntryType response
 * models. GetAbsenceTypeModels depends on GetAbsenceTypes for both the rows and their order.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Collections.Generic;
using System.Linq;
using static LanreVex.WebApiDomain.Extensions.Entities.PaItemExtensions;

namespace LanreVex.WebApiDomain.Managers.WorkHours
{
    public class VHrSetCalendarAbsenceManager : BaseManager<VHrSetCalendarAbsence>, IVHrSetCalendarAbsenceManager
    {
        public VHrSetCalendarAbsenceManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<VHrSetCalendarAbsence> GetAbsenceTypes()
        {
            // ToList pulls all rows into memory, with no filter.
            var all = DbEntitySet
                .OrderBy(x => x.AcSetOf)
                .ToList();
            return all;
        }

        public IEnumerable<CalendarEntryType> GetAbsenceTypeModels()
        {
            // The mapping runs on the loaded list, so ToResponseModels does not have to be
            // translatable to SQL.
            return GetAbsenceTypes()
                .ToResponseModels();
        }
    }
}
