using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile holding every record-to-response map for this service; each map names its
    /// members explicitly, even where names match.
    /// </summary>
    public partial class AutoMapperConfiguration : AutoMapper.Profile
    {
        private void Maps38()
        {

            // BCrewSignature is true only when AcCalendarId is exactly "201"; the comparison is
            // ordinal and case-sensitive, so padded or differently formatted ids give false.
            // AnColorBack goes through ToHexColor, while the attendance map uses
            // ToHexColorNullable.
            CreateMap<TimeRecordQuery, TimeRecordResponse>()
                .ForMember(s=>s.AcCostDrv, c=>c.MapFrom(s=>s.AcCostDrv))
                .ForMember(s=>s.AcTypeCode, c=>c.MapFrom(s=>s.AcTypeCode))
                .ForMember(s=>s.AcTypeName, c=>c.MapFrom(s=>s.AcTypeName))
                .ForMember(s=>s.AdDateStart, c=>c.MapFrom(s=>s.AdDateStart))
                .ForMember(s=>s.AdDateEnd, c=>c.MapFrom(s=>s.AdDateEnd))
                .ForMember(s=>s.AcNote, c=>c.MapFrom(s=>s.AcNote))
                .ForMember(s=>s.acIconName, c=>c.MapFrom(s=>s.acIconName))
                .ForMember(s=>s.AnActualTimeMin, c=>c.MapFrom(s=>s.AnActualTimeMin))
                .ForMember(s=>s.AnPlannedForDayTimeMin, c=>c.MapFrom(s=>s.AnPlannedForDayTimeMin))
                .ForMember(s=>s.AnConsideredTimeMin, c=>c.MapFrom(s=>s.AnConsideredTimeMin))
                .ForMember(s=>s.AnSaldo, c=>c.MapFrom(s=>s.AnSaldo))
                .ForMember(s=>s.AcCurrentStatusCode, c=>c.MapFrom(s=>s.AcCurrentStatusCode))
                .ForMember(s=>s.AcCurrentStatusName, c=>c.MapFrom(s=>s.AcCurrentStatusName))
                .ForMember(s=>s.AnColorBack, c=>c.MapFrom(s=>s.anColorBack.ToHexColor()))
                .ForMember(s=>s.BCrewSignature, c=>c.MapFrom(s=> s.AcCalendarId == "201"))
                .ForMember(m => m.QId, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(m => m.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(m => m.FirstName, opt => opt.MapFrom(s => s.AcFirstName))
                .ForMember(m => m.LastName, opt => opt.MapFrom(s => s.AcLastName))
                .ForMember(m => m.WorkerDept, opt => opt.MapFrom(s => s.AcWorkerDept))
                .ForMember(m => m.CalendarId, opt => opt.MapFrom(s => s.AcCalendarId))
                .ForMember(m => m.CalendarDept, opt => opt.MapFrom(s => s.AcCalendarDept));

            // Only identity, worker, dates, calendar and set fields are mapped here; every other
            // TimeRecordResponse member is left to AutoMapper's default handling.
            CreateMap<FHrCalendarOverlapCheck202, TimeRecordResponse>()
                .ForMember(s=>s.AnQId, c=>c.MapFrom(s=>s.AnQId))
                .ForMember(s=>s.AcWorker, c=>c.MapFrom(s=>s.AcWorker))
                .ForMember(s=>s.AdDateStart, c=>c.MapFrom(s=>s.AdDateStart))
                .ForMember(s=>s.AdDateEnd, c=>c.MapFrom(s=>s.AdDateEnd))
                .ForMember(s=>s.AcCalendarID, c=>c.MapFrom(s=>s.AcCalendarID))
                .ForMember(s=>s.AcSetOf, c=>c.MapFrom(s=>s.AcSetOf))
                .ForMember(s=>s.AcName, c=>c.MapFrom(s=>s.AcName));
            
            // AnColorBack may be null in the source, hence the nullable hex conversion.
            CreateMap<TimeAttendanceQuery, TimeAttendanceResponse>()
                .ForMember(s=>s.AnAbsence, c=>c.MapFrom(s=>s.AnAbsence))
                .ForMember(s=>s.AnActualTimeMin, c=>c.MapFrom(s=>s.AnActualTimeMin))
                .ForMember(s=>s.AcCalendarId, c=>c.MapFrom(s=>s.AcCalendarId))
                .ForMember(s=>s.AnColorBack, c=>c.MapFrom(s=>s.AnColorBack.ToHexColorNullable()))
                .ForMember(s=>s.AnConsideredTimeMin, c=>c.MapFrom(s=>s.AnConsideredTimeMin))
                .ForMember(s=>s.AcFirstName, c=>c.MapFrom(s=>s.AcFirstName))
                .ForMember(s=>s.AcIconName, c=>c.MapFrom(s=>s.AcIconName))
                .ForMember(s=>s.AcLastName, c=>c.MapFrom(s=>s.AcLastName))
                .ForMember(s=>s.AnPlannedForDayTimeMin, c=>c.MapFrom(s=>s.AnPlannedForDayTimeMin))
                .ForMember(s=>s.AcType2, c=>c.MapFrom(s=>s.AcType2))
                .ForMember(s=>s.AcTypeName, c=>c.MapFrom(s=>s.AcTypeName))
                .ForMember(s=>s.AcWorker, c=>c.MapFrom(s=>s.AcWorker))
                .ForMember(s=>s.AcWorkerDept, c=>c.MapFrom(s=>s.AcWorkerDept));
                
            // Post code and name are trimmed, and a null or empty value becomes String.Empty, so
            // callers never receive null or padded text for these two fields. Region and
            // municipality name fall back to an empty string when the navigation is not loaded, so
            // those navigations must be included in the query or the fields come back empty.
            CreateMap<VHeLookPostCode, PaPost>()
                .ForMember(s=>s.AcPost, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcPost) 
                        ? s.AcPost.Trim() 
                        : String.Empty))
                .ForMember(s=>s.AcName, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcName) 
                        ? s.AcName.Trim() 
                        : String.Empty))
                .ForMember(s=>s.AcRegion, c=>c.MapFrom(s=>s.AcPostNavigation != null 
                    ? s.AcPostNavigation.AcRegion 
                    : string.Empty))
                .ForMember(s=>s.AcMunicipCode, c=>c.MapFrom(s=>s.AcMunicipCode))
                .ForMember(s=>s.AcMunicipCodeName, c=>c.MapFrom(s=>s.AcMunicipCodeNavigation != null 
                    ? s.AcMunicipCodeNavigation.AcName 
                    : string.Empty));

            // AnAmount is sent as text built with ToString() under the current culture, so the
            // decimal separator follows the server culture; changing the target type or culture
            // changes the transmitted format. AcType becomes CoDocType.
            CreateMap<VHeViewDocAdvance, PaConnectionData>()
                .ForMember(s=>s.AnAmount, c=>c.MapFrom(s => s.AnForPay.ToString()))
                .ForMember(s=>s.CoDocType, c=>c.MapFrom(s=>s.AcType));
            
        }    
    }
}
