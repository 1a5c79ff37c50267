namespace LanreVex.WebApi;

using AutoMapper;
using LanreVex.WebApi.Helpers;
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
    partial void MapPriceStructuresAndWorkEntryExceptions()
    {
        // The price structure copies parent and item ids unchanged. Clients rebuild the tree from
        // PrstParentId and PrstItemId.
        this.CreateMap<DomainModels.THeOrderPrSt, ContractModels.OrderPrSt>()
            .ForMember(s => s.Price, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(s => s.SubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(s => s.Order, opt => opt.MapFrom(s => s.AcOrder))
            .ForMember(s => s.OrderItemQid, opt => opt.MapFrom(s => s.AnOrderItemQid))
            .ForMember(s => s.PrstItemId, opt => opt.MapFrom(s => s.AnPrstItemId))
            .ForMember(s => s.PrstParentId, opt => opt.MapFrom(s => s.AnPrstParentId))
            .ForMember(s => s.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(s => s.TimeChg, opt => opt.MapFrom(s => s.AdTimeChg))
            .ForMember(s => s.UserChg, opt => opt.MapFrom(s => s.AnUserChg))
            .IgnoreAllNonExisting();
        this.CreateMap<DomainModels.THeMoveItemPrSt, ContractModels.MoveItemPrSt>()
            .ForMember(w => w.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(w => w.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(w => w.IdentChild, opt => opt.MapFrom(s => s.AcIdentChild))
            .ForMember(w => w.Qty, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(w => w.Um, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(w => w.TimeIns, opt => opt.MapFrom(s => s.AdTimeIns))
            .ForMember(w => w.TimeChg, opt => opt.MapFrom(s => s.AdTimeChg))
            .ForMember(w => w.UserIns, opt => opt.MapFrom(s => s.AnUserIns))
            .ForMember(w => w.UserChg, opt => opt.MapFrom(s => s.AnUserChg))
            .ForMember(w => w.SubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(w => w.MoveItemQid, opt => opt.MapFrom(s => s.AnMoveItemQid));
        // The update form leaves out insert and change times and users. Those audit fields are
        // therefore never carried into this form, even when they are set on the record.
        this.CreateMap<DomainModels.THeMoveItemPrSt, ContractModels.UpdateMoveItemPrSt>()
            .ForMember(w => w.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(w => w.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(w => w.IdentChild, opt => opt.MapFrom(s => s.AcIdentChild))
            .ForMember(w => w.Qty, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(w => w.Um, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(w => w.SubNo, opt => opt.MapFrom(s => s.AnSubNo))
            .ForMember(w => w.MoveItemQid, opt => opt.MapFrom(s => s.AnMoveItemQid));
        // The new component line written from the update form (MovePrStController.Create): the
        // columns the form carries, as the map above reads them.
        this.CreateMap<ContractModels.UpdateMoveItemPrSt, DomainModels.THeMoveItemPrSt>(MemberList.None)
            .ForMember(w => w.AcIdent, opt => opt.MapFrom(s => s.Ident))
            .ForMember(w => w.AcName, opt => opt.MapFrom(s => s.Name))
            .ForMember(w => w.AcIdentChild, opt => opt.MapFrom(s => s.IdentChild))
            .ForMember(w => w.AnQty, opt => opt.MapFrom(s => s.Qty))
            .ForMember(w => w.AcUm, opt => opt.MapFrom(s => s.Um))
            .ForMember(w => w.AnSubNo, opt => opt.MapFrom(s => s.SubNo))
            .ForMember(w => w.AnMoveItemQid, opt => opt.MapFrom(s => s.MoveItemQid));
        this.CreateMap<DomainModels.VHrSetWorkEntryTypeForException, ContractModels.CalendarWorkEntryTypeException>()
            .ForMember(w => w.SetOf, opt => opt.MapFrom(w => w.AcSetOf))
            .ForMember(w => w.Name, opt => opt.MapFrom(w => w.AcName))
            .ForMember(w => w.SetCalendarEntryTypeQid, opt => opt.MapFrom(w => w.AnSetCalendarEntryTypeQid))
            .ForMember(w => w.QId, opt => opt.MapFrom(w => w.AnQid))
            .ForMember(w => w.IsHoliday, opt => opt.MapFrom(w => w.AbHoliday))
            .ForMember(w => w.IsSaturday, opt => opt.MapFrom(w => w.AbSaturday))
            .ForMember(w => w.IsSunday, opt => opt.MapFrom(w => w.AbSunday))
            .ForMember(w => w.IsNightWork, opt => opt.MapFrom(w => w.AbNightWork));
        // Back onto the view row that SaveWorkEntryTypeException checks and saves.
        this.CreateMap<ContractModels.CalendarWorkEntryTypeException, DomainModels.VHrSetWorkEntryTypeForException>(MemberList.None)
            .ForMember(w => w.AcSetOf, opt => opt.MapFrom(w => w.SetOf))
            .ForMember(w => w.AcName, opt => opt.MapFrom(w => w.Name))
            .ForMember(w => w.AnSetCalendarEntryTypeQid, opt => opt.MapFrom(w => w.SetCalendarEntryTypeQid))
            .ForMember(w => w.AnQid, opt => opt.MapFrom(w => w.QId))
            .ForMember(w => w.AbHoliday, opt => opt.MapFrom(w => w.IsHoliday))
            .ForMember(w => w.AbSaturday, opt => opt.MapFrom(w => w.IsSaturday))
            .ForMember(w => w.AbSunday, opt => opt.MapFrom(w => w.IsSunday))
            .ForMember(w => w.AbNightWork, opt => opt.MapFrom(w => w.IsNightWork));
        // Only the GUID and the joined fields differ from a plain copy. The GUID goes out as a
        // string, and both document keys come from the related document, so AnDocument must be
        // loaded or the keys are empty. AnQid gives both Id and
        // AttachmentId.
        this.CreateMap<DomainModels.DocumentSystem.TMnFile, ContractModels.PoaFile>()
            .ForMember(f => f.Id, opt => opt.MapFrom(f => f.AnQid))
            .ForMember(f => f.Name, opt => opt.MapFrom(f => f.AcFileName))
            .ForMember(f => f.AttachmentId, opt => opt.MapFrom(f => f.AnQid))
            .ForMember(f => f.AttachmentGuid, opt => opt.MapFrom(f => f.AcFileGuid.ToString()))
            .ForMember(f => f.DocumentKey, opt => opt.MapFrom(f => f.AnDocumentQid))
            .ForMember(f => f.DocumentAcKey, opt => opt.MapFrom(f => f.AnDocument.AcKey))
            .ForMember(f => f.DocumentAcKeyView, opt => opt.MapFrom(f => f.AnDocument.AcKeyView))
            .ForMember(f => f.FileSize, opt => opt.MapFrom(f => f.AnFileSize))
            .ForMember(f => f.UserCreatedId, opt => opt.MapFrom(f => f.AnUserIns))
            .ForMember(f => f.UserCreated, opt => opt.MapFrom(f => string.Format("{0} {1}", f.AnUserInsNavigation.AcName, f.AnUserInsNavigation.AcSurname)))
            .ForMember(f => f.DateCreated, opt => opt.MapFrom(f => f.AdTimeIns))
            .ForMember(f => f.UserModifiedId, opt => opt.MapFrom(f => f.AnUserChg))
            .ForMember(f => f.UserModified, opt => opt.MapFrom(f => string.Format("{0} {1}", f.AnUserChgNavigation.AcName, f.AnUserChgNavigation.AcSurname)))
            .ForMember(f => f.DateModified, opt => opt.MapFrom(f => f.AdTimeChg))
            .ForMember(f => f.ByteArray, opt => opt.Ignore());
    }
}
