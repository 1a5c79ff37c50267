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
            // The entity columns carry the Ac/An/Ad prefixes that the contract members are named without.
            RecognizePrefixes("Ac", "An", "Ad");
        Maps2();

            // Counts only operation registrations whose AcFinished flag is "F". Example: flags F,
            // T, F give 2.
            CreateMap<VHfWoexSetsItem, PaWoEx>(MemberList.None)
                .ForMember(opt => opt.WoExOperRegCount, x => x.MapFrom(s => s.AnWOExRegOper.Where(x => x.AcFinished == "F").Count()));


            // Adds export rows flagged "F" to operation rows flagged "F". Example: 1 export row
            // and 2 operation rows give 3.
            CreateMap<VHfWoexSetsItem, WorkOrderCardItem>()
                .ForMember(x => x.WoExOperRegCount, x => x.MapFrom(s => s.AnWOExRegOperExp.Count(x => x.AcExported == "F") + s.AnWOExRegOper.Count(x => x.AcFinished == "F")))
                .ForMember(x => x.AcWorkers, x => x.MapFrom(s => s.VHfDailyPlanItem.Select(x => x.AcWorker).ToList()))
                .ForMember(x => x.DPKeyList, x => x.MapFrom(s => string.Join(", ", s.VHfDailyPlanItem.Select(x => x.AcKeyView).Distinct().ToList())))
                .ForMember(x => x.ProdType, x => x.Ignore())
                .ForMember(x => x.Picture, x => x.Ignore())
                .ForMember(x => x.Address, x => x.Ignore());




            CreateMap<LanreVex.WebApiDomain.Models.Manufacturing.TWtWoExItemsCustomData, PaWoExItemsCustomData>();
            CreateMap<LanreVex.WebApiDomain.Models.Manufacturing.TWtWoExItemsCustomDataTemplate, PaWoExItemsCustomDataTemplate>()
                .ReverseMap()
                .ForMember(x => x.AnUserChg, x => x.Ignore())
                .ForMember(x => x.AnUserIns, x => x.Ignore())
                .ForMember(x => x.AdTimeChg, x => x.Ignore())
                .ForMember(x => x.AdTimeIns, x => x.Ignore());

            // Casts each planned and actual quantity to decimal for the response.
            CreateMap<THfWoexItem, PaWoExItem>(MemberList.None)
                .ForMember(opt => opt.PlanQty, x => x.MapFrom(s => ((decimal)s.AnPlanQty)))
                .ForMember(opt => opt.Qty, x => x.MapFrom(s => ((decimal)s.AnQty)))
                .ForMember(opt => opt.Qty1, x => x.MapFrom(s => ((decimal)s.AnQty1)))
                .ForMember(opt => opt.Qty3, x => x.MapFrom(s => ((decimal)s.AnQty3)))
                .ForMember(opt => opt.QtySE, x => x.MapFrom(s => ((decimal)s.AnQtySe)));












            CreateMap<THfWoex, PaWoEx>(MemberList.None)
              .ForMember(opt => opt.SerialNoScrapIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.SerialNoWasteIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.PlanWasteQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AnPlanQty : 0))
                .ForMember(opt => opt.WasteIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.ScrapIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.PlanScrapQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AnPlanQty : 0));

        }
    }
}
