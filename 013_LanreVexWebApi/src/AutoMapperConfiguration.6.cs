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
public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// AutoMapper runs this constructor when it builds its configuration, not on each mapping call.
    /// The lambdas below are stored and then run for every order or item that is mapped.
    /// </summary>
    private void Maps6()
    {
         
        #region Orders

    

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
