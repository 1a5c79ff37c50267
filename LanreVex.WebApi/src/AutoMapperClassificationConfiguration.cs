/*
 * Declares AutoMapper conversions between stored classification and workflow records and the Web
 * API contract types. All maps are registered in one profile constructor, so they become available
 * once the profile is added to the mapper configuration. The profile maps classifications in both
 * directions and flattens related rows into display text. It also converts classification metadata
 * into task metadata, and turns a workflow task instance into a task by pulling details from its
 * linked documents and log entries.
 */
using System;
using System.Linq;

using AutoMapper;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile; its maps exist only once this profile is added to the mapper configuration.
/// </summary>
public class AutoMapperClassificationConfiguration : Profile
{
    /// <summary>
    /// When a navigation is null, the matching display name becomes an empty string; otherwise the
    /// value is trimmed, so a clerk stored as "Ana  " maps to "Ana".
    /// </summary>
    public AutoMapperClassificationConfiguration()
    {
        //Classification

        CreateMap<TMnSetClassification, Classification>()
            .ForMember(v => v.Clerk, opt => opt.MapFrom(s => s.AnClerkNavigation != null ? s.AnClerkNavigation.AcWorker.Trim() : string.Empty))
            .ForMember(v => v.WorkflowName, opt => opt.MapFrom(s => s.AnWorkflowNavigation != null ? s.AnWorkflowNavigation.acName.Trim() : string.Empty))
            .ForMember(v => v.StorageName, opt => opt.MapFrom(s => s.TMnStorageNavigation != null ? s.TMnStorageNavigation.AcDescription.Trim() : string.Empty))
            .ForMember(v => v.TopName, opt => opt.MapFrom(s => s.AnTop != null ? s.AnTop.AcTypeDesc.Trim() : string.Empty))
            .IgnoreAllNonExisting();

        // The reverse map copies only stored fields and foreign keys. The display names built by
        // the forward map (Clerk, WorkflowName, StorageName, TopName) have no target here, so
        // editing them on a Classification changes nothing when it is mapped back.
        CreateMap<Classification, TMnSetClassification>()
            .ForMember(v => v.AnValidValue, opt => opt.MapFrom(s => s.AnValidValue))
            .ForMember(v => v.AcValidType, opt => opt.MapFrom(s => s.AcValidType))
            .ForMember(v => v.AcDescription, opt => opt.MapFrom(s => s.AcDescription))
            .ForMember(v => v.AcDocKind, opt => opt.MapFrom(s => s.AcDocKind))
            .ForMember(v => v.AcNote, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.AcType))
            .ForMember(v => v.AcTypeDesc, opt => opt.MapFrom(s => s.AcTypeDesc))
            .ForMember(v => v.AnClerk, opt => opt.MapFrom(s => s.AnClerk))
            .ForMember(v => v.AnTopId, opt => opt.MapFrom(s => s.AnTopId))
            .ForMember(v => v.AnWorkflowId, opt => opt.MapFrom(s => s.AnWorkflowId))
            .ForMember(v => v.AnEscalation, opt => opt.MapFrom(s => s.AnEscalation))
            .ForMember(v => v.AnStorageQid, opt => opt.MapFrom(s => s.AnStorageQid))
            .ForMember(v => v.AnQid, opt => opt.MapFrom(s => s.AnQid))
            .IgnoreAllNonExisting();

        //ClassificationLookup

