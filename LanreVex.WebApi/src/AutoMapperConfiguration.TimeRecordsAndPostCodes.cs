using AutoMapper;
using LanreVex.WebApi.Helpers;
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
        partial void MapTimeRecordsAndPostCodes()
        {

            // BackgroundColor goes through ToHexColor, while the attendance map uses
            // ToHexColorNullable.
            CreateMap<TimeRecordQuery, TimeRecordResponse>()
                .ForMember(s=>s.CostDrv, c=>c.MapFrom(s=>s.AcCostDrv))
                .ForMember(s=>s.TypeCode, c=>c.MapFrom(s=>s.AcTypeCode))
                .ForMember(s=>s.TypeName, c=>c.MapFrom(s=>s.AcTypeName))
                .ForMember(s=>s.DateStart, c=>c.MapFrom(s=>s.AdDateStart))
                .ForMember(s=>s.DateEnd, c=>c.MapFrom(s=>s.AdDateEnd))
                .ForMember(s=>s.Note, c=>c.MapFrom(s=>s.AcNote))
                .ForMember(s=>s.IconName, c=>c.MapFrom(s=>s.acIconName))
                .ForMember(s=>s.ActualTimeMin, c=>c.MapFrom(s=>s.AnActualTimeMin))
                .ForMember(s=>s.PlannedForDayTimeMin, c=>c.MapFrom(s=>s.AnPlannedForDayTimeMin))
                .ForMember(s=>s.ConsideredTimeMin, c=>c.MapFrom(s=>s.AnConsideredTimeMin))
                .ForMember(s=>s.Saldo, c=>c.MapFrom(s=>s.AnSaldo))
                .ForMember(s=>s.CurrentStatusCode, c=>c.MapFrom(s=>s.AcCurrentStatusCode))
                .ForMember(s=>s.CurrentStatusName, c=>c.MapFrom(s=>s.AcCurrentStatusName))
                .ForMember(s=>s.BackgroundColor, c=>c.MapFrom(s=>s.anColorBack.ToHexColor()))
                .ForMember(m => m.AnQId, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(m => m.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(m => m.FirstName, opt => opt.MapFrom(s => s.AcFirstName))
                .ForMember(m => m.LastName, opt => opt.MapFrom(s => s.AcLastName))
                .ForMember(m => m.WorkerDept, opt => opt.MapFrom(s => s.AcWorkerDept))
                .ForMember(m => m.CalendarId, opt => opt.MapFrom(s => s.AcCalendarId))
                .ForMember(m => m.CalendarDept, opt => opt.MapFrom(s => s.AcCalendarDept))
                .ForMember(s => s.IconBinary, c => c.Ignore())
                .ForMember(s => s.IsAbsence, c => c.Ignore())
                .ForMember(s => s.DateStartPlan, c => c.MapFrom(x => x.AdDateStartPlan))
                .ForMember(s => s.DateEndPlan, c => c.MapFrom(x => x.AdDateEndPlan))
                .ForMember(s => s.RowInDay, c => c.MapFrom(x => x.AnRowInDay))
                .ForMember(s => s.Job, c => c.MapFrom(x => x.AcJob))
                .ForMember(s => s.ET, c => c.MapFrom(x => x.AcET))
                .ForMember(s => s.Location, c => c.MapFrom(x => x.AcLocation));

            // Only identity, worker, dates and calendar are mapped here; every other
            // TimeRecordResponse member is left to AutoMapper's default handling.
            CreateMap<FHrCalendarOverlapCheck202, TimeRecordResponse>()
                .ForMember(s=>s.AnQId, c=>c.MapFrom(s=>s.AnQId))
                .ForMember(s=>s.Worker, c=>c.MapFrom(s=>s.AcWorker))
                .ForMember(s=>s.DateStart, c=>c.MapFrom(s=>s.AdDateStart))
                .ForMember(s=>s.DateEnd, c=>c.MapFrom(s=>s.AdDateEnd))
                .ForMember(s=>s.CalendarId, c=>c.MapFrom(s=>s.AcCalendarID))
                .IgnoreAllNonExisting()
                .ForMember(s => s.ET, c => c.MapFrom(x => x.AcET))
                .ForMember(s => s.Location, c => c.Ignore());
            
            // AnColorBack may be null in the source, hence the nullable hex conversion.
            CreateMap<TimeAttendanceQuery, TimeAttendanceResponse>()
                .ForMember(s=>s.Absence, c=>c.MapFrom(s=>s.AnAbsence))
                .ForMember(s=>s.ActualTimeMin, c=>c.MapFrom(s=>s.AnActualTimeMin))
                .ForMember(s=>s.CalendarId, c=>c.MapFrom(s=>s.AcCalendarId))
                .ForMember(s=>s.ColorBack, c=>c.MapFrom(s=>s.AnColorBack.ToHexColorNullable()))
                .ForMember(s=>s.ConsideredTimeMin, c=>c.MapFrom(s=>s.AnConsideredTimeMin))
                .ForMember(s=>s.FirstName, c=>c.MapFrom(s=>s.AcFirstName))
                .ForMember(s=>s.IconName, c=>c.MapFrom(s=>s.AcIconName))
                .ForMember(s=>s.LastName, c=>c.MapFrom(s=>s.AcLastName))
                .ForMember(s=>s.PlannedForDayTimeMin, c=>c.MapFrom(s=>s.AnPlannedForDayTimeMin))
                .ForMember(s=>s.Type2, c=>c.MapFrom(s=>s.AcType2))
                .ForMember(s=>s.TypeName, c=>c.MapFrom(s=>s.AcTypeName))
                .ForMember(s=>s.Worker, c=>c.MapFrom(s=>s.AcWorker))
                .ForMember(s=>s.WorkerDept, c=>c.MapFrom(s=>s.AcWorkerDept))
                .ForMember(s => s.CurrentStatusCode, c => c.Ignore())
                .ForMember(s => s.CurrentStatusName, c => c.Ignore())
                .ForMember(s => s.Note, c => c.Ignore());
                
            // Post code and name are trimmed, and a null or empty value becomes String.Empty, so
            // callers never receive null or padded text for these two fields. Region and
            // municipality name fall back to an empty string when the navigation is not loaded, so
            // those navigations must be included in the query or the fields come back empty.
            CreateMap<VHeLookPostCode, PaPost>()
                .ForMember(s=>s.Post, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcPost) 
                        ? s.AcPost.Trim() 
                        : String.Empty))
                .ForMember(s=>s.Name, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcName) 
                        ? s.AcName.Trim() 
                        : String.Empty))
                .ForMember(s=>s.Region, c=>c.MapFrom(s=>s.AcPostNavigation != null 
                    ? s.AcPostNavigation.AcRegion 
                    : string.Empty))
                .ForMember(s=>s.MunicipId, c=>c.MapFrom(s=>s.AcMunicipCode))
                .ForMember(s=>s.Municip, c=>c.MapFrom(s=>s.AcMunicipCodeNavigation != null 
                    ? s.AcMunicipCodeNavigation.AcName 
                    : string.Empty));

            // The post code row itself, as the lookup view's map reads it (PostV2Controller.Create);
            // the region is the row's own column, the municipality name comes from its navigation.
            CreateMap<THeSetPostCode, PaPost>()
                .ForMember(s=>s.Post, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcPost) 
                        ? s.AcPost.Trim() 
                        : String.Empty))
                .ForMember(s=>s.Name, c=>c.MapFrom(s=>
                    !String.IsNullOrEmpty(s.AcName) 
                        ? s.AcName.Trim() 
                        : String.Empty))
                .ForMember(s=>s.Region, c=>c.MapFrom(s=>s.AcRegion))
                .ForMember(s=>s.MunicipId, c=>c.MapFrom(s=>s.AcMunicipCode))
                .ForMember(s=>s.Municip, c=>c.MapFrom(s=>s.AcMunicipCodeNavigation != null 
                    ? s.AcMunicipCodeNavigation.AcName 
                    : string.Empty));
            CreateMap<PaPost, THeSetPostCode>(MemberList.None)
                .ForMember(s=>s.AcPost, c=>c.MapFrom(s=>s.Post))
                .ForMember(s=>s.AcName, c=>c.MapFrom(s=>s.Name))
                .ForMember(s=>s.AcRegion, c=>c.MapFrom(s=>s.Region))
                .ForMember(s=>s.AcMunicipCode, c=>c.MapFrom(s=>s.MunicipId));

            // Acvalue is sent as text built with ToString() under the current culture, so the
            // decimal separator follows the server culture; changing the target type or culture
            // changes the transmitted format. AcType becomes Type.
            CreateMap<VHeViewDocAdvance, PaConnectionData>()
                .ForMember(s=>s.Acvalue, c=>c.MapFrom(s => s.AnForPay.ToString()))
                .ForMember(s=>s.Type, c=>c.MapFrom(s=>s.AcType))
                .IgnoreAllNonExisting()
                .ForMember(s => s.Date, c => c.MapFrom(x => x.AdDate))
                .ForMember(s => s.DocTypeNavigation, c => c.Ignore());
            
        }    
    }
}
