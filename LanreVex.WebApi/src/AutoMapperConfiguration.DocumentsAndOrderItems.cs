using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi;

/// <summary>
/// Maps from the stored order and document entities to the contract types the service returns,
/// and back onto the entity where a caller writes a contract to the row.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// AutoMapper runs this constructor when it builds its configuration, not on each mapping call.
    /// The lambdas below are stored and then run for every order or item that is mapped.
    /// </summary>
    partial void MapDocumentsAndOrderItems()
    {
         
        #region Orders

    

        // Map from document to PaDocument
        CreateMap<TMnDocuments, PaDocument>()
          .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
          .ForMember(dest => dest.DocTypeName, opt => opt.MapFrom(s => s.AcDocTypeNavigation.AcName))
          .ForMember(dest => dest.Title, opt => opt.MapFrom(s => s.AcTitle))
          .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQid))
          .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
          .ForMember(dest => dest.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
          .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
          .ForMember(dest => dest.StatusName, opt => opt.MapFrom(s => s.AcStatusNavigation.AcName))
          .ForMember(dest => dest.UserId, opt => opt.MapFrom(s => s.AnUserIns))
          .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
          .ForMember(dest => dest.Subject, opt => opt.MapFrom(s => s.AcSubject))
          .ForMember(dest => dest.SubjectName, opt => opt.MapFrom(s => s.AcSubjectNavigation.AcName))
          .ForMember(dest => dest.ClerkId, opt => opt.MapFrom(s => s.AnClerk))
          .ForMember(dest => dest.ClassificationId, opt => opt.MapFrom(s => s.AnClassificationQid))
          .ForMember(dest => dest.ClassificationType, opt => opt.MapFrom(s => s.AnClassification.AcType))
          .ForMember(dest => dest.Classification, opt => opt.MapFrom(s => s.AnClassification.AcTypeDesc))
          .ForMember(dest => dest.IsDeleted, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDeleted)))
          .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
          .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
          .ForMember(dest => dest.RefNo, opt => opt.MapFrom(s => s.AcRefNo))
          .ForMember(dest => dest.Guid, opt => opt.MapFrom(s => s.AcGuid))
          .IgnoreAllNonExisting();

        // The same map from the document read with the caller's permission (the list and detail
        // calls read it so); storage and mailbox names come by their names.
        CreateMap<TMnDocumentsAuth, PaDocument>()
          .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
          .ForMember(dest => dest.DocTypeName, opt => opt.MapFrom(s => s.AcDocTypeNavigation.AcName))
          .ForMember(dest => dest.Title, opt => opt.MapFrom(s => s.AcTitle))
          .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQid))
          .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
          .ForMember(dest => dest.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
          .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
          .ForMember(dest => dest.StatusName, opt => opt.MapFrom(s => s.AcStatusNavigation.AcName))
          .ForMember(dest => dest.UserId, opt => opt.MapFrom(s => s.AnUserIns))
          .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
          .ForMember(dest => dest.Subject, opt => opt.MapFrom(s => s.AcSubject))
          .ForMember(dest => dest.SubjectName, opt => opt.MapFrom(s => s.AcSubjectNavigation.AcName))
          .ForMember(dest => dest.ClerkId, opt => opt.MapFrom(s => s.AnClerk))
          .ForMember(dest => dest.ClassificationId, opt => opt.MapFrom(s => s.AnClassificationQid))
          .ForMember(dest => dest.ClassificationType, opt => opt.MapFrom(s => s.AnClassification.AcType))
          .ForMember(dest => dest.Classification, opt => opt.MapFrom(s => s.AnClassification.AcTypeDesc))
          .ForMember(dest => dest.IsDeleted, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDeleted)))
          .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
          .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
          .ForMember(dest => dest.RefNo, opt => opt.MapFrom(s => s.AcRefNo))
          .ForMember(dest => dest.Guid, opt => opt.MapFrom(s => s.AcGuid))
          .IgnoreAllNonExisting()
          .ForMember(dest => dest.Permission, opt => opt.MapFrom(s => s.AcPermission));

        // Back onto the document row (DocumentV2Controller's create and update): the columns the
        // map above reads; the keys, the GUID and the insert user stay as stored.
        CreateMap<PaDocument, TMnDocuments>()
          .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(s => s.DocType))
          .ForMember(dest => dest.AcTitle, opt => opt.MapFrom(s => s.Title))
          .ForMember(dest => dest.AdDate, opt => opt.MapFrom(s => s.Date))
          .ForMember(dest => dest.AdDateDue, opt => opt.MapFrom(s => s.DateDue))
          .ForMember(dest => dest.AcStatus, opt => opt.MapFrom(s => s.Status))
          .ForMember(dest => dest.AcNote, opt => opt.MapFrom(s => s.Note))
          .ForMember(dest => dest.AcSubject, opt => opt.MapFrom(s => s.Subject))
          .ForMember(dest => dest.AnClerk, opt => opt.MapFrom(s => s.ClerkId))
          .ForMember(dest => dest.AnClassificationQid, opt => opt.MapFrom(s => s.ClassificationId))
          .ForMember(dest => dest.AcDeleted, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsDeleted)))
          .ForMember(dest => dest.AcDept, opt => opt.MapFrom(s => s.Department))
          .ForMember(dest => dest.AcCostDrv, opt => opt.MapFrom(s => s.CostDrv))
          .ForMember(dest => dest.AcRefNo, opt => opt.MapFrom(s => s.RefNo))
          .ForMember(dest => dest.AnQid, opt => opt.Ignore())
          .ForMember(dest => dest.AcKey, opt => opt.Ignore())
          .ForMember(dest => dest.AcKeyView, opt => opt.Ignore())
          .ForMember(dest => dest.AcGuid, opt => opt.Ignore())
          .ForMember(dest => dest.AnUserIns, opt => opt.Ignore())
          .IgnoreAllNonExisting();



        // Map from VHeOrderItem to PaOrderItem
        CreateMap<VHeOrderItem, PaOrderItem>()
        .ForMember(dest => dest.Qid, opt => opt.MapFrom(src => src.AnQid))
        .ForMember(dest => dest.AnNo, opt => opt.MapFrom(src => src.AnNo))
        .ForMember(dest => dest.Ident, opt => opt.MapFrom(src => src.AcIdent))
        .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.AcName))
        .ForMember(dest => dest.Quantity, opt => opt.MapFrom(src => src.AnQty))
        .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.AnPrice))
        .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.AnValue))
        .ForMember(dest => dest.VAT, opt => opt.MapFrom(src => src.AnVat))
        .ForMember(dest => dest.TotalPrice, opt => opt.MapFrom(src => src.AnForPay))
        .ForMember(dest => dest.Rabate, opt => opt.MapFrom(src => src.AnRebate))
        .ForMember(dest => dest.UM, opt => opt.MapFrom(src => src.AcUm))
        .ForMember(dest => dest.Note, opt => opt.MapFrom(src => src.AcNote))
        .ForMember(dest => dest.AcKey, opt => opt.MapFrom(src => src.AcKey))
        .ForMember(dest => dest.Rabate1, opt => opt.MapFrom(src => src.AnRebate1))
        .ForMember(dest => dest.Rabate2, opt => opt.MapFrom(src => src.AnRebate2))
        .ForMember(dest => dest.Rabate3, opt => opt.MapFrom(src => src.AnRebate3))
        .ForMember(dest => dest.VATCode, opt => opt.MapFrom(src => src.AcVatcode))
        .ForMember(dest => dest.VATFiscalCode, opt => opt.MapFrom(src => src.AcVatCodeNavigation.AcFiscalCode))
        .ForMember(dest => dest.TaxDescription, opt => opt.MapFrom(src => src.AcVatCodeNavigation.AcName))
        .ForMember(dest => dest.RetailPrice, opt => opt.MapFrom(src => src.AnRetailPrice))
        .ForMember(dest => dest.LastPrice, opt => opt.MapFrom(src => src.AnLastPrice))
        .ForMember(dest => dest.QtyDispDoc, opt => opt.MapFrom(src => src.AnQtyDispDoc))
        .ForMember(dest => dest.PackQty, opt => opt.MapFrom(src => src.AnPackQty))
        .ForMember(dest => dest.DeliveryDeadline, opt => opt.MapFrom(src => src.AdDeliveryDeadline))
        .ForMember(dest => dest.ExciseInc, opt => opt.MapFrom(src => src.AnExciseInc))
        .ForMember(dest => dest.ExciseNotInc, opt => opt.MapFrom(src => src.AnExciseNotInc))
        .ForMember(dest => dest.ExciseIncP, opt => opt.MapFrom(src => src.AnExciseIncP))
        .ForMember(dest => dest.ExciseNotIncP, opt => opt.MapFrom(src => src.AnExciseNotIncP))
        .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(src => src.AcCostDrv))
        .ForMember(dest => dest.Department, opt => opt.MapFrom(src => src.AcDept))
        .ForMember(dest => dest.Worker, opt => opt.MapFrom(src => src.AcWorker))
        .ForMember(dest => dest.ColorCode, opt => opt.MapFrom(src => src.AnColorCode))
        .ForMember(dest => dest.FixedAsset, opt => opt.MapFrom(src => src.AcFixedAsset))
        .ForMember(dest => dest.StartTime, opt => opt.MapFrom(src => src.AdStartTime))
        .ForMember(dest => dest.EndTime, opt => opt.MapFrom(src => src.AdEndTime))
        .ForMember(dest => dest.PrstTime, opt => opt.MapFrom(src => src.AnPrstTime))
        .ForMember(dest => dest.PrstUMTime, opt => opt.MapFrom(src => src.AcPrstUMTime))
        .ForMember(dest => dest.DocType, opt => opt.MapFrom(src => src.AcDocType))
        .IgnoreAllNonExisting();

        // Back onto the order line (OrderV2Controller.UpdateItem, a new line or the stored one):
        // the members the map above fills; the colour is set by the caller from its name.
        CreateMap<PaOrderItem, VHeOrderItem>()
        .ForMember(dest => dest.AnQid, opt => opt.MapFrom(src => src.Qid))
        .ForMember(dest => dest.AcIdent, opt => opt.MapFrom(src => src.Ident))
        .ForMember(dest => dest.AcName, opt => opt.MapFrom(src => src.Name))
        .ForMember(dest => dest.AnQty, opt => opt.MapFrom(src => src.Quantity))
        .ForMember(dest => dest.AnPrice, opt => opt.MapFrom(src => src.Price))
        .ForMember(dest => dest.AnValue, opt => opt.MapFrom(src => src.Value))
        .ForMember(dest => dest.AnVat, opt => opt.MapFrom(src => src.VAT))
        .ForMember(dest => dest.AnForPay, opt => opt.MapFrom(src => src.TotalPrice))
        .ForMember(dest => dest.AnRebate, opt => opt.MapFrom(src => src.Rabate))
        .ForMember(dest => dest.AcUm, opt => opt.MapFrom(src => src.UM))
        .ForMember(dest => dest.AcNote, opt => opt.MapFrom(src => src.Note))
        .ForMember(dest => dest.AnRebate1, opt => opt.MapFrom(src => src.Rabate1))
        .ForMember(dest => dest.AnRebate2, opt => opt.MapFrom(src => src.Rabate2))
        .ForMember(dest => dest.AnRebate3, opt => opt.MapFrom(src => src.Rabate3))
        .ForMember(dest => dest.AcVatcode, opt => opt.MapFrom(src => src.VATCode))
        .ForMember(dest => dest.AnRetailPrice, opt => opt.MapFrom(src => src.RetailPrice))
        .ForMember(dest => dest.AnLastPrice, opt => opt.MapFrom(src => src.LastPrice))
        .ForMember(dest => dest.AnQtyDispDoc, opt => opt.MapFrom(src => src.QtyDispDoc))
        .ForMember(dest => dest.AnPackQty, opt => opt.MapFrom(src => src.PackQty))
        .ForMember(dest => dest.AdDeliveryDeadline, opt => opt.MapFrom(src => src.DeliveryDeadline))
        .ForMember(dest => dest.AnExciseInc, opt => opt.MapFrom(src => src.ExciseInc))
        .ForMember(dest => dest.AnExciseNotInc, opt => opt.MapFrom(src => src.ExciseNotInc))
        .ForMember(dest => dest.AnExciseIncP, opt => opt.MapFrom(src => src.ExciseIncP))
        .ForMember(dest => dest.AnExciseNotIncP, opt => opt.MapFrom(src => src.ExciseNotIncP))
        .ForMember(dest => dest.AcCostDrv, opt => opt.MapFrom(src => src.CostDrv))
        .ForMember(dest => dest.AcDept, opt => opt.MapFrom(src => src.Department))
        .ForMember(dest => dest.AcWorker, opt => opt.MapFrom(src => src.Worker))
        .ForMember(dest => dest.AcFixedAsset, opt => opt.MapFrom(src => src.FixedAsset))
        .ForMember(dest => dest.AdStartTime, opt => opt.MapFrom(src => src.StartTime))
        .ForMember(dest => dest.AdEndTime, opt => opt.MapFrom(src => src.EndTime))
        .ForMember(dest => dest.AnPrstTime, opt => opt.MapFrom(src => src.PrstTime))
        .ForMember(dest => dest.AcPrstUMTime, opt => opt.MapFrom(src => src.PrstUMTime))
        .ForMember(dest => dest.AcDocType, opt => opt.MapFrom(src => src.DocType))
        .ForMember(dest => dest.AnColorCode, opt => opt.Ignore())
        .IgnoreAllNonExisting();

         
        #endregion

        #region RS parameters, tax rates, print lists, evaluations, buyer types, fixed assets and certificates

        CreateMap<THeFiskSettingsRs, PaRsParams>()
            .ForMember(opt => opt.TaxRateLastUpdate, s => s.MapFrom(s => s.AdTaxrateLastUpdate));

        // The service's Result flag is exposed to API clients as Success.
        CreateMap<LanreVex.WFApi.Contracts.UpdateTaxRatesResponse, UpdateTaxRatesApiResponse>()
            .ForMember(opt => opt.Success, s => s.MapFrom(s => s.Result));

        // Only FiscStatus is mapped explicitly, from AcFiscStatus. Any other
        // PrintMultipleResponse members depend on matching names.
        CreateMap<THeMove, PrintMultipleResponse>()
            .ForMember(opt => opt.FiscStatus, s => s.MapFrom(s => s.AcFiscStatus));

        // The source columns on the evaluation entities use lower-camel names such as anjobID
        // and acWorker. Name convention will not match them to the contracts' Pascal-case
        // members, so each member needs its own ForMember. (ThrPrsnjobEvalPos -> Evaluation stands
        // in MapPerformedTasksAndEvaluations.)
        CreateMap<THrSetEval, EvaluationCategory>()
            .ForMember(opt => opt.Name, s => s.MapFrom(s => s.acSetEval))
            .ForMember(opt => opt.Type, s => s.MapFrom(s => s.acType));

        // Worker is filled from acWorker.
        CreateMap<ThrPrsnjobEval, PrsnEvaluation>()
            .ForMember(opt => opt.AnQId, s => s.MapFrom(s => s.anQId))
            .ForMember(opt => opt.Appraiser, s => s.MapFrom(s => s.acAppraiser))
            .ForMember(opt => opt.Description, s => s.MapFrom(s => s.acDescription))
            .ForMember(opt => opt.JobId, s => s.MapFrom(s => s.anjobID))
            .ForMember(opt => opt.Period, s => s.MapFrom(s => s.acPeriod))
            .ForMember(opt => opt.PeriodTo, s => s.MapFrom(s => s.acPeriodTo))
            .ForMember(opt => opt.Periodical, s => s.MapFrom(s => s.anPeriodical))
            .ForMember(opt => opt.Revalue, s => s.MapFrom(s => s.anRevalue))
            .ForMember(opt => opt.Status, s => s.MapFrom(s => s.acStatus))
            .ForMember(opt => opt.Worker, s => s.MapFrom(s => s.acWorker))
            .ForMember(opt => opt.Evaluations, s => s.Ignore())
            .ForMember(opt => opt.Updated, s => s.Ignore())
            .ForMember(opt => opt.SumPoints, s => s.Ignore());

        // Both lookup views map into BuyerTypeLookup with identical member rules. Callers can
        // then treat buyer types and cost-centre types as one shape. Keep these two maps in
        // step when either view changes.
        CreateMap<VHeBuyerTypeLookup, BuyerTypeLookup>()
            .ForMember(opt => opt.Descr, s => s.MapFrom(s => s.AcDescr))
            .ForMember(opt => opt.Caption, s => s.MapFrom(s => s.AcCaption));

        // This mirrors the VHeBuyerTypeLookup map above. Only the source view differs.
        CreateMap<VHeBuyerCostCenterTypeLookup, BuyerTypeLookup>()
            .ForMember(opt => opt.Descr, s => s.MapFrom(s => s.AcDescr))
            .ForMember(opt => opt.Caption, s => s.MapFrom(s => s.AcCaption));

        CreateMap<THeFa, FixedAsset>()
            .ForMember(opt => opt.InventNum, s => s.MapFrom(s => s.AcInventNum))
            .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
            .ForMember(opt => opt.Active, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
            .ForMember(opt => opt.Type, s => s.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Name, s => s.MapFrom(s => s.AcName))
            .ForMember(opt => opt.SetOf, s => s.MapFrom(s => s.AcSetOf))
            .ForMember(opt => opt.TypeSpec, s => s.MapFrom(s => s.AcTypeSpec))
            .ForMember(opt => opt.Subtype, s => s.MapFrom(s => s.AcTypeSpec))
            .ForMember(opt => opt.CarRegNo, s => s.MapFrom(s => s.AcCarRegNo))
            .ForMember(opt => opt.Quantity, s => s.MapFrom(s => s.AnQty))
            .ForMember(opt => opt.AmountAcq, s => s.MapFrom(s => s.AnAmountAcq))
            .ForMember(opt => opt.DateOfAcq, s => s.MapFrom(s => s.AdDateOfAcq))
            .ForMember(opt => opt.DateOfActivation, s => s.MapFrom(s => s.AdDateOfActivat))
            .IgnoreAllNonExisting();

        // TimeChg and TimeIns come from the Ad timestamp columns.
        CreateMap<TPaCertificates, PaCertificate>()
            .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
            .ForMember(opt => opt.DateValidTo, s => s.MapFrom(s => s.AdDateValidTo))
            .ForMember(opt => opt.Group, s => s.MapFrom(s => (int?)s.AnGroup))
            .ForMember(opt => opt.GroupSub, s => s.MapFrom(s => (int?)s.AnGroupSub))
            .ForMember(opt => opt.Info, s => s.MapFrom(s => s.AcInfo))
            .ForMember(opt => opt.IsDefault, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsDefault)))
            .ForMember(opt => opt.IssuerName, s => s.MapFrom(s => s.AcIssuerName))
            .ForMember(opt => opt.Label, s => s.MapFrom(s => s.AcLabel))
            .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote))
            .ForMember(opt => opt.PAC, s => s.MapFrom(s => s.AcPAC))
            .ForMember(opt => opt.SerialNumber, s => s.MapFrom(s => s.AcSerialNumber))
            .ForMember(opt => opt.State, s => s.MapFrom(s => s.AcState))
            .ForMember(opt => opt.TimeChg, s => s.MapFrom(s => s.AdTimeChg))
            .ForMember(opt => opt.TimeIns, s => s.MapFrom(s => s.AdTimeIns))
            .ForMember(opt => opt.UserChg, s => s.MapFrom(s => s.AnUserChg))
            .ForMember(opt => opt.UserIns, s => s.MapFrom(s => s.AnUserIns))
            .ForMember(opt => opt.UserId, s => s.MapFrom(s => s.AnUserId));

        #endregion

        // Fixed asset types (FixedAssetsController.GetFixedAssetStatusTypes): the type row holds
        // only its code, read as the THeFa map reads AcSetOf.
        CreateMap<THeSetFatypes, FixedAssetStatusType>()
            .ForMember(opt => opt.SetOf, s => s.MapFrom(s => s.AcSetOf))
            .IgnoreAllNonExisting();
    }
}
