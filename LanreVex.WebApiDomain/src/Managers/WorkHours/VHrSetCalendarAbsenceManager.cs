/*
 * Reads every absence row sorted by AcSetOf and turns the loaded list into CalendarEntryType
 * response models.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.WorkHours
{
    public class VHrSetCalendarAbsenceManager : BaseManager<VHrSetCalendarAbsence>, IVHrSetCalendarAbsenceManager
    {
        public VHrSetCalendarAbsenceManager(Models.PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<VHrSetCalendarAbsence> GetAbsenceTypes()
        {
            // ToList loads the whole set before returning.
            return DbEntitySet
                .OrderBy(x => x.AcSetOf)
                .ToList();
        }

        public IEnumerable<CalendarEntryType> GetAbsenceTypeModels()
        {
            // The models keep the AcSetOf order that GetAbsenceTypes sets, and mapping happens in
            // memory.
            return GetAbsenceTypes().ToResponseModels();
        }
    }
}
