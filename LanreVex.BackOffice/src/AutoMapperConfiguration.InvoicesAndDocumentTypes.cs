/*
 * Registers AutoMapper maps that turn invoice, invoice item, payment method, document type and
 * cash register device models into view models, and turn the document type create form back into a
 * DocumentType. Most rules format document type codes or keys through InvoiceHelper, build payment
 * method display text through PaymentTypeDisplayHelper, or replace null and empty strings with
 * empty text. DocumentType and DocTypeCreateViewModel map both ways, so a change to the fiscal
 * fields on one side needs the matching change on the other.
 */
using System.Web;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using SELTATIX.Contracts.Enums;
using Country = SELTATIX.Contracts.Enums.Localization.Code;
using DocType = LanreVex.BackOffice.Models.Documents.DocType;

namespace LanreVex.BackOffice
{
    public static partial class AutoMapperConfiguration
    {
        /// <summary>
        /// Adds every map to the given configuration expression, so it has to run while the mapper
        /// configuration is being built and before any of these types are mapped.
        /// </summary>
        public static void Configure(IMapperConfigurationExpression cfg)
        {
            // The invoice key and the correction key both go through FormatAcKey, and the payment
            // type text comes from the fiscal group together with the payment type.
            cfg.CreateMap<PaMoveInvoice, InvoiceData>()
                .ForMember(x => x.AcKey,
                    opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                .ForMember(x => x.AcExciseItems, opt => opt.MapFrom(x => x.Excises))
                .ForMember(x => x.AcSupplierJIB, opt => opt.MapFrom(x => x.AcJibcode))
                .ForMember(x => x.AcCorrectionKey,
                    opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.CancelationLinkAcKey)))
                .ForMember(x => x.AcPaymentType,
                    opt => opt.MapFrom(x => PaymentTypeDisplayHelper.GetPaymentMethodDisplay(x.PaymentFiscalGroup, x.PaymentType)));

            // Names PriceForValue explicitly; the other item members map by AutoMapper's name
            // matching.
            cfg.CreateMap<PaMoveItem, PaMoveItemViewModel>()
                .ForMember(x => x.PriceForValue,
                    opt => opt.MapFrom(x => x.PriceForValue));

            // The initial method name is built from FiscalGroup, while the fiscal map below passes
            // AcPayMethod instead, so the two names can differ for the same source.
            cfg.CreateMap<PaInvoicePaymentMethodData, InitialPaymentMethodViewModel>()
                .ForMember(x => x.InitialMethodName,
                    opt => opt.MapFrom(x => PaymentTypeDisplayHelper.GetPaymentMethodDisplay(x.FiscalGroup, x.Name)));

            cfg.CreateMap<PaInvoicePaymentMethodData, FiscalPaymentMethodViewModel>()
                .ForMember(x => x.FiscalMethodName,
                    opt => opt.MapFrom(x => PaymentTypeDisplayHelper.GetPaymentMethodDisplay(x.AcPayMethod, x.Name)));

