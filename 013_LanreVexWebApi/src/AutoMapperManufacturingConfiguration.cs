using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Holds the manufacturing entity-to-response maps. AutoMapper reads the constructor once, when
    /// the profile is registered.
    /// </summary>
    public partial class AutoMapperManufacturingConfiguration : Profile
    {

        partial void Maps2();
        public AutoMapperManufacturingConfiguration()
        {
        Maps2();

            // Counts only operation registrations whose AcFinished flag is "F". Example: flags F,
            // T, F give 2.
            CreateMap<VHfWoexSetsItem, PaWoEx>()
                .ForMember(opt => opt.AclckCount, x => x.MapFrom(s => s.AnWOExRegOper.Where(x => x.AcFinished == "F").Count()));


            // Adds export rows flagged "F" to operation rows flagged "F". Example: 1 export row
            // and 2 operation rows give 3.
            CreateMap<VHfWoexSetsItem, WorkOrderCardItem>()
                .ForMember(x => x.nAcklyCount, x => x.MapFrom(s => s.AnWOExRegOperExp.Count(x => x.AcExported == "F") + s.AnWOExRegOper.Count(x => x.AcFinished == "F")))
                .ForMember(x => x.aryWorkers, x => x.MapFrom(s => s.VHfDailyPlanItem.Select(x => x.AcWorker).ToList()))
                .ForMember(x => x.cWorkers, x => x.MapFrom(s => string.Join(", ", s.VHfDailyPlanItem.Select(x => x.AcKeyView).Distinct().ToList())));




            CreateMap<LanreVex.WebApiDomain.Models.Manufacturing.TWtWoExItemsCustomData, PaWoExItemsCustomData>();
            CreateMap<LanreVex.WebApiDomain.Models.Manufacturing.TWtWoExItemsCustomDataTemplate, PaWoExItemsCustomDataTemplate>()
                .ReverseMap()
                .ForMember(x => x.AnUserChg, x => x.Ignore())
                .ForMember(x => x.AnUserIns, x => x.Ignore())
                .ForMember(x => x.AdTimeChg, x => x.Ignore())
                .ForMember(x => x.AdTimeIns, x => x.Ignore());

            // Casts each planned and actual quantity to decimal for the response.
            CreateMap<THfWoexItem, PaWoExItem>()
                .ForMember(opt => opt.AnPlanQty, x => x.MapFrom(s => ((decimal)s.AnPlanQty)))
                .ForMember(opt => opt.AnQty, x => x.MapFrom(s => ((decimal)s.AnQty)))
                .ForMember(opt => opt.AnQty1, x => x.MapFrom(s => ((decimal)s.AnQty1)))
                .ForMember(opt => opt.AnQty3, x => x.MapFrom(s => ((decimal)s.AnQty3)))
                .ForMember(opt => opt.AnQtySe, x => x.MapFrom(s => ((decimal)s.AnQtySe)));












            CreateMap<THfWoex, PaWoEx>()
              .ForMember(opt => opt.cSSideProdItemSerialNo, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.cSideProdItemIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.AptWProdQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AnPlanQty : 0))
                .ForMember(opt => opt.cWSideProdItemIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.cSSideProdItemIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.AptSProdQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AnPlanQty : 0));


            // Uses the actual quantity only when it is present and positive. Otherwise it falls
            // back to the planned quantity. Example: AnQty 0 and AnPlanQty 50 give 50.
            CreateMap<THfWoex, ManufacturingPlanCardItem>()
                .ForMember(opt => opt.PlanQty, x => x.MapFrom(s => (s.AnQty.HasValue && s.AnQty.Value > 0 ? s.AnQty.Value : s.AnPlanQty)));

            // The weekday is stored as its English enum name, such as "Monday", and not as a
            // number.
            CreateMap<THfWoex, ManufacturingMonthPlanItem>()
                .ForMember(opt => opt.DayOfWeek, x => x.MapFrom(s => Convert.ToDateTime(s.DAnPlanDate).DayOfWeek.ToString()));

            CreateMap<VHfDailyPlanItem, ManufacturingDayPlanCardItem>()
                .ForMember(opt => opt.DepartmentAsString, x => x.MapFrom(s => s.AcDepartment.AcName));
        }
    }
}
