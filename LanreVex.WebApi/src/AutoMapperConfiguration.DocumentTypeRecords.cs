using System;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper finds this profile by its Profile base class and reads the maps when the
    /// configuration is built. A map that is missing here fails at the first Map call for that pair
    /// of types, not at startup.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Each CreateMap names one direction only. Reading from and writing to the same table
        /// needs two maps, and each must be kept in step with the other when a column is added.
        /// </summary>
        partial void MapDocumentTypeRecords()
        {

            // Builds the table record from the web object. Only the members listed here are
            // renamed; any other member is filled only where AutoMapper finds a matching name on
            // both sides.
            CreateMap<DocumentType, TPaSetDocType>(MemberList.None)
              .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.DocType))
              .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name))
              .ForMember(dest => dest.AcWarehouse, opt => opt.MapFrom(s => s.Warehouse))
              .ForMember(dest => dest.AcWorkPlace, opt => opt.MapFrom(s => s.FiscalWorkplaceId))
              .ForMember(dest => dest.AcDefNote, opt => opt.MapFrom(s => s.DefaultNote))
              .ForMember(dest => dest.AcNote, opt => opt.MapFrom(s => s.Note))
              .ForMember(dest => dest.AcType, opt => opt.MapFrom(s => s.Type))
              .ForMember(dest => dest.AcPayMethod, opt => opt.MapFrom(s => s.PayMethod))
              .ForMember(dest => dest.AcPayMethodRefund, opt => opt.MapFrom(s => s.PayMethodRefund))
              .ForMember(dest => dest.AcFiscTraining, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.FiscTraining)))
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.DocTypeCompGds));

            // A null Name becomes an empty string, so a create request without a name still writes
            // a value to AcName instead of null.
            CreateMap<DocumentTypeCreate, TPaSetDocType>(MemberList.None)
              .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.DocType))
              .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name ?? string.Empty));

            // Writes the web object onto the view record. Name goes to AcName, and Name2 goes to the
            // matching column.
            CreateMap<DocumentType, VPaSetDocType>(MemberList.None)
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.DocTypeCompGds))
              .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.Classification))
              .ForMember(dest => dest.AcDefaultReport, opt => opt.MapFrom(s => s.DefaultReport))
              .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.DocTypeDms))
              .ForMember(dest => dest.AcDocTypeEslog, opt => opt.MapFrom(s => s.DocTypeESLOG))
              .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.ProdWOType))
              .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.WOType))
              .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name))
              .ForMember(dest => dest.AcName2, opt => opt.MapFrom(s => s.Name2))
              .ForMember(dest => dest.AcEInvoiceExportType2, opt => opt.MapFrom(s => s.EInvoiceExportType2));

            CreateMap<DocumentTypeCreate, VPaSetDocType>(MemberList.None)
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.DocTypeCompGds))
              .ForMember(dest => dest.AcDefaultReport, opt => opt.MapFrom(s => s.DefaultReport))
              .ForMember(dest => dest.AcName3, opt => opt.MapFrom(s => s.Name3))
              .ForMember(dest => dest.AcReceiverName, opt => opt.MapFrom(s => s.ReceiverName))
              .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.FiscAll)))
              .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsInternalMovmnt)))
              .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AllowZeroTotal)))
              .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CheckPositionPriceQty)))
              .ForMember(dest => dest.AcIsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsObligCostDrv)))
              .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.Classification))
              .ForMember(dest => dest.AcFiscTraining, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CheckIdentDpl)))
              .ForMember(dest => dest.AcOrderCalendar, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsOrderCalendar)))
              .ForMember(dest => dest.AcChkIdentDpl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CheckIdentDpl)))
              .ForMember(dest => dest.AcIsObligReceiver3, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsObligReceiver3)))
              .ForMember(dest => dest.AcIsObligIssuer3, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsObligIssuer3)))
              .ForMember(dest => dest.AcCheckLinkDoc, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CheckLinkDoc)));

            // Copies a view record onto the table record. The document-type link columns are named
            // explicitly, so they copy over even if one side is renamed later; flags are copied as
            // stored.
            CreateMap<VPaSetDocType, TPaSetDocType>(MemberList.None)
             .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
             .ForMember(dest => dest.AcDocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
             .ForMember(dest => dest.AcDocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
             .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.AcProdWotype))
             .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
             .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.AcWotype))
             .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => s.AcIsInternalMovmnt))
             .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => s.AcAllowZeroTotal))
             .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => s.AcChkPosPriceQty))
             .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => s.AcFiscalAll));

            // Reverse of the VPaSetDocType to TPaSetDocType map. The same columns are listed, and
            // each flag is copied as stored.
            CreateMap<TPaSetDocType, VPaSetDocType>(MemberList.None)
             .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
             .ForMember(dest => dest.AcDocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
             .ForMember(dest => dest.AcDocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
             .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.AcProdWotype))
             .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
             .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.AcWotype))
             .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => s.AcIsInternalMovmnt))
             .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => s.AcAllowZeroTotal))
             .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => s.AcChkPosPriceQty))
             .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => s.AcFiscalAll));
        }

    }
}