        CreateMap<VMnSetClassificationLook, ClassificationLookupItemsResult>()
            .ForMember(v => v.Qid, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(v => v.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(v => v.TypeDesc, opt => opt.MapFrom(s => s.AcTypeDesc));

        // AcMandatory is a stored flag turned into a boolean by BooleanHelper.FlagToBoolean. The
        // metadata row's AnQid becomes ClassificationMetaQId, not a task id.
        CreateMap<TMnSetClassificationMetaData, PaTaskMetadata>()
            .ForMember(v => v.Message, opt => opt.MapFrom(s => s.AcHint))
            .ForMember(v => v.Obligatory, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMandatory)))
            .ForMember(v => v.Setter, opt => opt.MapFrom(s => s.AcSetter))
            .ForMember(v => v.OutputName, opt => opt.MapFrom(s => s.AcDisplayName))
            .ForMember(v => v.Type, opt => opt.MapFrom(s => s.AcSetterDataType))
            .ForMember(v => v.ClassificationMetaQId, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(v => v.VarName, opt => opt.MapFrom(s => s.AcVarName))
            .IgnoreAllNonExisting();

        // IsTaskCompleted is true only when AcCompleted is exactly "T", so "t", "F" or null all
        // give false. The document fields come from the last linked document, but MailId comes
        // from the first link's AnDocumentQid. With links for documents 10 and 20, MailId is 10
        // while DocumentKey belongs to 20, and MailId is 0 when there are no links. DocumentKey
        // and DocumentKeyView get the same AcKey, and DocumentQId and DocumentDate are null when
        // no document is linked. DocumentDocTypeWarehouse takes the document type's receiver when
        // its AcType is "P", otherwise its issuer, and is empty without a document type. Action is
        // AcInfo2 of the last log entry whose operation is "S". WorkflowInstanceKey and WorkInstId
        // both take AnWorkflowInstanceKey.
        CreateMap<TPaWorkflowTaskInstance, PaTask>()
            .ForMember(v => v.Id, opt => opt.MapFrom(s => s.AnId))
            .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(v => v.TaskDescription, opt => opt.MapFrom(s => s.AcTask))
            .ForMember(v => v.IsTaskCompleted, opt => opt.MapFrom(s => s.AcCompleted == "T"))
            .ForMember(v => v.Comment, opt => opt.MapFrom(s => s.AcComments))
            .ForMember(v => v.DocumentKey, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null ? s.TMnLinkDocumentsWf.Last().AnDocument.AcKey : string.Empty))
            .ForMember(v => v.DocumentKeyView, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null ? s.TMnLinkDocumentsWf.Last().AnDocument.AcKey : string.Empty))
            .ForMember(v => v.DocumentQId, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null ? (int?)s.TMnLinkDocumentsWf.Last().AnDocument.AnQid : null))
            .ForMember(v => v.DocumentSubject, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null ? s.TMnLinkDocumentsWf.Last().AnDocument.AcSubject : string.Empty))
            .ForMember(v => v.DocumentDate, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null ? s.TMnLinkDocumentsWf.Last().AnDocument.AdDate : (DateTime?)null))
            .ForMember(v => v.DocumentDocTypeWarehouse, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() && s.TMnLinkDocumentsWf.Last().AnDocument != null && s.TMnLinkDocumentsWf.Last().AnDocument.AcDocTypeNavigation != null ? s.TMnLinkDocumentsWf.Last().AnDocument.AcDocTypeNavigation.AcType == "P" ? s.TMnLinkDocumentsWf.Last().AnDocument.AcDocTypeNavigation.AcReceiver : s.TMnLinkDocumentsWf.Last().AnDocument.AcDocTypeNavigation.AcIssuer : string.Empty))
            .ForMember(v => v.MailId, opt => opt.MapFrom(s => s.TMnLinkDocumentsWf != null && s.TMnLinkDocumentsWf.Any() ? s.TMnLinkDocumentsWf.First().AnDocumentQid : 0))
            .ForMember(v => v.InsertDate, opt => opt.MapFrom(s => s.AdTimeIns))
            .ForMember(v => v.ChangeDate, opt => opt.MapFrom(s => s.AdTimeChg))
            .ForMember(v => v.UserId, opt => opt.MapFrom(s => s.AnUserId))
            .ForMember(v => v.User, opt => opt.MapFrom(s => s.User != null ? s.User.AcWorker : string.Empty))
            .ForMember(v => v.Action, opt => opt.MapFrom(s => s.VPaWorkflowTaskLog != null && s.VPaWorkflowTaskLog.Any(x => x.AcOperation == "S") ? s.VPaWorkflowTaskLog.Last(x => x.AcOperation == "S").AcInfo2 : string.Empty))
            .ForMember(v => v.WorkflowInstanceKey, opt => opt.MapFrom(s => s.AnWorkflowInstanceKey))
            .ForMember(v => v.WorkInstId, opt => opt.MapFrom(s => s.AnWorkflowInstanceKey))
            .ForMember(v => v.UserIdInsert, opt => opt.MapFrom(s => s.AnUserIns))
            .IgnoreAllNonExisting();

        // Unlike most maps here, this one has no IgnoreAllNonExisting call. Any other ClasifKPD
        // members are left to AutoMapper's default matching by name.
        CreateMap<THeSetClassProdByAct, ClasifKPD>()
            .ForMember(v => v.Category, opt => opt.MapFrom(s => s.AcCategory))
            .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName));

    }
}
