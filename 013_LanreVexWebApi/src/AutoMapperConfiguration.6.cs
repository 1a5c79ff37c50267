using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi;

/// <summary>
/// Holds only one-way maps from the stored order entities to the contract types the service
/// returns. No ReverseMap is configured, so these maps cannot turn a contract back into an entity.
/// </summary>
public class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// AutoMapper runs this constructor when it builds its configuration, not on each mapping call.
    /// The lambdas below are stored and then run for every order or item that is mapped.
    /// </summary>
    public AutoMapperConfiguration()
    {
         
        #region Orders

        // FiscStatus is true only when AcFiscStatus is exactly the string "1". Any other value,
        // including null, becomes false. For example, "1" gives true, and "0" or " 1" gives false.
        // StatusText falls back to an empty string when AcStatusNavigation is null, so clients
        // never receive null. With Entity Framework Core, that happens whenever the status row was
        // not loaded with the order, even if AcStatus is set. Note is passed through
        // NoteHelper.RtfToPlainText, so clients get plain text rather than the stored rich text.
        // Receiver, Consignee and Items are mapped from navigation properties. They come out empty
        // unless the query loaded those related rows.
        CreateMap<VHeOrder, PaOrder>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnHeOrder))
            .ForMember(dest => dest.NumOrd, opt => opt.MapFrom(s => s.AnNumOrd))
            .ForMember(dest => dest.DateDoc, opt => opt.MapFrom(s => s.AdDateDoc))
            .ForMember(dest => dest.DateChange, opt => opt.MapFrom(s => s.AdDateChange))
            .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(dest => dest.FxRate, opt => opt.MapFrom(s => s.AnFxRate))
            .ForMember(dest => dest.RemainFi, opt => opt.MapFrom(s => s.AnRemainFi))
            .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
            .ForMember(dest => dest.CalcDiscPrc, opt => opt.MapFrom(s => s.AnCalcDiscPrc))
            .ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
            .ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))
            .ForMember(dest => dest.Vat, opt => opt.MapFrom(s => s.AnVat))
            .ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
            .ForMember(dest => dest.CurrValue, opt => opt.MapFrom(s => s.AnCurrValue))
            .ForMember(dest => dest.ParityPost, opt => opt.MapFrom(s => s.AcParityPost))
            .ForMember(dest => dest.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
            .ForMember(dest => dest.Delivery, opt => opt.MapFrom(s => s.AcDelivery))
            .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
            .ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
            .ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
            .ForMember(dest => dest.StatusText, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : string.Empty))
            .ForMember(dest => dest.Doc1, opt => opt.MapFrom(s => s.AcDoc1))
            .ForMember(dest => dest.DateDoc1, opt => opt.MapFrom(s => s.AdDateDoc1))
            .ForMember(dest => dest.Doc2, opt => opt.MapFrom(s => s.AcDoc2))
            .ForMember(dest => dest.DateDoc2, opt => opt.MapFrom(s => s.AdDateDoc2))
            .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiverNavigation))
            .ForMember(dest => dest.Consignee, opt => opt.MapFrom(s => s.AcConsigneeNavigation))
            .ForMember(dest => dest.FiscStatus, opt => opt.MapFrom(s => s.AcFiscStatus == 1.ToString()))
            .ForMember(dest => dest.Items, opt => opt.MapFrom(s => s.THeOrderItem));
    

        // Map from document to PaDocument
        CreateMap<TMnDocuments, PaDocument>()
          .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.AmnTypereg.AcName))
          .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.AcName))
          .ForMember(dest => dest.AnDocument, opt => opt.MapFrom(s => s.AnDocument))
          .ForMember(dest => dest.AnNumDoc, opt => opt.MapFrom(s => s.AnNumDoc))
          .ForMember(dest => dest.AdDateDoc, opt => opt.MapFrom(s => s.AdDateDoc))
          .ForMember(dest => dest.AcSerial, opt => opt.MapFrom(s => s.AcSerial))
          .ForMember(dest => dest.AnAmDepositFin, opt => opt.MapFrom(s => s.AnAmDepositFin))
          .ForMember(dest => dest.AnDocState, opt => opt.MapFrom(s => s.AnDocState))
          .ForMember(dest => dest.AcJsonInfo, opt => opt.MapFrom(s => s.AcJsonInfo))
          .ForMember(dest => dest.AnRevision, opt => opt.MapFrom(s => s.AnRevision))
          .ForMember(dest => dest.AcPath, opt => opt.MapFrom(s => s.AcPath))
          .ForMember(dest => dest.AcMimeType, opt => opt.MapFrom(s => s.AcMimeType))
          .ForMember(dest => dest.AdCreateDate, opt => opt.MapFrom(s => s.AdCreateDate))
          .ForMember(dest => dest.AcUserWho, opt => opt.MapFrom(s => s.AcUserWho))
          .ForMember(dest => dest.AcDescription, opt => opt.MapFrom(s => s.AcDescription))
          .ForMember(dest => dest.AcFiscStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
          .ForMember(dest => dest.AnParDocument, opt => opt.MapFrom(s => s.AnParDocument));

        // Map the order's linked documents to PaOrder.Documents
        CreateMap<VHeOrder, PaOrder>()
            .ForMember(dest => dest.Documents, opt => opt.MapFrom(s => s.LinkMnemoOrder != null && s.LinkMnemoOrder.Any()
                ? s.LinkMnemoOrder.Select(m => m.AnDocument)
                : null));


        // Map from VHeOrderItem to PaOrderItem
        CreateMap<VHeOrderItem, PaOrderItem>()
        .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.AnHeOrder))
        .ForMember(dest => dest.Pos, opt => opt.MapFrom(src => src.AnPos))
        .ForMember(dest => dest.Ware, opt => opt.MapFrom(src => src.AnWare))
        .ForMember(dest => dest.WareName, opt => opt.MapFrom(src => src.AcWareName))
        .ForMember(dest => dest.WarePart, opt => opt.MapFrom(src => src.AnWarepart))
        .ForMember(dest => dest.Qty, opt => opt.MapFrom(src => src.AnQty))
        .ForMember(dest => dest.RemainQty, opt => opt.MapFrom(src => src.AnRemainQty))
        .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.AnPrice))
        .ForMember(dest => dest.Currency, opt => opt.MapFrom(src => src.AcCurrency))
        .ForMember(dest => dest.FxRate, opt => opt.MapFrom(src => src.AnFxRate))
        .ForMember(dest => dest.RemainFi, opt => opt.MapFrom(src => src.AnRemainFi))
        .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.AnValue))
        .ForMember(dest => dest.Vat, opt => opt.MapFrom(src => src.AnVat))
        .ForMember(dest => dest.ForPay, opt => opt.MapFrom(src => src.AnForPay))
        .ForMember(dest => dest.Remain, opt => opt.MapFrom(src => src.AnRemain))
        .ForMember(dest => dest.RemainVat, opt => opt.MapFrom(src => src.AnRemainvat))
        .ForMember(dest => dest.Amdiscount, opt => opt.MapFrom(src => src.Amdiscount))
        .ForMember(dest => dest.CalcDiscPrc, opt => opt.MapFrom(src => src.CalcDiscprc))
        .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.AcStatus))
        .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => src.AcUnit))
        .ForMember(dest => dest.RateVal, opt => opt.MapFrom(src => src.AcRateVal))
        .ForMember(dest => dest.Serials, opt => opt.MapFrom(src => src.AnSerials))
        .ForMember(dest => dest.Amt, opt => opt.MapFrom(src => src.Amt))
        .ForMember(dest => dest.RateAmt, opt => opt.MapFrom(src => src.AcRateAmt))
        .ForMember(dest => dest.AfDiff, opt => opt.MapFrom(src => src.AfDiff))
        .ForMember(dest => dest.AbDiff, opt => opt.MapFrom(src => src.AbDiff))
        .ForMember(dest => dest.Note, opt => opt.MapFrom(src => src.AcNote))
        .ForMember(dest => dest.Order, opt => opt.MapFrom(src => src.AnOrder));

         
        #endregion
    }
}
