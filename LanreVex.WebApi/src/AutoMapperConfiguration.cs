/*
 * Registers AutoMapper type maps that turn database records and views into the API's contract
 * types, all inside one named profile. The constructor first runs a long series of partial mapping
 * methods, each of which adds its own group of maps when it is given a body. It then registers the
 * document type maps inline: the document type view to DocumentType, the same view and the POS
 * device record to CashRegisterDevice, and the movement view to DocumentTypeMove. Character flag
 * columns become booleans, either through BooleanHelper or by comparing with "T". Related records
 * reached through navigation properties fall back to empty, zero or null values when they are
 * absent.
 */
namespace LanreVex.WebApi;

using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

public partial class AutoMapperConfiguration : Profile
{


    /// <summary>
    /// Each of these is a partial void method, so C# lets it have no body. A method that no
    /// declaration of this partial class implements is dropped together with every call to it, so
    /// its call in the constructor has no effect and costs nothing. A method that is implemented
    /// runs where the constructor calls it, and registers its maps on this same profile. Because
    /// these methods return void and take no arguments, they can only add maps through the
    /// inherited CreateMap calls; they cannot return anything to the constructor.
    /// </summary>
    partial void MapStockItems(); partial void MapNumDecimalsPlaceholder(); partial void MapInvoices(); partial void MapInvoiceRedux(); partial void MapSubjects(); partial void MapSubjectFromRecord(); partial void MapSubjectToRecord(); partial void MapUnitsItemTypesAndTariffs(); partial void MapDocumentTypeRecords(); partial void MapStatusesTaxesAndDms(); partial void MapCashRegistersAndFiscalization(); partial void MapFiscalPrintersAndWorkplaces(); partial void MapFiscalWorkplaceRecords(); partial void MapEmployees(); partial void MapTravelAuthorizedEmployees(); partial void MapEmployeeAndProductionLookups(); partial void MapAssetBasesAnnouncementsAndSalaries(); partial void MapMoveLinks(); partial void MapSysParamsAndInvoiceItems(); partial void MapUsersContactsAndTasks(); partial void MapItemPricesAndCodebooks(); partial void MapMoveItemsAndInventoryLinks(); partial void MapDocumentTypesAndDuties(); partial void MapMoveItemsAndResidences(); partial void MapTimeRecordsAndPostCodes(); partial void MapReportsCostDriversAndParams(); partial void MapSalesDocuments(); partial void MapPerformedTasksAndEvaluations(); partial void MapInstitutionsAbsencesAndApprovals(); partial void MapWorkflowImportsAndTravelRates(); partial void MapTpxServiceAndSettings(); partial void MapSerialNumbersAndTaskVariables(); partial void MapWarehousePricesAndVacations(); partial void MapPriceStructuresAndWorkEntryExceptions(); partial void MapStoragesTaxParamsAndCalendar(); partial void MapOrders(); partial void MapCalendarEventsAndCases(); partial void MapCostDriverTeams(); partial void MapDocumentsAndOrderItems(); partial void MapOrderViewPlaceholder(); partial void MapOrderViews(); partial void MapTasksAndWorkDocuments(); partial void MapSetItems(); partial void ConfigMappingSubjects(); partial void CreateDocsAndSubjects(); partial void CreatteTimerecords();
    /// <summary>
    /// Passing nameof(AutoMapperConfiguration) to the Profile base constructor gives the profile
    /// the literal name "AutoMapperConfiguration". The name is taken from the class identifier, so
    /// renaming the class also renames the profile. Every map in this class is registered during
    /// this constructor. Nothing is registered lazily, so all of them exist as soon as the profile
    /// object has been created.
    /// </summary>
    public AutoMapperConfiguration() : base(nameof(AutoMapperConfiguration))
    {
        // The grouped mapping methods run strictly in the order written, one after another, and
        // all of them run before the inline maps below. If a group depends on the order in which
        // maps are registered, or overlaps with the document type maps here, this sequence decides
        // which registration comes first. Adding a new group means declaring it in the list above
        // and calling it here; a method that is declared but never called here never runs.
        MapStockItems(); MapNumDecimalsPlaceholder(); MapInvoices(); MapInvoiceRedux(); MapSubjects(); MapSubjectFromRecord(); MapSubjectToRecord(); MapUnitsItemTypesAndTariffs(); MapDocumentTypeRecords(); MapStatusesTaxesAndDms(); MapCashRegistersAndFiscalization(); MapFiscalPrintersAndWorkplaces(); MapFiscalWorkplaceRecords(); MapEmployees(); MapTravelAuthorizedEmployees(); MapEmployeeAndProductionLookups(); MapAssetBasesAnnouncementsAndSalaries(); MapMoveLinks(); MapSysParamsAndInvoiceItems(); MapUsersContactsAndTasks(); MapItemPricesAndCodebooks(); MapMoveItemsAndInventoryLinks(); MapDocumentTypesAndDuties(); MapMoveItemsAndResidences(); MapTimeRecordsAndPostCodes(); MapReportsCostDriversAndParams(); MapSalesDocuments(); MapPerformedTasksAndEvaluations(); MapInstitutionsAbsencesAndApprovals(); MapWorkflowImportsAndTravelRates(); MapTpxServiceAndSettings(); MapSerialNumbersAndTaskVariables(); MapWarehousePricesAndVacations(); MapPriceStructuresAndWorkEntryExceptions(); MapStoragesTaxParamsAndCalendar(); MapOrders(); MapCalendarEventsAndCases(); MapCostDriverTeams(); MapDocumentsAndOrderItems(); MapOrderViewPlaceholder(); MapOrderViews(); MapTasksAndWorkDocuments(); MapSetItems(); ConfigMappingSubjects(); CreateDocsAndSubjects(); CreatteTimerecords();


        // Mapping a document type row to DocumentType. Name joins the view code with AcName, with
        // " - " between them. For example, AcDocTypeView "3000" and AcName "Invoice" give "3000 -
        // Invoice", while a null or empty AcName gives just "3000". "A"-prefixed text flags pass
        // through BooleanHelper.FlagToBoolean, but POSFinancialOnly is copied unchanged.
        // DefaultNote is converted from RTF to plain text. When a navigation is missing, the
        // issuer and receiver terms become string.Empty, their payment days become 0, and the
        // workplace close date and type become null. The members marked Ignore() keep their
        // default values, so they must be filled after mapping.
        CreateMap<VPaSetDocType, DocumentType>()
            .ForMember(
            opt => opt.DocType,
            opt => opt.MapFrom(s => s.AcDocType)
            )
            .ForMember(
            opt => opt.Note,
            opt => opt.MapFrom(s => s.AcDocTypeView)
            )
            .ForMember(
            opt => opt.Name,
            opt => opt.MapFrom(s => s.AcDocTypeView +
                (string.IsNullOrEmpty(s.AcName)
                     ? ""
                     : " - " + s.AcName
                ))
            )
            .ForMember(
            opt => opt.ShortName,
            opt => opt.MapFrom(s => s.AcShortDocName)
            )
            .ForMember(
            opt => opt.Evidence,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcEvidence))
            )
            .ForMember(
            opt => opt.IsDoc,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsDoc))
            )
            .ForMember(
            opt => opt.Issuer,
            opt => opt.MapFrom(s => s.AcIssuer)
            )
            .ForMember(
            opt => opt.Receiver,
            opt => opt.MapFrom(s => s.AcReceiver)
            )
            .ForMember(
            opt => opt.FiscalWorkplaceId,
            opt => opt.MapFrom(s => s.AcWorkPlace)
            )
            .ForMember(
            opt => opt.FiscalWorkplaceCloseDate,
            opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation != null) ? s.AcWorkPlaceNavigation.AdCloseDate : null)
            )
            .ForMember(
            opt => opt.FiscalWorkplaceCloseType,
            opt => opt.MapFrom(s => (s.AcWorkPlaceNavigation != null) ? s.AcWorkPlaceNavigation.AcCloseType : null)
            )
            .ForMember(
            opt => opt.SetOf,
            opt => opt.MapFrom(s => s.AcSetOf)
            )
            .ForMember(
            opt => opt.TypeOfDoc,
            opt => opt.MapFrom(s => s.AcTypeOfDoc)
            )
            .ForMember(
            opt => opt.FiscalDevice,
            opt => opt.MapFrom(s => s.AcFiscalDevice)
            )
            .ForMember(
            opt => opt.DefaultNote,
            opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcDefNote))
            )
            .ForMember(
            opt => opt.Type,
            opt => opt.MapFrom(s => s.AcType)
            )
            .ForMember(
            opt => opt.DocTypeRef,
            opt => opt.MapFrom(s => s.AcDocTypeRef)
            )
            .ForMember(
            opt => opt.DocTypeWaste,
            opt => opt.MapFrom(s => s.AcDocTypeWaste)
            )
            .ForMember(
            opt => opt.Worker,
            opt => opt.MapFrom(s => s.AcWorkerTrvl)
            )
            .ForMember(
            opt => opt.CanFiscalize,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs))
            )
            .ForMember(
            opt => opt.PayOrdPurpose2,
            opt => opt.MapFrom(s => s.AcPayOrdPurpose2)
            )
            .ForMember(
            opt => opt.PayOrdPurpose2Ref,
            opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref)
            )
            .ForMember(
            opt => opt.PayOrdBankAcctDebitor3Ref,
            opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref)
            )
            .ForMember(
            opt => opt.PayOrdBankAcctDebitor2,
            opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2)
            )
            .ForMember(
            opt => opt.Reference,
            opt => opt.MapFrom(s => s.AcReference)
            )
            .ForMember(
            opt => opt.UpnRfcode,
            opt => opt.MapFrom(s => s.AcUpnRfcode)
            )
            .ForMember(
            opt => opt.PayOrdPlaceDate,
            opt => opt.MapFrom(s => s.AcPayOrdPlaceDate)
            )
            .ForMember(
            opt => opt.PayMethod,
            opt => opt.MapFrom(s => s.AcPayMethod)
            )
            .ForMember(
            opt => opt.Receiver,
            opt => opt.MapFrom(s => s.AcReceiver)
            )
            .ForMember(
            opt => opt.Department,
            opt => opt.MapFrom(s => s.AcDept)
            )
            .ForMember(
            opt => opt.ISObligDept,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept))
            )
            .ForMember(
            opt => opt.AutoInvoSerialNo,
            opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo))
            )
            .ForMember(
            opt => opt.Doc1Name,
            opt => opt.MapFrom(s => s.AcLinkDocName1)
            )
            .ForMember(
            opt => opt.Doc2Name,
            opt => opt.MapFrom(s => s.AcLinkDocName2)
            )
            .ForMember(
            opt => opt.ThirdPerson,
            opt => opt.MapFrom(s => s.AcPrsn3)
            )
            .ForMember(
            opt => opt.FiscalNote1,
            opt => opt.MapFrom(s => s.AcFiscalNote1)
            )
            .ForMember(
            opt => opt.FiscalNote2,
            opt => opt.MapFrom(s => s.AcFiscalNote2)
            )
            .ForMember(
            opt => opt.IssuerName,
            opt => opt.MapFrom(s => s.AcIssuerName)
            )
            .ForMember(
            opt => opt.Issuer,
            opt => opt.MapFrom(s => s.AcIssuer)
            )
            .ForMember(
            opt => opt.IssuerWayOfSale,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppSaleMet : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerPayMethod,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppPayMet : string.Empty)
            )

            .ForMember(
            opt => opt.IssuerDelivery,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppDelivery : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerParityPost,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AcSuppParityPost : string.Empty)
            )
            .ForMember(
            opt => opt.IssuerDaysForPayment,
            opt => opt.MapFrom(s => (s.AcIssuerNavigation != null) ? s.AcIssuerNavigation.AnDaysForPayment : 0)
            )
            .ForMember(
            opt => opt.ReceiverPayMethod,
            opt => opt.MapFrom(s => (s.AcReceiverNavigation != null) ? s.AcReceiverNavigation.AcPayMethod : string.Empty)
            )
            .ForMember(
            opt => opt.ReceiverWayOfSale,
            opt => opt.MapFrom(s => (s.AcReceiverNavigation != null) ? s.AcReceiverNavigation.AcWayOfSale : string.Empty)
            )
            .ForMember(dest => dest.ReceiverSuppSaleMet, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcSuppSaleMet : string.Empty))
            .ForMember(dest => dest.ReceiverDelivery, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcDelivery : string.Empty))
            .ForMember(dest => dest.ReceiverParityPost, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcParityPost : string.Empty))
            .ForMember(dest => dest.ReceiverDaysForPayment, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AnDaysForPayment : 0))
            .ForMember(dest => dest.ReceiverDaysForPaymentSupplier, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AnSuppPayDays : 0))
            .ForMember(dest => dest.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
            .ForMember(dest => dest.RoundT, opt => opt.MapFrom(s => s.AnRoundT))
            .ForMember(dest => dest.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
            .ForMember(dest => dest.RoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
            .ForMember(dest => dest.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
            .ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName))
            .ForMember(dest => dest.DocTypeAssmbly, opt => opt.MapFrom(s => s.AcDocTypeAssmbly))
            .ForMember(dest => dest.FiscAll, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalAll)))
            .ForMember(dest => dest.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
            .ForMember(dest => dest.AllowZeroTotal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal)))
            .ForMember(dest => dest.CheckPositionPriceQty, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty)))
            .ForMember(dest => dest.IsObligCostDrv, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv)))
            .ForMember(dest => dest.Classification, opt => opt.MapFrom(s => s.AnClassificationId))
            .ForMember(dest => dest.DocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
            .ForMember(dest => dest.DocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
            .ForMember(dest => dest.DocTypeCancel, opt => opt.MapFrom(s => s.AcDocTypeStorno))
            .ForMember(dest => dest.ProdWOType, opt => opt.MapFrom(s => s.AcProdWotype))
            .ForMember(dest => dest.WOType, opt => opt.MapFrom(s => s.AcWotype))
            .ForMember(dest => dest.FiscTraining, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining)))
            .ForMember(dest => dest.IsOrderCalendar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOrderCalendar)))
            .ForMember(dest => dest.CheckIdentDpl, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl)))
            .ForMember(dest => dest.IsObligReceiver, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligReceiver3)))
            .ForMember(dest => dest.IsObligIssuer, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligIssuer3)))
            .ForMember(dest => dest.CheckLinkDoc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCheckLinkDoc)))
            .ForMember(dest => dest.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
            .ForMember(dest => dest.EInvoiceExportType2, opt => opt.MapFrom(s => s.AcEInvoiceExportType2))
            .ForMember(dest => dest.DocTypeESLOG, opt => opt.MapFrom(s => s.AcDocTypeEslog))
            .ForMember(dest => dest.POSFinancialOnly, opt => opt.MapFrom(s => s.AbPOSFinancialOnly))
            .ForMember(dest => dest.DocTypeTipFiscalization, opt => opt.MapFrom(s => s.SetDocTypeHeNavigation != null ? s.SetDocTypeHeNavigation.AcCRDTTip.Trim() : string.Empty))
            .ForMember(dest => dest.DocTypeCompGds, opt => opt.MapFrom(s => s.AcDocTypeCompGds))
            .ForMember(dest => dest.ClassificationName, opt => opt.MapFrom(s => s.AnClassificationIdNavigation != null ? s.AnClassificationIdNavigation.AcTypeDesc.Trim() : string.Empty))
            .ForMember(opt => opt.DocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
            .ForMember(opt => opt.DocTypeViewFull, opt => opt.Ignore())
            .ForMember(opt => opt.IsCashRegIsTip, opt => opt.Ignore())
            .ForMember(opt => opt.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
            .IgnoreAllNonExisting()
            .ForMember(opt => opt.ReceiverSuppDelivery, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcSuppDelivery : string.Empty))
            .ForMember(opt => opt.ReceiverSuppParityPost, opt => opt.MapFrom(s => s.AcReceiverNavigation != null ? s.AcReceiverNavigation.AcSuppParityPost : string.Empty))
            .ForMember(opt => opt.UseFiscalRounding, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcUseFiscalRounding)))
            .ForMember(opt => opt.DefaultFiscalDevice, opt => opt.Ignore())
            .ForMember(opt => opt.ShowFiscalizeOptions, opt => opt.Ignore())
            .ForMember(opt => opt.ThirdPersonName, opt => opt.Ignore())
            .ForMember(opt => opt.CalcReceiver, opt => opt.Ignore())
            .ForMember(opt => opt.Name2, opt => opt.MapFrom(s => s.AcName2))
            .ForMember(opt => opt.PrintOpt, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrintOpt)))
            .ForMember(opt => opt.IsTravelOrder, opt => opt.Ignore())
            .ForMember(opt => opt.IsInitialized, opt => opt.Ignore())
            .ForMember(opt => opt.Expenses, opt => opt.Ignore())
            .ForMember(opt => opt.ClassificationFullName, opt => opt.Ignore())
            .ForMember(opt => opt.Archive, opt => opt.Ignore())
            .ForMember(opt => opt.ArchiveFullName, opt => opt.Ignore())
            .ForMember(opt => opt.ShowArchive, opt => opt.Ignore())
            .ForMember(opt => opt.FiscalCheckConnectionServerByDoc, opt => opt.Ignore())
            .ForMember(opt => opt.FiscalServerByDoc, opt => opt.Ignore())
            .ForMember(opt => opt.FiscalTaxServerByDoc, opt => opt.Ignore())
            .ForMember(opt => opt.PinUrlLPFR, opt => opt.Ignore())
            .ForMember(opt => opt.AttentionUrlPFR, opt => opt.Ignore())
            .ForMember(opt => opt.IsLPFREnabled, opt => opt.Ignore())
            .ForMember(opt => opt.AnQIDCert, opt => opt.Ignore())
            .ForMember(opt => opt.CertSerialNumber, opt => opt.Ignore())
            .ForMember(opt => opt.DocTypeForPOS, opt => opt.Ignore())
            .ForMember(opt => opt.DocTypeNameForPOS, opt => opt.Ignore())
            .ForMember(opt => opt.FillPrice, opt => opt.MapFrom(s => s.AcFillPrice))
            .ForMember(opt => opt.FillPurPrice, opt => opt.MapFrom(s => s.AcFillPurPrice))
            .ForMember(opt => opt.DisplayProtocol, opt => opt.Ignore())
            .ForMember(opt => opt.NewDocForEachPackage, opt => opt.Ignore())
            .ForMember(opt => opt.IsObligDoc1, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc1)))
            .ForMember(opt => opt.IsObligDoc2, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDoc2)))
            .ForMember(opt => opt.IsBuyerRMA, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsBuyerRma)))
            .ForMember(opt => opt.IsSupplRMA, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSupplRma)))
            .ForMember(opt => opt.MaximumCashAmount, opt => opt.Ignore())
            .ForMember(opt => opt.HasAdditionalData, opt => opt.Ignore())
            .ForMember(opt => opt.HasMessages, opt => opt.Ignore())
            .ForMember(opt => opt.HasSupplierCounterPart, opt => opt.Ignore())
            .ForMember(opt => opt.HasBuyerCounterPart, opt => opt.Ignore());

        // The cash register document types (DocumentTypeController projects them): each member
        // reads the column the map above reads for its DocumentType namesake (CashRegAcDocType the
        // cash register type, FiscalRounding the fiscal rounding flag, WorkPlaceId the fiscal
        // workplace); flags compare with "T" so that the projection stays in SQL.
        CreateMap<VPaSetDocType, CashRegisterDevice>()
            .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcDocTypeView + (string.IsNullOrEmpty(s.AcName) ? "" : " - " + s.AcName)))
            .ForMember(opt => opt.CashRegAcDocType, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
            .ForMember(opt => opt.CanFiscalize, opt => opt.MapFrom(s => s.AcFiscalDocs == "T"))
            .ForMember(opt => opt.FiscTraining, opt => opt.MapFrom(s => s.AcFiscTraining == "T"))
            .ForMember(opt => opt.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
            .ForMember(opt => opt.IssuerId, opt => opt.MapFrom(s => s.AcIssuer))
            .ForMember(opt => opt.FiscalRounding, opt => opt.MapFrom(s => s.AcUseFiscalRounding == "T"))
            .ForMember(opt => opt.Department, opt => opt.MapFrom(s => s.AcDept))
            .ForMember(opt => opt.CustomerRabatAllowed, opt => opt.MapFrom(s => s.AcCustomerRabatAllowed == "T"))
            .ForMember(opt => opt.AllowZeroTotal, opt => opt.MapFrom(s => s.AcAllowZeroTotal == "T"))
            .ForMember(opt => opt.CheckPositionPriceQty, opt => opt.MapFrom(s => s.AcChkPosPriceQty == "T"))
            .ForMember(opt => opt.WorkPlaceId, opt => opt.MapFrom(s => s.AcWorkPlace))
            .ForMember(opt => opt.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
            .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcDocTypeView))
            .ForMember(opt => opt.DocTypeAdvancePymnt, opt => opt.MapFrom(s => s.AcDocTypeAdvancePymnt))
            .ForMember(opt => opt.DocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
            .IgnoreAllNonExisting();

        // The same members for the POS device of a document type (RefPosDeviceController), read
        // through the device's document type, which DeviceByDocType loads, from the columns the
        // TPaSetDocType to DocumentType map reads for them (Name and Note there read AcName and AcNote).
        CreateMap<TRwRefPosDevice, CashRegisterDevice>()
            .ForMember(opt => opt.AnQid, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AnQid : 0))
            .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcName : null))
            .ForMember(opt => opt.CashRegAcDocType, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcDocTypeCashReg : null))
            .ForMember(opt => opt.CanFiscalize, opt => opt.MapFrom(s => s.TPaSetDocType != null && BooleanHelper.FlagToBoolean(s.TPaSetDocType.AcFiscalDocs)))
            .ForMember(opt => opt.FiscTraining, opt => opt.MapFrom(s => s.TPaSetDocType != null && BooleanHelper.FlagToBoolean(s.TPaSetDocType.AcFiscTraining)))
            .ForMember(opt => opt.PayMethod, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcPayMethod : null))
            .ForMember(opt => opt.IssuerId, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcIssuer : null))
            .ForMember(opt => opt.Department, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcDept : null))
            .ForMember(opt => opt.CustomerRabatAllowed, opt => opt.MapFrom(s => s.TPaSetDocType != null && BooleanHelper.FlagToBoolean(s.TPaSetDocType.AcCustomerRabatAllowed)))
            .ForMember(opt => opt.AllowZeroTotal, opt => opt.MapFrom(s => s.TPaSetDocType != null && BooleanHelper.FlagToBoolean(s.TPaSetDocType.AcAllowZeroTotal)))
            .ForMember(opt => opt.CheckPositionPriceQty, opt => opt.MapFrom(s => s.TPaSetDocType != null && BooleanHelper.FlagToBoolean(s.TPaSetDocType.AcChkPosPriceQty)))
            .ForMember(opt => opt.WorkPlaceId, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcWorkPlace : null))
            .ForMember(opt => opt.DefaultReport, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcDefaultReport : null))
            .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcNote : null))
            .ForMember(opt => opt.DocTypeDms, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcDocTypeDms : null))
            .IgnoreAllNonExisting();

        // A document type's movement settings (DocumentTypeMoveController): the view's columns
        // under their names without the prefix.
        CreateMap<VPaSetDocTypeMove, DocumentTypeMove>()
            .ForMember(opt => opt.SetOfItem, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(opt => opt.DocTypeMovement, opt => opt.MapFrom(s => s.AcDocTypeMovement))
            .ForMember(opt => opt.Formula, opt => opt.MapFrom(s => s.AcFormula))
            .ForMember(opt => opt.DocType, opt => opt.MapFrom(s => s.AcDocType))
            .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(opt => opt.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
            .ForMember(opt => opt.Issuer, opt => opt.MapFrom(s => s.AcIssuer));

    }
}
