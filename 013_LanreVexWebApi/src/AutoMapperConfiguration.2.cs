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
        private void Maps2()
        {

            // Builds the table record from the web object. Only the members listed here are
            // renamed; any other member is filled only where AutoMapper finds a matching name on
            // both sides.
            CreateMap<DocumentType, TPaSetDocType>()
              .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.DocType))
              .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name))
              .ForMember(dest => dest.AcWarehouse, opt => opt.MapFrom(s => s.Warehouse))
              .ForMember(dest => dest.AcFiscalWorkplaceId, opt => opt.MapFrom(s => s.FiscalWorkplaceId))
              .ForMember(dest => dest.AcDefaultNote, opt => opt.MapFrom(s => s.DefaultNote))
              .ForMember(dest => dest.AcNote, opt => opt.MapFrom(s => s.Note))
              .ForMember(dest => dest.AcType, opt => opt.MapFrom(s => s.Type))
              .ForMember(dest => dest.AcPayMethod, opt => opt.MapFrom(s => s.PayMethod))
              .ForMember(dest => dest.AcPayMethodRefund, opt => opt.MapFrom(s => s.PayMethodRefund))
              .ForMember(dest => dest.AcFiscTraining, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.FiscTraining)))
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.DocTypeCompGds));

            // A null Name becomes an empty string, so a create request without a name still writes
            // a value to AcName instead of null.
            CreateMap<DocumentTypeCreate, TPaSetDocType>()
              .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.DocType))
              .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name ?? string.Empty));

            // Writes the web object onto the view record. Name goes to AcName1, and Name2 and
            // Name3 go to the matching columns.
            CreateMap<DocumentType, VPaSetDocType>()
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.DocTypeCompGds))
              .ForMember(dest => dest.AdIssuerConFirstd, opt => opt.MapFrom(s => s.ConIssuerFirstDate))
              .ForMember(dest => dest.AdReceiverConFirstd, opt => opt.MapFrom(s => s.ConReceiverFirstDate))
              .ForMember(dest => dest.AnCrmdoc, opt => opt.MapFrom(s => s.CRMDocType))
              .ForMember(dest => dest.AnCrmdocArc, opt => opt.MapFrom(s => s.CRMDocTypeDMS))
              .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
              .ForMember(dest => dest.AbConAutoclose, opt => opt.MapFrom(s => s.ConAutoClose))
              .ForMember(dest => dest.AbConAutocreate, opt => opt.MapFrom(s => s.ConAutoCreate))
              .ForMember(dest => dest.AcCat50type, opt => opt.MapFrom(s => s.CentralCatalogueType))
              .ForMember(dest => dest.AcDefaultReport, opt => opt.MapFrom(s => s.DefaultReport))
              .ForMember(dest => dest.AcDelivery, opt => opt.MapFrom(s => s.Delivery))
              .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.DMSDocType))
              .ForMember(dest => dest.AcDocTypeIn, opt => opt.MapFrom(s => s.DefaultDocType))
              .ForMember(dest => dest.AcDocTypeMac, opt => opt.MapFrom(s => s.DomesticCommercialDocType))
              .ForMember(dest => dest.AcDocTypeEinvoice, opt => opt.MapFrom(s => s.EInvoiceDocType))
              .ForMember(dest => dest.AcDocTypeEcoac, opt => opt.MapFrom(s => s.ECoACType))
              .ForMember(dest => dest.AcDocTypeEslog, opt => opt.MapFrom(s => s.ESLOGDocType))
              .ForMember(dest => dest.AcDocTypePo, opt => opt.MapFrom(s => s.PODocType))
              .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.ProdWODocType))
              .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.WODocType))
              .ForMember(dest => dest.AcDocTypeTemplate, opt => opt.MapFrom(s => s.DocTypeTemplate))
              .ForMember(dest => dest.AcDocTypeImport, opt => opt.MapFrom(s => s.ImportParam))
              .ForMember(dest => dest.AcGuid, opt => opt.MapFrom(s => s.PrintGuid))
              .ForMember(dest => dest.AcGrpVatin, opt => opt.MapFrom(s => s.DefaultIssuerGroupVat))
              .ForMember(dest => dest.AcKaptypeGen, opt => opt.MapFrom(s => s.FeeCalculation))
              .ForMember(dest => dest.AcName1, opt => opt.MapFrom(s => s.Name))
              .ForMember(dest => dest.AcName2, opt => opt.MapFrom(s => s.Name2))
              .ForMember(dest => dest.AcName3, opt => opt.MapFrom(s => s.Name3))
              .ForMember(dest => dest.AcIsCreateSofrompo, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CreateSOfromPO)))
              .ForMember(dest => dest.AcObjEditwhenClose, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CanEditObjWhenClose)))
              .ForMember(dest => dest.AcPrepayment, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PrePayment)))
              .ForMember(dest => dest.AcProductionOw, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionOw)))
              .ForMember(dest => dest.AcProductionOwesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionEsl)))
              .ForMember(dest => dest.AcProductionPop, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PurchaseProductionOw)))
              .ForMember(dest => dest.AcProductionPopesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PurchaseProductionEsl)))
              .ForMember(dest => dest.AcProductionWo, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionOv)))
              .ForMember(dest => dest.AcProductionWoesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionVov)))
              .ForMember(dest => dest.AcEinvoiceExportType, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.EInvoiceExportType)))
              .ForMember(dest => dest.AcEInvoiceExportType2, opt => opt.MapFrom(s => s.EInvoiceExportType2))
              .ForMember(dest => dest.AcRecdocArc, opt => opt.MapFrom(s => s.RecDocTypeDMS))
              .ForMember(dest => dest.AcRecdocType, opt => opt.MapFrom(s => s.RecDocType));

            // Create requests carry receiver terms and rounding directly on the request. They are
            // written to the view's own columns (AnDaysForPayment, AcParityPost, AcSuppSaleMet,
            // AnRound*) and not through a receiver navigation.
            CreateMap<DocumentTypeCreate, VPaSetDocType>()
              .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.DocTypeCompGds)))
              .ForMember(dest => dest.AcObjEditwhenClose, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CanEditObjWhenClose)))
              .ForMember(dest => dest.AcPrepayment, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PrePayment)))
              .ForMember(dest => dest.AcProductionOw, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionOw)))
              .ForMember(dest => dest.AcProductionOwesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionEsl)))
              .ForMember(dest => dest.AcProductionPop, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PurchaseProductionOw)))
              .ForMember(dest => dest.AcProductionPopesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PurchaseProductionEsl)))
              .ForMember(dest => dest.AcProductionWo, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionOv)))
              .ForMember(dest => dest.AcProductionWoesl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ProductionVov)))
              .ForMember(dest => dest.AbConAutoclose, opt => opt.MapFrom(s => s.ConAutoClose))
              .ForMember(dest => dest.AbConAutocreate, opt => opt.MapFrom(s => s.ConAutoCreate))
              .ForMember(dest => dest.AcDefaultReport, opt => opt.MapFrom(s => s.DefaultReport))
              .ForMember(dest => dest.AcDelivery, opt => opt.MapFrom(s => s.Delivery))
              .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.DMSDocType))
              .ForMember(dest => dest.AcDocTypeIn, opt => opt.MapFrom(s => s.DefaultDocType))
              .ForMember(dest => dest.AcDocTypeMac, opt => opt.MapFrom(s => s.DomesticCommercialDocType))
              .ForMember(dest => dest.AcDocTypeList, opt => opt.MapFrom(s => s.DocTypeList))
              .ForMember(dest => dest.AcDocTypeTemplate, opt => opt.MapFrom(s => s.DocTypeTemplate))
              .ForMember(dest => dest.AcDocTypeImport, opt => opt.MapFrom(s => s.ImportParam))
              .ForMember(dest => dest.AcGrpVatin, opt => opt.MapFrom(s => s.DefaultIssuerGroupVat))
              .ForMember(dest => dest.AcKaptypeGen, opt => opt.MapFrom(s => s.FeeCalculation))
              .ForMember(dest => dest.AcRecdocType, opt => opt.MapFrom(s => s.RecDocType))
              .ForMember(dest => dest.AnDaysForPayment, opt => opt.MapFrom(s => s.DaysForPayment))
              .ForMember(dest => dest.AcParityPost, opt => opt.MapFrom(s => s.ParityPost))
              .ForMember(dest => dest.AcSuppSaleMet, opt => opt.MapFrom(s => s.SuppSaleMet))
              .ForMember(dest => dest.AnRoundPrice, opt => opt.MapFrom(s => s.RoundPrice))
              .ForMember(dest => dest.AnRoundT, opt => opt.MapFrom(s => s.RoundT))
              .ForMember(dest => dest.AnRoundValue, opt => opt.MapFrom(s => s.RoundValue))
              .ForMember(dest => dest.AnRoundTfc, opt => opt.MapFrom(s => s.RoundTfc))
              .ForMember(dest => dest.AnRoundValueOc, opt => opt.MapFrom(s => s.RoundValueOc))
              .ForMember(dest => dest.AcName3, opt => opt.MapFrom(s => s.PrintName))
              .ForMember(dest => dest.AcReceiverName, opt => opt.MapFrom(s => s.ReceiverName))
              .ForMember(dest => dest.AcDocTypeAssmbly, opt => opt.MapFrom(s => s.DocTypeAssmbly))
              .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AllowPayments)))
              .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsInternalMovmnt)))
              .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AllowZeroTotal)))
              .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AllowWIPostPrice)))
              .ForMember(dest => dest.AcIsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.ObligCostDrv)))
              .ForMember(dest => dest.AnClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
              .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.DMSDocType))
              .ForMember(dest => dest.AcDocTypeCashReg, opt => opt.MapFrom(s => s.DocTypeCashReg))
              .ForMember(dest => dest.AcDocTypeStorno, opt => opt.MapFrom(s => s.DocTypeStorno))
              .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.ProdWODocType))
              .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.WODocType))
              .ForMember(dest => dest.AcFiscTraining, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IdentDpl)))
              .ForMember(dest => dest.AcOrderCalendar, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.OrderCalendar)))
              .ForMember(dest => dest.AcChkIdentDpl, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IdentDpl)))
              .ForMember(dest => dest.AcIsObligReceiver3, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsObligReceiver3)))
              .ForMember(dest => dest.AcIsObligIssuer3, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsObligIssuer3)))
              .ForMember(dest => dest.AcCheckLinkDoc, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CheckLinkDoc)));

            // Copies a view record onto the table record. The document-type link columns are named
            // explicitly, so they copy over even if one side is renamed later.
            CreateMap<VPaSetDocType, TPaSetDocType>()
             .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
             .ForMember(dest => dest.AcDocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
             .ForMember(dest => dest.AcDocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
             .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.AcProdWotype))
             .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
             .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.AcWotype))
             .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
             .ForMember(dest => dest.AcObjEditwhenClose, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcObjEditwhenClose)))
             .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
             .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
             .ForMember(dest => dest.AcIsCreateSofrompo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsCreateSofrompo)))
             .ForMember(dest => dest.AcPrepayment, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrepayment)))
             .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalAll)));

            // Reverse of the VPaSetDocType to TPaSetDocType map. The same columns are listed, and
            // each flag passes through BooleanHelper.BooleanToFlag.
            CreateMap<TPaSetDocType, VPaSetDocType>()
             .ForMember(dest => dest.AcDocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
             .ForMember(dest => dest.AcDocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
             .ForMember(dest => dest.AcDocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
             .ForMember(dest => dest.AcProdWotype, opt => opt.MapFrom(s => s.AcProdWotype))
             .ForMember(dest => dest.AcDocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
             .ForMember(dest => dest.AcWotype, opt => opt.MapFrom(s => s.AcWotype))
             .ForMember(dest => dest.AcIsInternalMovmnt, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIsInternalMovmnt)))
             .ForMember(dest => dest.AcObjEditwhenClose, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcObjEditwhenClose)))
             .ForMember(dest => dest.AcAllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcAllowZeroTotal)))
             .ForMember(dest => dest.AcChkPosPriceQty, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcChkPosPriceQty)))
             .ForMember(dest => dest.AcIsCreateSofrompo, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIsCreateSofrompo)))
             .ForMember(dest => dest.AcPrepayment, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcPrepayment)))
             .ForMember(dest => dest.AcFiscalAll, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcFiscalAll)));
        }

    }
}
