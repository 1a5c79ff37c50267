using System.Collections.Generic;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.MoveItem;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Document item maps the move and serial-number controllers use: serial numbers of an item,
    /// advance-payment links of order items and the v2 item rows (with excise).
    /// </summary>
    public class AutoMapperMoveItemConfiguration : Profile
    {
        public AutoMapperMoveItemConfiguration()
        {
            CreateMap<THeMoveItemSerialNo, MoveItemSerialNumber>(MemberList.None)
                .ForMember(d => d.Ident, o => o.MapFrom(s => s.AcIdent))
                .ForMember(d => d.IdentName, o => o.MapFrom(s => s.AcIdentNavigation != null ? s.AcIdentNavigation.AcName : null))
                .ForMember(d => d.SerialNo, o => o.MapFrom(s => s.AcSerialNo))
                .ForMember(d => d.Qty, o => o.MapFrom(s => s.AnQty))
                .ForMember(d => d.DateDue, o => o.MapFrom(s => s.AdDateDue));

            CreateMap<VHeSerialNoP, MoveItemSerialNumber>(MemberList.None)
                .ForMember(d => d.Ident, o => o.MapFrom(s => s.AcIdent))
                .ForMember(d => d.SerialNo, o => o.MapFrom(s => s.AcSerialNo))
                .ForMember(d => d.Qty, o => o.MapFrom(s => s.AnQty))
                .ForMember(d => d.DateDue, o => o.MapFrom(s => s.AdDateDue));

            CreateMap<THeLinkMoveItemOrderItem, PaLinkMoveItemOrderItem>(MemberList.None);

            // An order connection of a document: one link row, the order's line as its item.
            CreateMap<THeLinkMoveItemOrderItem, PaConnectionData>(MemberList.None)
                .ForMember(d => d.Type, o => o.MapFrom(s => s.Actype))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.Addate))
                .ForMember(d => d.DocumentAcKey, o => o.MapFrom(s => s.Aclnkkey))
                .ForMember(d => d.Items, o => o.MapFrom(s => new List<PaConnectionDataItem> { new PaConnectionDataItem { AcKey = s.Aclnkkey, AnNo = s.Anlnkno, ItemTable = "tHE_OrderItem" } }));

            CreateMap<VHeViewDocMove, PaConnectionData>(MemberList.None)
                .ForMember(d => d.Acvalue, o => o.MapFrom(s => s.AnForPay.ToString()))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.AdDate));

            CreateMap<VHeSetDocAttachM2, DocumentAttachment>();

            CreateMap<MoveItemWithExcise, InvoiceItemDto>(MemberList.None)
                .ForMember(d => d.Ident, o => o.MapFrom(s => s.AcIdent))
                .ForMember(d => d.Qid, o => o.MapFrom(s => s.AnQid))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Price, o => o.MapFrom(s => (decimal)s.AnPrice))
                .ForMember(d => d.VAT, o => o.MapFrom(s => (decimal)s.AnVat))
                .ForMember(d => d.VATCode, o => o.MapFrom(s => s.AcVatcode))
                .ForMember(d => d.VATCodeTR, o => o.MapFrom(s => s.AcVatcodeTr))
                .ForMember(d => d.ExemptFromVATSType, o => o.MapFrom(s => s.AcExemptFromVATSType))
                .ForMember(d => d.Note, o => o.MapFrom(s => s.AcNote));

            // The same row as the v1 item (MoveItemController.GetByAcKey, GetLinkedMoveItems): the
            // members above, and the others from the columns that the POS profile's THeMoveItem to
            // PaMoveItem map reads for them (the item's own ones under TheSetItemNavigation*), the
            // price-change map's differences and margins, and the excise bases; the due-date flag,
            // serial number and item type as MoveController's invoice create reads them.
            CreateMap<MoveItemWithExcise, PaMoveItem>(MemberList.None)
                .ForMember(d => d.Ident, o => o.MapFrom(s => s.AcIdent))
                .ForMember(d => d.Qid, o => o.MapFrom(s => s.AnQid))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Price, o => o.MapFrom(s => (decimal)s.AnPrice))
                .ForMember(d => d.VAT, o => o.MapFrom(s => (decimal)s.AnVat))
                .ForMember(d => d.VATCode, o => o.MapFrom(s => s.AcVatcode))
                .ForMember(d => d.VATCodeTR, o => o.MapFrom(s => s.AcVatcodeTr))
                .ForMember(d => d.ExemptFromVATSType, o => o.MapFrom(s => s.AcExemptFromVATSType))
                .ForMember(d => d.Note, o => o.MapFrom(s => s.AcNote))
                .ForMember(d => d.Quantity, o => o.MapFrom(s => s.AnQty))
                .ForMember(d => d.PriceWithVAT, o => o.MapFrom(s => (decimal)s.AnRtprice))
                .ForMember(d => d.TotalPrice, o => o.MapFrom(s => s.AnPvvatbase))
                .ForMember(d => d.TotalPriceWithVAT, o => o.MapFrom(s => s.AnPvforPay))
                .ForMember(d => d.Department, o => o.MapFrom(s => s.AcDept))
                .ForMember(d => d.Rabate, o => o.MapFrom(s => (decimal)s.AnRebate1))
                .ForMember(d => d.Rabate1, o => o.MapFrom(s => (decimal)s.AnRebate1))
                .ForMember(d => d.Rabate2, o => o.MapFrom(s => (decimal)s.AnRebate2))
                .ForMember(d => d.Rabate3, o => o.MapFrom(s => (decimal)s.AnRebate3))
                .ForMember(d => d.VATPrice, o => o.MapFrom(s => s.AnPvvat))
                .ForMember(d => d.Unit, o => o.MapFrom(s => s.AcUm))
                .ForMember(d => d.MeasurementUnit, o => o.MapFrom(s => s.AcUm))
                .ForMember(d => d.Discount, o => o.MapFrom(s => s.AnPvdiscount))
                .ForMember(d => d.DiscountPercentage, o => o.MapFrom(s => (decimal)s.AnRebate))
                .ForMember(d => d.TaxPrice, o => o.MapFrom(s => s.AnPvocincVat))
                .ForMember(d => d.TaxPriceSale, o => o.MapFrom(s => s.AnPvocvat))
                .ForMember(d => d.BasisForTax, o => o.MapFrom(s => s.AnPvocvatbase))
                .ForMember(d => d.PriceForValue, o => o.MapFrom(s => (decimal)s.AnStockPrice))
                .ForMember(d => d.TotalPriceForReceivedItem, o => o.MapFrom(s => s.AnPvocforPay))
                .ForMember(d => d.Description, o => o.MapFrom(s => s.TheSetItemNavigationAcDescr))
                .ForMember(d => d.TotalPriceRB, o => o.MapFrom(s => s.AnPvocvatbase))
                .ForMember(d => d.TotalPriceWithVATRB, o => o.MapFrom(s => s.AnPvocforPay))
                .ForMember(d => d.VATPriceRB, o => o.MapFrom(s => s.AnPvocincVat))
                .ForMember(d => d.Excise, o => o.MapFrom(s => s.AnPvocexcise))
                .ForMember(d => d.PriceCurrency, o => o.MapFrom(s => (decimal)s.AnPriceCurrency))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.AnPvvalue))
                .ForMember(d => d.CostDrv, o => o.MapFrom(s => s.AcCostDrv))
                .ForMember(d => d.VatFiscalCode, o => o.MapFrom(s => s.AcFiscalCode))
                .ForMember(d => d.TypeOfVatRate, o => o.MapFrom(s => s.AcTypeOfVatRate))
                .ForMember(d => d.VatcalcReceiver, o => o.MapFrom(s => s.AcVatcalcReceiver))
                .ForMember(d => d.WSPrice, o => o.MapFrom(s => (decimal)s.AnWsprice))
                .ForMember(d => d.RTPrice, o => o.MapFrom(s => (decimal)s.AnRtprice))
                .ForMember(d => d.RabateRetail, o => o.MapFrom(s => (decimal)s.AnRebate))
                .ForMember(d => d.RetailPrice, o => o.MapFrom(s => s.AnRetailPrice))
                .ForMember(d => d.SalePrice, o => o.MapFrom(s => (decimal)s.AnSalePrice))
                .ForMember(d => d.RTPriceP, o => o.MapFrom(s => (decimal)s.AnInRtpriceP))
                .ForMember(d => d.WSPriceP, o => o.MapFrom(s => (decimal)s.AnWspriceP))
                .ForMember(d => d.WSPrice2P, o => o.MapFrom(s => (decimal)s.AnWsprice2P))
                .ForMember(d => d.DiffPriceWS1, o => o.MapFrom(s => (decimal)s.AnDiffPriceWs1))
                .ForMember(d => d.ProcDiffWS1, o => o.MapFrom(s => (decimal)s.AnProcDiffWs1))
                .ForMember(d => d.MarginWS1, o => o.MapFrom(s => (decimal)s.AnMarginWs1))
                .ForMember(d => d.IncTax, o => o.MapFrom(s => (decimal)s.AnIncTax))
                .ForMember(d => d.Transport, o => o.MapFrom(s => (decimal)s.AnTransport))
                .ForMember(d => d.DiffPriceWS2, o => o.MapFrom(s => (decimal)s.AnDiffPriceWs2))
                .ForMember(d => d.ProcDiffWS2, o => o.MapFrom(s => (decimal)s.AnProcDiffWs2))
                .ForMember(d => d.MarginWS2, o => o.MapFrom(s => (decimal)s.AnMarginWs2))
                .ForMember(d => d.DiffPriceAss, o => o.MapFrom(s => (decimal)s.AnDiffPriceAss))
                .ForMember(d => d.ProcDiffAss, o => o.MapFrom(s => (decimal)s.AnProcDiffAss))
                .ForMember(d => d.MarginAss, o => o.MapFrom(s => (decimal)s.AnMarginAss))
                .ForMember(d => d.DirectCost, o => o.MapFrom(s => (decimal)s.AnDirectCost))
                .ForMember(d => d.IncBase, o => o.MapFrom(s => (decimal)s.AnIncBase))
                .ForMember(d => d.IncBaseP, o => o.MapFrom(s => (decimal)s.AnIncBaseP))
                .ForMember(d => d.NotIncBase, o => o.MapFrom(s => (decimal)s.AnNotIncBase))
                .ForMember(d => d.Category, o => o.MapFrom(s => s.AcCategory))
                .ForMember(d => d.SetItemRTPrice, o => o.MapFrom(s => (decimal)(s.TheSetItemNavigationAnRtprice ?? 0)))
                .ForMember(d => d.SetItemWSPrice, o => o.MapFrom(s => (decimal)(s.TheSetItemNavigationAnWsprice ?? 0)))
                .ForMember(d => d.SetItemWSPrice2, o => o.MapFrom(s => (decimal)(s.TheSetItemNavigationAnWsprice2 ?? 0)))
                .ForMember(d => d.SetItemPrStPrice, o => o.MapFrom(s => (decimal)(s.TheSetItemNavigationAnPrStPrice ?? 0)))
                .ForMember(d => d.Classif, o => o.MapFrom(s => s.TheSetItemNavigationAcClassif))
                .ForMember(d => d.SerialNo, o => o.MapFrom(s => s.TheSetItemNavigationAcSerialNo))
                .ForMember(d => d.DateDue, o => o.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.TheSetItemNavigationAcDateDue)))
                .ForMember(d => d.SetOfItemType, o => o.MapFrom(s => s.TheSetItemTypeNavigationAcType));

            // A v2 item row sent for update (MoveItemV2Controller.Update): the members of the same
            // names; the author is the request's, and the pack quantity and stock come from no member.
            CreateMap<InvoiceItemDto, InvoiceItemUpdateData>(MemberList.None);
        }
    }
}