            // DocTypeDms becomes an empty string when it is null, empty or only whitespace, so "
            // " maps to "". Name joins the formatted code and the name with " - ".
            cfg.CreateMap<DocumentType, DocTypeSelectListViewModel>()
                .ForMember(x => x.Id,
                    opt => opt.MapFrom(x => x.DocType))
                .ForMember(x => x.DocTypeView,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.DocTypeView) ? x.DocTypeView : InvoiceHelper.FormatDocType(x.DocType)))
                .ForMember(x => x.DocTypeDms,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.DocTypeDms) && !string.IsNullOrWhiteSpace(x.DocTypeDms) ? x.DocTypeDms : string.Empty))
                .ForMember(x => x.Name,
                    opt => opt.MapFrom(x => InvoiceHelper.FormatDocType(x.DocType) + " - " + x.Name));

            // Each counter shows only when its document name is non-empty. A null name maps to an
            // empty Counter name, never null.
            cfg.CreateMap<DocumentType, DocCountersViewModel>()
                .ForMember(x => x.PdfText,
                    opt => opt.MapFrom(x => PdfHelper.GetNotePlainText(x.DefaultNote)))
                .ForMember(x => x.Counter1Visible,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.Doc1Name)))
                .ForMember(x => x.Counter2Visible,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.Doc2Name)))
                .ForMember(x => x.Counter1Name,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.Doc1Name) ? x.Doc1Name : string.Empty))
                .ForMember(x => x.Counter2Name,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.Doc2Name) ? x.Doc2Name : string.Empty));

            // A set close date becomes text in the yyyy-MM-dd pattern, and a missing one stays
            // null. Name uses DocTypeView and falls back to the formatted DocType code only when
            // DocTypeView is empty.
            cfg.CreateMap<DocumentType, DocTypesSettingDateViewModel>()
                .ForMember(x => x.FiscalWorkplaceCloseDate,
                    opt => opt.MapFrom(x => x.FiscalWorkplaceCloseDate.HasValue
                        ? x.FiscalWorkplaceCloseDate.Value.ToString("yyyy-MM-dd")
                        : null))
                .ForMember(x => x.FiscalWorkplace,
                    opt => opt.MapFrom(x =>
                        !string.IsNullOrEmpty(x.FiscalWorkplaceId) ? x.FiscalWorkplaceId : string.Empty))
                .ForMember(x => x.Id,
                    opt => opt.MapFrom(x => x.DocType))
                .ForMember(x => x.Name,
                    opt => opt.MapFrom(x => !string.IsNullOrEmpty(x.DocTypeView) ? x.DocTypeView : InvoiceHelper.FormatDocType(x.DocType)));

            // Id is the raw DocType code, as in the maps above. Value is the text of the
            // document-type lookup, "view code | name".
            cfg.CreateMap<DocumentType, DocTypeViewModel>()
                .ForMember(x => x.Id,
                    opt => opt.MapFrom(x => x.DocType))
                .ForMember(x => x.Value,
                    opt => opt.MapFrom(x => x.DocTypeView + " | " + x.Name));

            // Only Id is set here; every other dropdown member maps by matching names.
            cfg.CreateMap<DocumentType, DropdownModel>()
                .ForMember(x => x.Id,
                    opt => opt.MapFrom(x => x.DocType));

            // The device name is prefixed with its formatted document type code, in the same form
            // as the document type select list.
            cfg.CreateMap<CashRegisterDevice, CashRegisterDeviceListViewModel>()
                .ForMember(x => x.AcDocType, opt => opt.MapFrom(x => x.AcDocType))
                .ForMember(x => x.Name, opt => opt.MapFrom(x => InvoiceHelper.FormatDocType(x.AcDocType) + " - " + x.Name));

            // A device's Id is its document type code, as the register's selected device is built.
            cfg.CreateMap<CashRegisterDevice, DocTypeViewModel>()
                .ForMember(x => x.Id, opt => opt.MapFrom(x => x.AcDocType));

            //DocType
            cfg.CreateMap<DocTypeViewModel, DocType>()
                .ForMember(x => x.Id, opt => opt.MapFrom(x => x.Id));


            // Id keeps the raw code while DocType holds the formatted one. FiscalType is derived
            // from two flags: CanFiscalize false gives WithoutFiscalization, true with
            // FiscTraining gives TestEnvironment, and true without it gives ProductionEnvironment.
            cfg.CreateMap<DocumentType, DocTypeCreateViewModel>()
                .ForMember(x => x.Id,
                    opt => opt.MapFrom(x => x.DocType))
                .ForMember(x => x.DocType,
                    opt => opt.MapFrom(x => InvoiceHelper.FormatDocType(x.DocType)))
                .ForMember(x => x.DocName1,
                    opt => opt.MapFrom(x => x.Doc1Name))
                .ForMember(x => x.DocName2,
                    opt => opt.MapFrom(x => x.Doc2Name))
                .ForMember(x => x.FiscalType,
                    opt => opt.MapFrom(x => x.CanFiscalize
                        ? x.FiscTraining
                            ? FiscalTypeRS.TestEnvironment
                            : FiscalTypeRS.ProductionEnvironment
                        : FiscalTypeRS.WithoutFiscalization))
                .ForMember(x => x.DocTypeCompGds,
                    opt => opt.MapFrom(x => x.DocTypeCompGds))
                .ForMember(x => x.NewDocForEachPackage, opt => opt.MapFrom(x => x.NewDocForEachPackage))
                ;

            // A three-character Id gets "0" appended, so "300" is stored as "3000", while null and
            // any other length pass through unchanged. FiscalDevice and FiscalWorkplaceId are
            // cleared unless the view model's own CanFiscalize flag is set. For RS localization
            // CanFiscalize is recomputed from FiscalType, and otherwise it is copied.
            // HasAdditionalData is true for TypeDoc "acIsDoc" or a null TypeOfDocument. Each of
            // the other three Has flags is true for exactly one TypeDoc value.
            cfg.CreateMap<DocTypeCreateViewModel, DocumentType>()
                .ForMember(x => x.DocType,
                    opt => opt.MapFrom(x => x.Id != null && x.Id.Length == 3 ? x.Id + "0" : x.Id))
                .ForMember(x => x.FiscalDevice,
                    opt => opt.MapFrom(x => x.CanFiscalize ? x.FiscalDevice : null))
                .ForMember(x => x.FiscalWorkplaceId,
                    opt => opt.MapFrom(x => x.CanFiscalize ? x.FiscalWorkplaceId : null))
                .ForMember(x => x.FiscTraining,
                    opt => opt.MapFrom(x => x.FiscalType == FiscalTypeRS.TestEnvironment))
                .ForMember(x => x.CanFiscalize,
                    opt => opt.MapFrom(x => CurrentUser.Localization != Country.RS
                        ? x.CanFiscalize
                        : x.FiscalType == FiscalTypeRS.TestEnvironment || x.FiscalType == FiscalTypeRS.ProductionEnvironment))
                .ForMember(x => x.DocTypeCompGds,
                    opt => opt.MapFrom(x => x.DocTypeCompGds))
                .ForMember(x => x.HasAdditionalData,
                    opt => opt.MapFrom(x => x.TypeDoc == "acIsDoc" || x.TypeOfDocument == null))
                .ForMember(x => x.HasMessages, opt => opt.MapFrom(x => x.TypeDoc == "acIsInternalMovmnt"))
                .ForMember(x => x.HasSupplierCounterPart, opt => opt.MapFrom(x => x.TypeDoc == "acIsBuyerRMA"))
                .ForMember(x => x.HasBuyerCounterPart, opt => opt.MapFrom(x => x.TypeDoc == "acIsSupplRMA"))
                .ForMember(x => x.NewDocForEachPackage, opt => opt.MapFrom(x => x.NewDocForEachPackage))
                ;
        }
    }
}
