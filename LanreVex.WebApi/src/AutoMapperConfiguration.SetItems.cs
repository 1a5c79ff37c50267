using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        partial void MapSetItems()
        {

            // Count is filled from AnQty; AcPacking is the key that the PaSetItem map matches
            // against the packaging literals.
            CreateMap<THeSetAssPack, SetAssPackCount>()
                .ForMember(x => x.AcPacking, opt => opt.MapFrom(s => s.AcPacking))
                .ForMember(x => x.Count, opt => opt.MapFrom(s => s.AnQty));

            // AssPackController.Create: the item, the packaging and its quantity go to the
            // columns the SetAssPackCount map reads them from; Name has no column here.
            CreateMap<PaAssPack, THeSetAssPack>(MemberList.None)
                .ForMember(x => x.AcIdent, opt => opt.MapFrom(s => s.Ident))
                .ForMember(x => x.AcPacking, opt => opt.MapFrom(s => s.Packing))
                .ForMember(x => x.AnQty, opt => opt.MapFrom(s => s.Quantity));

            // Each packaging field takes the Count of the first AssPacks entry whose AcPacking
            // equals the given literal exactly; matching is case-sensitive, and duplicates after
            // the first are ignored. Inside a mapping expression AutoMapper treats a missing entry
            // or a null AssPacks as null, so no exception is raised and the field gets its
            // default.
            CreateMap<PaSetItemInt, PaSetItem>()
                           .ForMember(x => x.PlasticWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Plastika").FirstOrDefault().Count)) //доска  посылона ПЛАСТИКА
                           .ForMember(x => x.WoodWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Les").FirstOrDefault().Count)) //доска посылона ДЕРЕВО
                           .ForMember(x => x.GlassWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Steklo").FirstOrDefault().Count)) //мариот бутылка 
                           .ForMember(x => x.CardboardWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Karton").FirstOrDefault().Count))// мариот 
                           .ForMember(x => x.MetalWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Metal").FirstOrDefault().Count))
                           .ForMember(x => x.OtherWeight, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Drugo").FirstOrDefault().Count)); // общий          

            // Lookup entries carry only code, name and unit, so reading them needs nothing from
            // packaging or prices.
            CreateMap<THeSetItem, SetIdentLookup>()
                .ForMember(x => x.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(x => x.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(x => x.UM, opt => opt.MapFrom(s => s.AcUm));

            // Null text fields are stored as empty strings rather than null, so the entity's
            // string columns get a value whenever the request omits them.
            CreateMap<PaSetItem, THeSetItem>()
                .ForMember(x => x.AcIdent, opt => opt.MapFrom(s => s.Ident))
                .ForMember(x => x.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(x => x.AcState, opt => opt.MapFrom(s => s.Active))
                .ForMember(x => x.AcBarCode, opt => opt.MapFrom(s => s.Barcode ?? string.Empty))
                .ForMember(x => x.AcExternalDesc, opt => opt.MapFrom(s => s.SetOfItem ?? string.Empty))
                .ForMember(x => x.AcProducerIdent, opt => opt.MapFrom(s => s.Supplier ?? string.Empty))
                .ForMember(x => x.AnPriceRet, opt => opt.MapFrom(s => s.RetailPrice))
                .ForMember(x => x.AnPriceRet2, opt => opt.MapFrom(s => s.WSPrice))
                .ForMember(x => x.AnPriceRet3, opt => opt.MapFrom(s => s.WSPrice2))
                .ForMember(x => x.AnDiscount, opt => opt.MapFrom(s => s.Discount))
                .ForMember(x => x.AnDiscountR, opt => opt.MapFrom(s => s.Rebate))
                .ForMember(x => x.AnProStatus, opt => opt.MapFrom(s => s.VAT))
                .ForMember(x => x.AnProStatus2, opt => opt.MapFrom(s => s.VATReceive))
                .ForMember(x => x.AnPriceInListBase, opt => opt.MapFrom(s => s.SellingPrice))
                .ForMember(x => x.AcUm, opt => opt.MapFrom(s => s.Unit ?? string.Empty))
                .ForMember(x => x.AcCurrency, opt => opt.MapFrom(s => s.Currency ?? string.Empty))
                .ForMember(x => x.AcGrozCeny, opt => opt.MapFrom(s => s.VATGroup ?? string.Empty))
                .ForMember(x => x.AcGroupTR, opt => opt.MapFrom(s => s.VATGroupTR ?? string.Empty))
                .ForMember(x => x.AcMetod, opt => opt.MapFrom(s => s.Classif ?? string.Empty))
                .ForMember(x => x.AcPacking, opt => opt.Ignore())
                .ForMember(x => x.AcActive, opt => opt.MapFrom(s => s.Active))
                .ForMember(x => x.AcVatcode, opt => opt.MapFrom(s => s.VATCode))
                .ForMember(x => x.AcVatcodeReceive, opt => opt.Ignore())
                .ForMember(x => x.AcClassif, opt => opt.MapFrom(s => s.Classif))
                .ForMember(x => x.AcClassif2, opt => opt.MapFrom(s => s.Classif2))
                .ForMember(x => x.AnWsprice, opt => opt.MapFrom(s => s.WSPrice))
                .ForMember(x => x.AnWsprice2, opt => opt.MapFrom(s => s.WSPrice2))
                .ForMember(x => x.AnRtprice, opt => opt.Ignore())
                .ForMember(x => x.AnPriceSupp, opt => opt.MapFrom(s => s.SuppliersPrice))
                .ForMember(x => x.AnPrStPrice, opt => opt.MapFrom(s => s.PrStPrice))
                .ForMember(x => x.AcForSubject, opt => opt.MapFrom(s => s.ForSubject))
                .ForMember(x => x.AnPrstTime, opt => opt.MapFrom(s => s.PrstTime))
                .ForMember(x => x.AcCode, opt => opt.MapFrom(s => s.Code))
                .ForMember(x => x.VHeSetItemStock, opt => opt.Ignore())
                .ForMember(x => x.AcDept, opt => opt.MapFrom(s => s.Department))
                .ForMember(x => x.AcCostDrv, opt => opt.MapFrom(s => s.CostDrv))
                .ForMember(x => x.AcCustTariff, opt => opt.MapFrom(s => s.CustTariff))
                .ForMember(x => x.AnDimWeight, opt => opt.Ignore())
                .ForMember(x => x.AnDimWeightBrutto, opt => opt.Ignore())
                .ForMember(x => x.AnColorCode, opt => opt.MapFrom(s => s.ColorCode))
                .ForMember(x => x.THeSetAssPack, opt => opt.Ignore())
                .ForMember(x => x.AcPrstUmtime, opt => opt.MapFrom(s => s.PrstUMTime))
                .ForMember(x => x.AnPlucode, opt => opt.MapFrom(s => s.PluCode))
                .ForMember(x => x.AnUmtoUm2, opt => opt.MapFrom(s => s.UmtoUm2))
                .ForMember(x => x.AnUmtoUm3, opt => opt.MapFrom(s => s.UmToUm3))
                .ForMember(x => x.AcNote, opt => opt.MapFrom(s => s.Note))
                .ForMember(x => x.AnExcise, opt => opt.MapFrom(s => s.Excise))
                .ForMember(x => x.AnExciseP, opt => opt.MapFrom(s => s.ExciseP))
                .ForMember(x => x.AnWasteQty, opt => opt.MapFrom(s => s.WasteQty))
                .ForMember(x => x.AcDocTypeProd, opt => opt.MapFrom(s => s.DocTypeProd))
                .ForMember(x => x.AcOrderTransInMf, opt => opt.MapFrom(s => s.OrderTransInMF))
                .ForMember(x => x.AnPrStOptimalQty, opt => opt.MapFrom(s => s.PrStOptimalQty))
                .ForMember(x => x.AnQtySeries, opt => opt.MapFrom(s => s.QtySeries))
                .ForMember(x => x.AdDiscountBegin, opt => opt.MapFrom(s => s.DiscountBegin))
                .ForMember(x => x.AdDiscountEnd, opt => opt.MapFrom(s => s.DiscountEnd))
                .ForMember(x => x.AcPicture, opt => opt.Ignore())
                .ForMember(x => x.AnVat, opt => opt.MapFrom(s => s.VAT))
                .ForMember(x => x.AnVatreceive, opt => opt.MapFrom(s => s.VATReceive))
                .ForMember(x => x.AnSalePrice, opt => opt.Ignore())
                .ForMember(x => x.AcSerialNo, opt => opt.MapFrom(s => s.SerialNo))
                .ForMember(x => x.AcSupplier, opt => opt.MapFrom(s => s.Supplier))
                .ForMember(x => x.AnPrice, opt => opt.MapFrom(s => s.Price))
                .ForMember(x => x.AcSetOfItem, opt => opt.MapFrom(s => s.SetOfItem))
                .ForMember(x => x.TypeNavigation, opt => opt.Ignore())
                .ForMember(x => x.AnRebate, opt => opt.MapFrom(s => s.Rebate))
                .ForMember(x => x.AnAllowedInvShort, opt => opt.Ignore())
                .ForMember(x => x.AcColumn, opt => opt.MapFrom(s => s.Column))
                .ForMember(x => x.AcSerialnoDueType, opt => opt.MapFrom(s => s.SerialnoDueType))
                .ForMember(x => x.AcDateDue, opt => opt.MapFrom(s => s.DateDue ? "T" : "F"))
                .ForMember(x => x.AnMonthDue, opt => opt.MapFrom(s => s.MonthDue))
                .IgnoreAllNonExisting();

            // The product import (SetItemV2Controller.ProcessedProducts reads the Excel rows,
            // SetItemController.ImportProducts writes them): the members carry the item's column
            // names, so they map by name.
            CreateMap<ExcelImportProductData, ImportProduct>()
                .IgnoreAllNonExisting();
            CreateMap<ImportProduct, THeSetItem>(MemberList.None);
            CreateMap<ExcelImportProductContractPricesData, ImportProductContractPrice>()
                .IgnoreAllNonExisting();

            CreateMap<THeSetItemSnt, SetItemSnt>()
                .IgnoreAllNonExisting();
        }
    }
}
