using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
    partial void MapCostDriverTeams()
    {

        CreateMap<TTmCostDrvTmSubj, PaCostDrvTmSubject>()
            .ForMember(x => x.Id, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrv, opt => opt.MapFrom(d => d.AcCostDrv))
            .ForMember(x => x.Subject, opt => opt.MapFrom(d => d.AcSubject))
            .ForMember(x => x.SubjType, opt => opt.MapFrom(d => d.AcSubjType))
            .ForMember(x => x.ShareOfCosts, opt => opt.MapFrom(d => d.AnShareOfCosts))
            .ForMember(x => x.Address, opt => opt.Ignore());

        // Stored record to payload: BillingFee is true only for exactly "T", so null, "F" or any
        // other text reads as false. A null cost-driver type becomes an empty string. Court
        // needs the court navigation loaded.
        CreateMap<TTmCostDrvTm, PaCostDrvTm>()
            .ForMember(x => x.Id, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrv, opt => opt.MapFrom(d => d.AcCostDrv ?? string.Empty))
            .ForMember(x => x.RefNum, opt => opt.MapFrom(d => d.AcRefNum))
            .ForMember(x => x.Court, opt => opt.MapFrom(d => d.CourtNavigation.AcName))
            .ForMember(x => x.CourtId, opt => opt.MapFrom(d => d.AnCourtId))
            .ForMember(x => x.Currency, opt => opt.MapFrom(d => d.AcCurrency))
            .ForMember(x => x.DisputeValue, opt => opt.MapFrom(d => d.AnDisputeValue))
            .ForMember(x => x.DocType, opt => opt.MapFrom(d => d.AcDocType))
            .ForMember(x => x.ServiceItem, opt => opt.MapFrom(d => d.AcItem))
            .ForMember(x => x.BillingFee, opt => opt.MapFrom(d => d.AcBillingFee == "T"))
            .ForMember(x => x.ExternalId, opt => opt.MapFrom(d => d.AcExternalId))
            .ForMember(x => x.CaseJudge, opt => opt.MapFrom(d => d.AcCaseJudge))
            .ForMember(x => x.CourtNo, opt => opt.MapFrom(d => d.AnCourtNo))
            .ForMember(x => x.TypeOfLaw, opt => opt.MapFrom(d => d.AcTypeOfLaw));

        CreateMap<TTmCostDrvTmUsers, PaCostDrvTmUsers>()
            .ForMember(x => x.Id, opt => opt.MapFrom(d => d.AnQId))
            .ForMember(x => x.CostDrv, opt => opt.MapFrom(d => d.AcCostDrv))
            .ForMember(x => x.UserId, opt => opt.MapFrom(d => d.AnUserId));

        // Catalogue item to performed-task line: prices, rebate, VAT and allowed shortage are cast
        // to decimal. ReverseMap also creates the opposite map, where the renamed fields are not
        // restored from these expressions.
        CreateMap<THeSetItem, PerformedTaskItemModel>()
            .ForMember(opt => opt.Ident, src => src.MapFrom(src => src.AcIdent))
            .ForMember(opt => opt.Name, src => src.MapFrom(src => src.AcName))
            .ForMember(opt => opt.Unit, src => src.MapFrom(src => src.AcUm))
            .ForMember(opt => opt.VATCode, src => src.MapFrom(src => src.AcVatcode))
            .ForMember(opt => opt.VAT, src => src.MapFrom(src => (decimal)src.AnVat))
            .ForMember(opt => opt.VATIn, src => src.MapFrom(src => (decimal)src.AnVatreceive))
            .ForMember(opt => opt.RetailPrice, src => src.MapFrom(src => (decimal)src.AnRtprice))
            .ForMember(opt => opt.RabateRetail, src => src.MapFrom(src => (decimal)src.AnRebate))
            .ForMember(opt => opt.SalePrice, src => src.MapFrom(src => (decimal)src.AnSalePrice))
            .ForMember(opt => opt.AllowedShortage, src => src.MapFrom(src => (decimal)src.AnAllowedInvShort))
            .IgnoreAllNonExisting()
            .ForMember(opt => opt.UmtoUm2, src => src.MapFrom(s => s.AnUmtoUm2))
            .ReverseMap();
    }
}
