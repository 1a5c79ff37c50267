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
        }
    }
}
