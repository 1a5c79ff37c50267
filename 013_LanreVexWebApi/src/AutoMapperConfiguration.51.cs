using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Commons;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
    private void Maps51()
    {

        // SubjName comes from the subject navigation's address, so that navigation must be loaded
        // before mapping.
        CreateMap<TTmCostDrvTmSubj, PaCostDrvTmSubject>()
            .ForMember(x => x.CostDrvTmId, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrvType, opt => opt.MapFrom(d => d.AcCostDrv))
            .ForMember(x => x.SubjId, opt => opt.MapFrom(d => d.AcSubject))
            .ForMember(x => x.SubjType, opt => opt.MapFrom(d => d.AcSubjType))
            .ForMember(x => x.SubjName, opt => opt.MapFrom(d => d.SetSubjNavigation.AcAddress))
            .ForMember(x => x.ShareCost, opt => opt.MapFrom(d => d.AnShareOfCosts));

        // Stored record to payload: BillingFee is true only for exactly "T", so null, "F" or any
        // other text reads as false. A null cost-driver type becomes an empty string. CourtName
        // needs the court navigation loaded.
        CreateMap<TTmCostDrvTm, PaCostDrvTm>()
            .ForMember(x => x.CostDrvTmId, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrvType, opt => opt.MapFrom(d => d.AcCostDrv ?? string.Empty))
            .ForMember(x => x.RefNum, opt => opt.MapFrom(d => d.AcRefNum))
            .ForMember(x => x.CourtName, opt => opt.MapFrom(d => d.CourtNavigation.AcName))
            .ForMember(x => x.CourtId, opt => opt.MapFrom(d => d.AnCourtId))
            .ForMember(x => x.Currency, opt => opt.MapFrom(d => d.AcCurrency))
            .ForMember(x => x.DisputeValue, opt => opt.MapFrom(d => d.AnDisputeValue))
            .ForMember(x => x.DocType, opt => opt.MapFrom(d => d.AcDocType))
            .ForMember(x => x.Item, opt => opt.MapFrom(d => d.AcItem))
            .ForMember(x => x.BillingFee, opt => opt.MapFrom(d => d.AcBillingFee == "T"))
            .ForMember(x => x.ExternalId, opt => opt.MapFrom(d => d.AcExternalId))
            .ForMember(x => x.CaseJudge, opt => opt.MapFrom(d => d.AcCaseJudge))
            .ForMember(x => x.CourtNo, opt => opt.MapFrom(d => d.AnCourtNo))
            .ForMember(x => x.TypeOfLaw, opt => opt.MapFrom(d => d.AcTypeOfLaw));

        CreateMap<TTmCostDrvTmUsers, PaCostDrvTmUsers>()
            .ForMember(x => x.CostDrvTmId, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrvType, opt => opt.MapFrom(d => d.AcCostDrv))
            .ForMember(x => x.PaUsersId, opt => opt.MapFrom(d => d.AnUserId));

        // Catalogue item to performed-task line: prices, rebate, VAT and allowed shortage are cast
        // to decimal, while cost price, currency price and sale sum always start at zero.
        // ReverseMap also creates the opposite map, where the zeroed and renamed fields are not
        // restored from these expressions.
        CreateMap<THeSetItem, PerformedTaskItemModel>()
            .ForMember(opt => opt.AcIdent, src => src.MapFrom(src => src.AcIdent))
            .ForMember(opt => opt.AcName, src => src.MapFrom(src => src.AcName))
            .ForMember(opt => opt.AcUm, src => src.MapFrom(src => src.AcUm))
            .ForMember(opt => opt.AcVatcode, src => src.MapFrom(src => src.AcVatcode))
            .ForMember(opt => opt.AnVat, src => src.MapFrom(src => (decimal)src.AnVat))
            .ForMember(opt => opt.AnVatReceive, src => src.MapFrom(src => (decimal)src.AnVatreceive))
            .ForMember(opt => opt.AnCostprice, src => src.MapFrom(src => 0m))
            .ForMember(opt => opt.AnPrice, src => src.MapFrom(src => (decimal)src.AnRtprice))
            .ForMember(opt => opt.AnPriceCurrency, src => src.MapFrom(src => 0m))
            .ForMember(opt => opt.AnRebate, src => src.MapFrom(src => (decimal)src.AnRebate))
            .ForMember(opt => opt.AnSalePrice, src => src.MapFrom(src => (decimal)src.AnSalePrice))
            .ForMember(opt => opt.AnSaleSum, src => src.MapFrom(src => 0m))
            .ForMember(opt => opt.AnInvShortage, src => src.MapFrom(src => (decimal)src.AnAllowedInvShort))
            .ReverseMap();
    }
}
