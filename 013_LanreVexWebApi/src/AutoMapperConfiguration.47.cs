using AutoMapper;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Partners;
using LanreVex.WebApiDomain.Models.Product;
using LanreVex.WebApiDomain.Models.WorkHours;
using System;
using LanreVex.WebApiLibs;
using AutoMapper.EquivalencyExpression;
using LanreVex.WebApi.Contracts.Partners;
using LanreVex.WebApi.Contracts.Sales;
using LanreVex.WebApiDomain.Models.Sales;
using LanreVex.WebApiDomain.Models.System;
using LanreVex.WebApiDomain.Models.Product.Documents;
using LanreVex.WebApiDomain.Models.Product.Manufacturing;
using static LanreVex.WebApi.ApplicationObjects.PrcPrice;
using DocumentFormat.OpenXml.Bibliography;
using LanreVex.WebApi.Contracts.Product;
using LanreVex.WebApiDomain.Models.Product.Price;
using LanreVex.WebApi.Controllers.OperativeJournal.Contracts;
using LanreVex.WebApiDomain.Models.Product.OperativeJournal;
using NodaTime.Extensions;
using LanreVex.WebApi.Contracts.Product.OperativeJournal;
using LanreVex.WebApi.ApplicationObjects.Philatelic;
using LanreVex.WebApiDomain.Models.Product.Assembly;
using LanreVex.WebApiDomain.Models.Product.FinancialEconomic;
using LanreVex.WebApi.Contracts.СashFlow;
using LanreVex.WebApiDomain.Models.Product.CашFlow;
using DocumentFormat.OpenXml.Office2019.Word.Cid;
using LanreVex.WebApi.Controllers.Product.CашFlow.Contracts;
using static LanreVex.WebApi.ApplicationObjects.ElectronicProcurementSystemRelations;
using LanreVex.WebApi.Contracts.Product.SetItemPricesForWarehouses;


namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile for the contract and database record pairs. Each map runs one way, and a
/// reverse direction exists only where a second CreateMap declares it.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    partial void Maps47()
    {
        // Warehouse codes come back trimmed, so padded values from the column compare equal to
        // what callers send. A null or empty code becomes an empty string, never null. Members not
        // listed here map by matching names.
        CreateMap<THeSetItemPriceForWrh, PaSetItemPriceForWrh>()
            .ForMember(d => d.PriceForSale, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(d => d.Warehouse, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcWarehouse) ? string.Empty :
            s.AcWarehouse.Trim()));

        // Null warehouse, formula and currency become empty strings, so the record never carries
        // null in these three text fields. The warehouse is not trimmed on the way in, so it is
        // stored as the caller sent it.
        CreateMap<PaSetItemPriceForWrh, THeSetItemPriceForWrh>()
            .ForMember(d => d.AcWarehouse, opt => opt.MapFrom(s => s.Warehouse ?? string.Empty))
            .ForMember(d => d.AcFormula, opt => opt.MapFrom(s => s.Formula ?? string.Empty))
            .ForMember(d => d.AcCurrency, opt => opt.MapFrom(s => s.Currency ?? string.Empty));

        // Read model for price lists. Unlike the table map, the warehouse code here is copied as
        // is, padding included, and null stays null. Each price pairs a "P" column with a "List"
        // member, so check both columns before editing a pair.
        CreateMap<VHeSetItemPriceForWrh, PaSetItemPriceForWrh>()
            .ForMember(d => d.PriceMan, opt => opt.MapFrom(s => s.AnRtpriceP))
            .ForMember(d => d.PriceManList, opt => opt.MapFrom(s => s.AnRtprice))
            .ForMember(d => d.PriceManDisc, opt => opt.MapFrom(s => s.AnPrStPriceP))
            .ForMember(d => d.PriceManDiscList, opt => opt.MapFrom(s => s.AnPrStPrice))
            .ForMember(d => d.PriceRoz, opt => opt.MapFrom(s => s.AnWspriceP))
            .ForMember(d => d.PriceRozList, opt => opt.MapFrom(s => s.AnWsprice))
            .ForMember(d => d.PriceRoz2, opt => opt.MapFrom(s => s.AnWsprice2))
            .ForMember(d => d.PriceRoz2List, opt => opt.MapFrom(s => s.AnWsprice2P))
            .ForMember(d => d.NetCost, opt => opt.MapFrom(s => s.AnBuyPrice))
            .ForMember(d => d.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(d => d.Discount, opt => opt.MapFrom(s => s.AnDiscount))
            .ForMember(d => d.DiscBegin, opt => opt.MapFrom(s => s.AdDiscountBegin))
            .ForMember(d => d.DiscEnd, opt => opt.MapFrom(s => s.AdDiscountEnd))
            .ForMember(d => d.DiscPrice, opt => opt.MapFrom(s => s.AnDiscountPrice))
            .ForMember(d => d.DiscPriceRt, opt => opt.MapFrom(s => s.AnDiscountPriceRt))
            .ForMember(d => d.Formula, opt => opt.MapFrom(s => s.AcFormula))
            .ForMember(d => d.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(d => d.PriceForSale, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(d => d.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
            .ForMember(d => d.PriceManLabel, opt => opt.MapFrom(s => s.AnMarkLabelPrice));

        // Only name, code and working hours are read; other members of EmployTypes rely on name
        // matching.
        CreateMap<VHrSetEmployType, EmployTypes>()
            .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(d => d.Code, opt => opt.MapFrom(s => s.AcCode))
            .ForMember(d => d.WorkingHours, opt => opt.MapFrom(s => s.AcWorkingHours));

        // The contract's Type comes from the AcSetOf column.
        CreateMap<VHrSetCalendarAbsence, SetCalendarAbsence>()
            .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(d => d.Type, opt => opt.MapFrom(s => s.AcSetOf));

        // Only the planning fields come from the request. The compensation, remaining-days, source
        // and working-time counters always start at 0, Ident is always "F" and RowIdentity is
        // empty. Mapping onto an existing record therefore overwrites those stored values with
        // these defaults.
        CreateMap<VacationInfo, THrPrsnVacation>()
            .ForMember(d => d.Year, opt => opt.MapFrom(s => s.Year))
            .ForMember(d => d.VacationLOS, opt => opt.MapFrom(s => s.VacationLOS))
            .ForMember(d => d.Vacationjob, opt => opt.MapFrom(s => s.Vacationjob))
            .ForMember(d => d.VacationCircum, opt => opt.MapFrom(s => s.VacationCircum))
            .ForMember(d => d.VacationAdditional, opt => opt.MapFrom(s => s.VacationAdditional))
            .ForMember(d => d.VacationKids, opt => opt.MapFrom(s => s.VacationKids))
            .ForMember(d => d.VacationDisab, opt => opt.MapFrom(s => s.VacationDisab))
            .ForMember(d => d.CalculationType, opt => opt.MapFrom(s => s.CalculationType))
            .ForMember(d => d.CalculationCriteria, opt => opt.MapFrom(s => s.CalculationCriteria))
            .ForMember(d => d.VacationF1, opt => opt.MapFrom(s => s.VacationF1))
            .ForMember(d => d.VacationF2, opt => opt.MapFrom(s => s.VacationF2))
            .ForMember(d => d.VacationF3, opt => opt.MapFrom(s => s.VacationF3))
            .ForMember(d => d.VacationСompens, opt => opt.MapFrom(_ => 0))
            .ForMember(d => d.VacationLeft, opt => opt.MapFrom(_ => 0))
            .ForMember(d => d.Ident, opt => opt.MapFrom(_ => "F"))
            .ForMember(d => d.RowIdentity, opt => opt.MapFrom(_ => string.Empty))
            .ForMember(d => d.RowSource, opt => opt.MapFrom(_ => 0))
            .ForMember(d => d.InvWorkingTime, opt => opt.MapFrom(_ => 0))
            .ForMember(d => d.CompenLeft, opt => opt.MapFrom(_ => 0));
    }
}
