/*
 * Registers AutoMapper maps, on this profile, between database task, document-metadata, user and
 * document (move) types and their API contract types. Each map renames source columns to contract
 * properties and turns flag columns into booleans with BooleanHelper.FlagToBoolean. The task and
 * move maps also get a reverse direction. The metadata and user maps go one way only. The maps
 * only exist once this method has run while the profile is being built.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Report;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using workcontractor = LanreVex.WebApi.Contracts.workcontractor;
using work = LanreVex.WebApiDomain.Models.work;
using pacontractor = LanreVex.WebApi.Contracts.pacontractor;


namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// As a partial method it returns void and has no access modifier, so it adds its maps only
        /// if another part of AutoMapperConfiguration calls it.
        /// </summary>
        partial void MapTasksAndWorkDocuments()
        {
            // IsComplete is true only when AnTaskComplete is above zero: 1 gives true, while 0 or
            // -1 gives false. DateComplete is ignored, so it keeps its default after mapping.
            // ReverseMap builds PaTask to TPaTask by inverting the plain member paths, for example
            // WorkId back to AnWorkInstId. Computed members such as IsComplete, HasDocument and
            // IsInternal are not inverted that way.
            CreateMap<TPaTask, PaTask>()
               .ForMember(d => d.IsComplete, opt => opt.MapFrom(s => s.AnTaskComplete > 0))
                 .ForMember(d => d.WorkId, opt => opt.MapFrom(s => s.AnWorkInstId))
                 .ForMember(d => d.DateCreate, opt => opt.MapFrom(s => s.AdTimeIns))
               .ForMember(d => d.ObjectId, opt => opt.MapFrom(s => s.AcDocSetOf))
               .ForMember(d => d.ObjectType, opt => opt.MapFrom(s => s.AcDocumentType))
                .ForMember(d => d.ObjectName, opt => opt.MapFrom(s => s.AcDocTypeOfDoc))
                .ForMember(d => d.HasDocument, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDocIsDoc)))
                .ForMember(d => d.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDocIsInternal)))
                .ForMember(d => d.DateComplete, opt => opt.Ignore())
                .ForMember(d => d.OwnedBy, opt => opt.MapFrom(s => s.AcOwnedBy))
                .ForMember(d => d.Subject, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.DelegatedBy, opt => opt.MapFrom(s => s.AcSubjectName))
                .ForMember(d => d.DelegatedById, opt => opt.MapFrom(s => s.AnOwnedBy))
                .ForMember(d => d.PaEvent, opt => opt.MapFrom(x => x.AcTaskType))
                .ForMember(d => d.DelegatedTo, opt => opt.MapFrom(x => x.AcAssignedTo))
                .ForMember(d => d.PriorityId, opt => opt.MapFrom(x => x.AnPriority))
                .ForMember(d => d.PriorityName, opt => opt.MapFrom(x => x.AcPriority))
                .ForMember(d => d.DateExpire, opt => opt.MapFrom(x => x.AdDateEnd))
                .ForMember(d => d.SymbolCode, opt => opt.MapFrom(x => x.AcIcon))
                .ForMember(d => d.ScheduleName, opt => opt.MapFrom(x => x.AcCalendarName))
                    .ReverseMap();


            // Only these seven members are set explicitly; other members of the same name are
            // matched by AutoMapper's conventions. Required comes from the AcMandatory flag.
            CreateMap<VMnDocumentMetaData, PaTaskMetadata>()
                .ForMember(d => d.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.Hint, opt => opt.MapFrom(s => s.AcHint))
                .ForMember(d => d.Required, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMandatory)))
                .ForMember(d => d.Setter, opt => opt.MapFrom(s => s.AcSetter))
                .ForMember(d => d.DisplayName, opt => opt.MapFrom(s => s.AcDisplayName))
                .ForMember(d => d.SetterType, opt => opt.MapFrom(s => s.AcSetterDataType))
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcValue));

            // Username prefers AcSubjectWorker and falls back to AcWorker when it is null or
            // empty, while Note always takes AcWorker. With AcSubjectWorker "" and AcWorker "ab",
            // both Username and Note become "ab". DisplayName is null whenever the contact
            // navigation is null, for example when it was not loaded.
            CreateMap<VPaSysUsersSelect, PaSysUser>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnUserId))
                .ForMember(d => d.Username, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcSubjectWorker) ? s.AcSubjectWorker : s.AcWorker))
                .ForMember(d => d.UserId, opt => opt.MapFrom(s => s.AcUserId))
                .ForMember(d => d.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(d => d.Note, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(d => d.DisplayName, opt => opt.MapFrom(s => s.THeSetSubjContactNavigation == null ? null : s.THeSetSubjContactNavigation.AcSubject));



            //Документы
            CreateMap<workcontractor.Move, work.Move>()
                .ReverseMap();

            // DocumentType joins the document-type navigation fields with the raw code. View "A",
            // name "B" and AcDocType "C" give "A - B (C)". It is null when the navigation is null.
            // The reverse map cannot split this text back into its parts.
            CreateMap<THeMove, PaMove>()
                .ForMember(d => d.WorkId, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.CreatorId, opt => opt.MapFrom(s => s.AnClerk))
                .ForMember(d => d.DateCreate, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(d => d.DateContract, opt => opt.MapFrom(s => s.AdDateDue))
                .ForMember(d => d.DateApply, opt => opt.MapFrom(s => s.AdDateInv))
                .ForMember(d => d.DateExpire, opt => opt.MapFrom(s => s.AdDateBeforeVat))
                .ForMember(d => d.DateCreateTo, opt => opt.MapFrom(s => s.AdAdvancePayment))
               .ForMember(d => d.Department, opt => opt.MapFrom(s => s.AcDept))
               .ForMember(d => d.TypeName, opt => opt.MapFrom(s => s.AcDocType))
               .ForMember(d => d.DocumentType, opt => opt.MapFrom(s => s.AcDocTypeNavigation == null ? null : s.AcDocTypeNavigation.AcDocTypeView + " - " + s.AcDocTypeNavigation.AcName + " (" + s.AcDocType + ")"))
               .ForMember(d => d.Reference, opt => opt.MapFrom(s => s.AcDoc1))
               .ForMember(d => d.Comment, opt => opt.MapFrom(s => s.AcDoc2))
                .ReverseMap();
        }
    }


}
