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
    partial void Maps6()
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
          .ForMember(dest => dest.Clerk, opt => opt.Ignore())
          .ForMember(dest => dest.Files, opt => opt.Ignore())
          .ForMember(dest => dest.Metadata, opt => opt.Ignore())
          .ForMember(dest => dest.PackageTitle, opt => opt.Ignore())
          .ForMember(dest => dest.HasTasks, opt => opt.Ignore())
          .ForMember(dest => dest.DocTypeDMS, opt => opt.Ignore())
          .ForMember(dest => dest.Case, opt => opt.Ignore())
          .ForMember(dest => dest.DocumentStorage, opt => opt.Ignore())
          .ForMember(dest => dest.RequiresAction, opt => opt.Ignore())
          .ForMember(dest => dest.AcLFTask, opt => opt.Ignore())
          .ForMember(dest => dest.AcUsedTime, opt => opt.Ignore())
          .ForMember(dest => dest.Permission, opt => opt.Ignore())
          .ForMember(dest => dest.StorageName, opt => opt.Ignore())
          .ForMember(dest => dest.MailBoxName, opt => opt.Ignore());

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
          .ForMember(dest => dest.Clerk, opt => opt.Ignore())
          .ForMember(dest => dest.Files, opt => opt.Ignore())
          .ForMember(dest => dest.Metadata, opt => opt.Ignore())
          .ForMember(dest => dest.PackageTitle, opt => opt.Ignore())
          .ForMember(dest => dest.HasTasks, opt => opt.Ignore())
          .ForMember(dest => dest.DocTypeDMS, opt => opt.Ignore())
          .ForMember(dest => dest.Case, opt => opt.Ignore())
          .ForMember(dest => dest.DocumentStorage, opt => opt.Ignore())
          .ForMember(dest => dest.RequiresAction, opt => opt.Ignore())
          .ForMember(dest => dest.AcLFTask, opt => opt.Ignore())
          .ForMember(dest => dest.AcUsedTime, opt => opt.Ignore())
          .ForMember(dest => dest.Permission, opt => opt.MapFrom(s => s.AcPermission));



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
        .ForMember(dest => dest.MaxRebate, opt => opt.Ignore())
        .ForMember(dest => dest.Classif, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemQtySeries, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemRTPrice, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemWSPrice, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemWSPrice2, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemPrStPrice, opt => opt.Ignore())
        .ForMember(dest => dest.SetItemContractPrice, opt => opt.Ignore())
        .ForMember(dest => dest.FixedAssetName, opt => opt.Ignore())
        .ForMember(dest => dest.Date, opt => opt.Ignore())
        .ForMember(dest => dest.DateValid, opt => opt.Ignore())
        .ForMember(dest => dest.Customer, opt => opt.Ignore())
        .ForMember(dest => dest.SetOfItemType, opt => opt.Ignore())
        .ForMember(dest => dest.SerialNo, opt => opt.Ignore())
        .ForMember(dest => dest.IsMadeByCalendar, opt => opt.Ignore())
        .ForMember(dest => dest.DateDue, opt => opt.Ignore())
        .ForMember(dest => dest.NotCreatePckg, opt => opt.Ignore());

         
        #endregion
    }
}
