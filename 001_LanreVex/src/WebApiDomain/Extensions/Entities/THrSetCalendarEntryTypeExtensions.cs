/*
 * Maps calendar entry type rows into response models, turning the T flag of AcWorkFromHome into a
 * boolean and passing both numeric colour columns through ToHexColor.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;


namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrSetCalendarEntryTypeExtensions
    {
        /// <summary>
        /// The Select is lazy, so the mapping reruns each time the result is enumerated.
        /// </summary>
        public static IEnumerable<CalendarEntryType> ToResponseModels(this IEnumerable<TPASetCalendarEntryType> entryTypes)
        {
            return entryTypes.Select(q => new CalendarEntryType
            {
                AnQid = q.AnQid,
                SetOf = q.AcSetOf,
                Type = q.AcType,
                Et = q.AcEt,
                IsWorkFromHome = q.AcWorkFromHome == "T",
                Name = q.AcName,
                Icon = q.AcIconName,
                Operation = q.AcOperation,
                TextColor = q.AnColorText.ToHexColor(),
                BackgroundColor = q.AnColorBack.ToHexColor(),
                Order = q.AnOrder
            });
        }
    }
}
