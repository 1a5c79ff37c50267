namespace LanreVex.WebApi;

using AutoMapper;
using DomainModels = WebApiDomain.Models;
using ContractModels = Contracts;

/// <summary>
/// AutoMapper configuration for dependency injection
/// </summary>
public partial class AutoMapperConfiguration : Profile
{

    /// <summary>
    /// Each map copies members one by one, so a member left out of a list is filled by AutoMapper's
    /// name matching or fails configuration validation. Maps are read-only projections, so the
    /// order of CreateMap calls has no effect.
    /// </summary>
    private void Maps48()
    {
        // The price structure copies parent and item ids unchanged. Clients rebuild the tree from
        // AnPrstParentId and AnPrstItemId.
        this.CreateMap<DomainModels.THeOrderPrSt, ContractModels.OrderPrSt>()
            .ForMember(s => s.AnPrice, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.AnSalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(s => s.AnSubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(s => s.AcOrder, opt => opt.MapFrom(s => s.AcOrder))
            .ForMember(s => s.AnOrderItemQid, opt => opt.MapFrom(s => s.AnOrderItemQid))
            .ForMember(s => s.AnPrstItemId, opt => opt.MapFrom(s => s.AnPrstItemId))
            .ForMember(s => s.AnPrstParentId, opt => opt.MapFrom(s => s.AnPrstParentId));
        this.CreateMap<DomainModels.THeMoveItemPrSt, ContractModels.MoveItemPrSt>()
            .ForMember(w => w.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(w => w.AcName, opt => opt.MapFrom(s => s.AcName))
            .ForMember(w => w.AcIdentChild, opt => opt.MapFrom(s => s.AcIdentChild))
            .ForMember(w => w.AnQty, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(w => w.AcUm, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(w => w.AdTimeIns, opt => opt.MapFrom(s => s.AdTimeIns))
            .ForMember(w => w.AdTimeChg, opt => opt.MapFrom(s => s.AdTimeChg))
            .ForMember(w => w.AnUserIns, opt => opt.MapFrom(s => s.AnUserIns))
            .ForMember(w => w.AnUserChg, opt => opt.MapFrom(s => s.AnUserChg))
            .ForMember(w => w.AnSubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(w => w.AnMoveItemQid, opt => opt.MapFrom(s => s.AnMoveItemQid));
        // The update form leaves out insert and change times and users. Those audit fields are
        // therefore never carried into this form, even when they are set on the record.
        this.CreateMap<DomainModels.THeMoveItemPrSt, ContractModels.UpdateMoveItemPrSt>()
            .ForMember(w => w.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(w => w.AcName, opt => opt.MapFrom(s => s.AcName))
            .ForMember(w => w.AcIdentChild, opt => opt.MapFrom(s => s.AcIdentChild))
            .ForMember(w => w.AnQty, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(w => w.AcUm, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(w => w.AnSubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(w => w.AnMoveItemQid, opt => opt.MapFrom(s => s.AnMoveItemQid));
        this.CreateMap<DomainModels.VHrSetWorkEntryTypeForException, ContractModels.CalendarWorkEntryTypeException>()
            .ForMember(w => w.AcSetOf, opt => opt.MapFrom(w => w.AcSetOf))
            .ForMember(w => w.AcName, opt => opt.MapFrom(w => w.AcName))
            .ForMember(w => w.AnSetCalendarEntryTypeQid, opt => opt.MapFrom(w => w.AnSetCalendarEntryTypeQid))
            .ForMember(w => w.AnQid, opt => opt.MapFrom(w => w.AnQid))
            .ForMember(w => w.AbHoliday, opt => opt.MapFrom(w => w.AbHoliday))
            .ForMember(w => w.AbSaturday, opt => opt.MapFrom(w => w.AbSaturday))
            .ForMember(w => w.AbSunday, opt => opt.MapFrom(w => w.AbSunday))
            .ForMember(w => w.AbNightWork, opt => opt.MapFrom(w => w.AbNightWork));
        // Only AcFileGuid and the joined fields differ from a plain copy. The GUID goes out as a
        // string, and both document keys come from the related document, so AnDocument must be
        // loaded or the keys are empty. AnQid is listed twice, and the later entry is the one that
        // counts.
        this.CreateMap<DomainModels.DocumentSystem.TMnFile, ContractModels.PoaFile>()
            .ForMember(f => f.AnQid, opt => opt.MapFrom(f => f.AnQid))
            .ForMember(f => f.AcFileName, opt => opt.MapFrom(f => f.AcFileName))
            .ForMember(f => f.AnQid, opt => opt.MapFrom(f => f.AnQid))
            .ForMember(f => f.AcFileGuid, opt => opt.MapFrom(f => f.AcFileGuid.ToString()))
            .ForMember(f => f.AnDocumentQid, opt => opt.MapFrom(f => f.AnDocumentQid))
            .ForMember(f => f.AcDocumentKey, opt => opt.MapFrom(f => f.AnDocument.AcKey))
            .ForMember(f => f.AcDocumentKeyView, opt => opt.MapFrom(f => f.AnDocument.AcKeyView))
            .ForMember(f => f.FileSize, opt => opt.MapFrom(f => f.AnFileSize))
            .ForMember(f => f.AnUserIns, opt => opt.MapFrom(f => f.AnUserIns))
            .ForMember(f => f.AnUserInsDescr, opt => opt.MapFrom(f => string.Format("{0} {1}", f.AnUserInsNavigation.AcName, f.AnUserInsNavigation.AcSurname)))
            .ForMember(f => f.AdTimeIns, opt => opt.MapFrom(f => f.AdTimeIns))
            .ForMember(f => f.AnUserChg, opt => opt.MapFrom(f => f.AnUserChg))
            .ForMember(f => f.AnUserChgDescr, opt => opt.MapFrom(f => string.Format("{0} {1}", f.AnUserChgNavigation.AcName, f.AnUserChgNavigation.AcSurname)))
            .ForMember(f => f.AdTimeChg, opt => opt.MapFrom(f => f.AdTimeChg));
        this.CreateMap<DomainModels.TMnStorage, ContractModels.OwnerStorage>()
            .ForMember(f => f.AnOwnerStorageQid, opt => opt.MapFrom(f => f.AnOwnerStorageQid))
            .ForMember(f => f.AcName, opt => opt.MapFrom(f => f.AcName));
        this.CreateMap<DomainModels.TMnStorage, ContractModels.ChildStorage>()
            .ForMember(f => f.AnOwnerStorageQid, opt => opt.MapFrom(f => f.AnOwnerStorageQid))
            .ForMember(f => f.AcName, opt => opt.MapFrom(f => f.AcName));
    }
}
