using AutoMapper;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using System;
using LanreVex.WebApiLibs;
using DocumentFormat.OpenXml.Bibliography;
using NodaTime.Extensions;
using DocumentFormat.OpenXml.Office2019.Word.Cid;


namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile for the contract and database record pairs. Each map runs one way, and a
/// reverse direction exists only where a second CreateMap declares it.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    partial void MapWarehousePricesAndVacations()
    {
        // Warehouse codes come back trimmed, so padded values from the column compare equal to
        // what callers send. A null or empty code becomes an empty string, never null. The other members
        // read the columns of their names.
        CreateMap<THeSetItemPriceForWrh, PaSetItemPriceForWrh>()
            .ForMember(d => d.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(d => d.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(d => d.PrStPriceP, opt => opt.MapFrom(s => s.AnPrStPriceP))
            .ForMember(d => d.PrStPrice, opt => opt.MapFrom(s => s.AnPrStPrice))
            .ForMember(d => d.Wsprice2P, opt => opt.MapFrom(s => s.AnWsprice2P))
            .ForMember(d => d.Wsprice2, opt => opt.MapFrom(s => s.AnWsprice2))
            .ForMember(d => d.WspriceP, opt => opt.MapFrom(s => s.AnWspriceP))
            .ForMember(d => d.Wsprice, opt => opt.MapFrom(s => s.AnWsprice))
            .ForMember(d => d.RtpriceP, opt => opt.MapFrom(s => s.AnRtpriceP))
            .ForMember(d => d.Discount, opt => opt.MapFrom(s => s.AnDiscount))
            .ForMember(d => d.Rtprice, opt => opt.MapFrom(s => s.AnRtprice))
            .ForMember(d => d.Formula, opt => opt.MapFrom(s => s.AcFormula))
            .ForMember(d => d.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(d => d.BuyPrice, opt => opt.MapFrom(s => s.AnBuyPrice))
            .ForMember(d => d.DiscountBegin, opt => opt.MapFrom(s => s.AdDiscountBegin))
            .ForMember(d => d.DiscountEnd, opt => opt.MapFrom(s => s.AdDiscountEnd))
            .ForMember(d => d.DiscountPrice, opt => opt.MapFrom(s => s.AnDiscountPrice))
            .ForMember(d => d.DiscountPriceRt, opt => opt.MapFrom(s => s.AnDiscountPriceRt))
            .ForMember(d => d.MarkLabelPrice, opt => opt.Ignore())
            .ForMember(d => d.Warehouse, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcWarehouse) ? string.Empty :
            s.AcWarehouse.Trim()));

        // Null warehouse, formula and currency become empty strings, so the record never carries
        // null in these three text fields. The warehouse is not trimmed on the way in, so it is
        // stored as the caller sent it.
        CreateMap<PaSetItemPriceForWrh, THeSetItemPriceForWrh>()
            .ForMember(d => d.AcWarehouse, opt => opt.MapFrom(s => s.Warehouse ?? string.Empty))
            .ForMember(d => d.AcFormula, opt => opt.MapFrom(s => s.Formula ?? string.Empty))
            .ForMember(d => d.AcCurrency, opt => opt.MapFrom(s => s.Currency ?? string.Empty))
            .ForMember(d => d.AnBuyPrice, opt => opt.MapFrom(s => s.BuyPrice))
            .ForMember(d => d.AnPrStPrice, opt => opt.MapFrom(s => s.PrStPrice))
            .ForMember(d => d.AnPrStPriceP, opt => opt.MapFrom(s => s.PrStPriceP))
            .ForMember(d => d.AnWsprice, opt => opt.MapFrom(s => s.Wsprice))
            .ForMember(d => d.AnWspriceP, opt => opt.MapFrom(s => s.WspriceP))
            .ForMember(d => d.AnWsprice2P, opt => opt.MapFrom(s => s.Wsprice2P))
            .ForMember(d => d.AnWsprice2, opt => opt.MapFrom(s => s.Wsprice2))
            .ForMember(d => d.AnDiscount, opt => opt.MapFrom(s => s.Discount))
            .ForMember(d => d.AdDiscountBegin, opt => opt.MapFrom(s => s.DiscountBegin))
            .ForMember(d => d.AdDiscountEnd, opt => opt.MapFrom(s => s.DiscountEnd))
            .ForMember(d => d.AnDiscountPrice, opt => opt.MapFrom(s => s.DiscountPrice))
            .ForMember(d => d.AnDiscountPriceRt, opt => opt.MapFrom(s => s.DiscountPriceRt))
            .ForMember(d => d.AnRtprice, opt => opt.MapFrom(s => s.Rtprice))
            .ForMember(d => d.AnRtpriceP, opt => opt.MapFrom(s => s.RtpriceP))
            .ForMember(d => d.AnSalePrice, opt => opt.MapFrom(s => s.SalePrice))
            .ForMember(d => d.AcIdent, opt => opt.MapFrom(s => s.Ident))
            .ForMember(d => d.AdTimeChg, opt => opt.Ignore())
            .ForMember(d => d.AnUserChg, opt => opt.Ignore());

        // Read model for price lists. Unlike the table map, the warehouse code here is copied as
        // is, padding included, and null stays null. Each price pairs a "P" column with its plain
        // one, so check both columns before editing a pair.
        CreateMap<VHeSetItemPriceForWrh, PaSetItemPriceForWrh>()
            .ForMember(d => d.RtpriceP, opt => opt.MapFrom(s => s.AnRtpriceP))
            .ForMember(d => d.Rtprice, opt => opt.MapFrom(s => s.AnRtprice))
            .ForMember(d => d.PrStPriceP, opt => opt.MapFrom(s => s.AnPrStPriceP))
            .ForMember(d => d.PrStPrice, opt => opt.MapFrom(s => s.AnPrStPrice))
            .ForMember(d => d.WspriceP, opt => opt.MapFrom(s => s.AnWspriceP))
            .ForMember(d => d.Wsprice, opt => opt.MapFrom(s => s.AnWsprice))
            .ForMember(d => d.Wsprice2, opt => opt.MapFrom(s => s.AnWsprice2))
            .ForMember(d => d.Wsprice2P, opt => opt.MapFrom(s => s.AnWsprice2P))
            .ForMember(d => d.BuyPrice, opt => opt.MapFrom(s => s.AnBuyPrice))
            .ForMember(d => d.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(d => d.Discount, opt => opt.MapFrom(s => s.AnDiscount))
            .ForMember(d => d.DiscountBegin, opt => opt.MapFrom(s => s.AdDiscountBegin))
            .ForMember(d => d.DiscountEnd, opt => opt.MapFrom(s => s.AdDiscountEnd))
            .ForMember(d => d.DiscountPrice, opt => opt.MapFrom(s => s.AnDiscountPrice))
            .ForMember(d => d.DiscountPriceRt, opt => opt.MapFrom(s => s.AnDiscountPriceRt))
            .ForMember(d => d.Formula, opt => opt.MapFrom(s => s.AcFormula))
            .ForMember(d => d.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(d => d.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(d => d.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
            .ForMember(d => d.MarkLabelPrice, opt => opt.MapFrom(s => s.AnMarkLabelPrice))
            .ForMember(d => d.AnQid, opt => opt.Ignore());

        // Only name, code and working hours are read.
        CreateMap<VHrSetEmployType, EmployTypes>()
            .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(d => d.Code, opt => opt.MapFrom(s => s.AcCode))
            .ForMember(d => d.WorkingHours, opt => opt.MapFrom(s => s.AcWorkingHours))
            .ForMember(d => d.WorkingHoursValue, opt => opt.Ignore());

        // The contract's SetOf comes from the AcSetOf column.
        CreateMap<VHrSetCalendarAbsence, SetCalendarAbsence>()
            .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(d => d.SetOf, opt => opt.MapFrom(s => s.AcSetOf));

        // Only the year and last year's days come from the request.
        CreateMap<VacationInfo, THrPrsnVacation>(MemberList.None)
            .ForMember(d => d.AnYear, opt => opt.MapFrom(s => s.Year))
            .ForMember(d => d.AnVacationLastYr, opt => opt.MapFrom(s => s.VacationLastYr));
    }
}
