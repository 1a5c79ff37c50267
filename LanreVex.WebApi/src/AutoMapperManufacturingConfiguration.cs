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

        partial void MapWorkOrderOperations();
        public AutoMapperManufacturingConfiguration()
        {
            // The entity columns carry the Ac/An/Ad prefixes that the contract members are named without.
            RecognizePrefixes("Ac", "An", "Ad");
            MapWorkOrderOperations();

            // Counts only operation registrations whose AcFinished flag is "F". Example: flags F,
            // T, F give 2.
            CreateMap<VHfWoexSetsItem, PaWoEx>(MemberList.None)
                .ForMember(opt => opt.WoExOperRegCount, x => x.MapFrom(s => s.AnWOExRegOper.Where(x => x.AcFinished == "F").Count()));


            // Adds export rows flagged "F" to operation rows flagged "F". Example: 1 export row
            // and 2 operation rows give 3.
            // Lists one entry per daily plan row, so a worker planned on two rows appears twice.
            // Removes repeated view keys before joining them with ", ". An item with no plan rows
            // gets an empty string.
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

            // Resources and work records of an item (projected), and its serial numbers; the
            // members match the columns without their prefixes.
            CreateMap<THfWoexItemResource, PaWoExItemResources>(MemberList.None)
                .ForMember(opt => opt.ExecutionPerc, x => x.MapFrom(s => (double)(s.AnExecutionPerc ?? 0)));
            CreateMap<THfWoexItemWork, PaWoExItemWork>(MemberList.None);
            CreateMap<THfWoexItemSerialNo, PaWoExItemSerialNo>(MemberList.None);

            // The prefixes are recognized on the source side only, so the way back onto the row
            // names each column.
            CreateMap<PaWoExItemSerialNo, THfWoexItemSerialNo>(MemberList.None)
                .ForMember(opt => opt.AcType, x => x.MapFrom(s => s.Type))
                .ForMember(opt => opt.AcSnwotype, x => x.MapFrom(s => s.SNWOType))
                .ForMember(opt => opt.AcSerialNo, x => x.MapFrom(s => s.SerialNo))
                .ForMember(opt => opt.AcIdent, x => x.MapFrom(s => s.Ident))
                .ForMember(opt => opt.AcPackage, x => x.MapFrom(s => s.Package))
                .ForMember(opt => opt.AnQty, x => x.MapFrom(s => s.Qty))
                .ForMember(opt => opt.AnPackQty, x => x.MapFrom(s => s.PackQty))
                .ForMember(opt => opt.AdDateDue, x => x.MapFrom(s => s.DateDue))
                .ForMember(opt => opt.AnQid, x => x.MapFrom(s => s.Qid))
                .ForMember(opt => opt.AnWoexItemQid, x => x.MapFrom(s => s.WoexItemQid))
                .ForMember(opt => opt.AnMultiIssueId, x => x.MapFrom(s => s.MultiIssueId));

            // The Any check only handles an order with no side products. The first row of type "W"
            // supplies the serial number through its ident navigation.
            // An order with no side products gets 0.
            CreateMap<THfWoex, PaWoEx>(MemberList.None)
              .ForMember(opt => opt.SerialNoScrapIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.SerialNoWasteIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(opt => opt.PlanWasteQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AnPlanQty : 0))
                .ForMember(opt => opt.WasteIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "W").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.ScrapIdent, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AcIdent : string.Empty))
                .ForMember(opt => opt.PlanScrapQty, x => x.MapFrom(s => s.THfWoexSideProducts.Any() ? (decimal)s.THfWoexSideProducts.Where(x => x.AcType == "S").FirstOrDefault().AnPlanQty : 0));

            // Serial numbers of a work order, both ways.
            CreateMap<THfWoexSerialNo, PaWoExSerialNo>(MemberList.None);
            CreateMap<PaWoExSerialNo, THfWoexSerialNo>(MemberList.None)
                .ForMember(opt => opt.AcType, x => x.MapFrom(s => s.Type))
                .ForMember(opt => opt.AcSnwotype, x => x.MapFrom(s => s.SNWOType))
                .ForMember(opt => opt.AcSerialNo, x => x.MapFrom(s => s.SerialNo))
                .ForMember(opt => opt.AcIdent, x => x.MapFrom(s => s.Ident))
                .ForMember(opt => opt.AcPackage, x => x.MapFrom(s => s.Package))
                .ForMember(opt => opt.AnQty, x => x.MapFrom(s => s.Qty))
                .ForMember(opt => opt.AnPackQty, x => x.MapFrom(s => s.PackQty))
                .ForMember(opt => opt.AdDateDue, x => x.MapFrom(s => s.DateDue))
                .ForMember(opt => opt.AnQid, x => x.MapFrom(s => s.Qid))
                .ForMember(opt => opt.AnMultiRecId, x => x.MapFrom(s => s.MultiRecID));

            // Registered work of an operation, and its scrap and hold-up rows. The scrap and
            // hold-up names come from their definitions, which the manager loads with the rows;
            // the way back writes the row's own columns only.
            CreateMap<THfWoexRegOperExp, PaWoExRegOperExp>(MemberList.None);
            CreateMap<THfWoexRegOperExpScrap, PaWoExRegOperExpScrap>(MemberList.None)
                .ForMember(opt => opt.Name, x => x.MapFrom(s => s.THfSetScrap.AcName))
                .ForMember(opt => opt.PaWoExRegOperExp, x => x.MapFrom(s => s.THfWoexRegOperExp));
            CreateMap<PaWoExRegOperExpScrap, THfWoexRegOperExpScrap>(MemberList.None)
                .ForMember(opt => opt.AnWorkId, x => x.MapFrom(s => s.WorkId))
                .ForMember(opt => opt.AnNo, x => x.MapFrom(s => s.No))
                .ForMember(opt => opt.AnScrapId, x => x.MapFrom(s => s.ScrapId))
                .ForMember(opt => opt.AnQty, x => x.MapFrom(s => s.Qty))
                .ForMember(opt => opt.AnRepairQty, x => x.MapFrom(s => s.RepairQty))
                .ForMember(opt => opt.AnQid, x => x.MapFrom(s => s.Qid));
            CreateMap<THfWoexRegOperExpHoldUp, PaWoExRegOperExpHoldUp>(MemberList.None)
                .ForMember(opt => opt.Name, x => x.MapFrom(s => s.SetHoldUp.AcName))
                .ForMember(opt => opt.PaWoExRegOperExp, x => x.MapFrom(s => s.THfWoexRegOperExp));
            CreateMap<PaWoExRegOperExpHoldUp, THfWoexRegOperExpHoldUp>(MemberList.None)
                .ForMember(opt => opt.AnWorkId, x => x.MapFrom(s => s.WorkId))
                .ForMember(opt => opt.AnNo, x => x.MapFrom(s => s.No))
                .ForMember(opt => opt.AnHoldUpId, x => x.MapFrom(s => s.HoldUpId))
                .ForMember(opt => opt.AnTime, x => x.MapFrom(s => s.Time))
                .ForMember(opt => opt.AnQid, x => x.MapFrom(s => s.Qid));

            // Manufacturing settings, resources, and the plan lines of an order.
            CreateMap<THfSetParam, HfSetParam>(MemberList.None);
            CreateMap<THfSetResurs, PaSetResurs>(MemberList.None);
            CreateMap<VHfPlanItemSi, PaPlanItemSi>(MemberList.None);

        }
    }
}
