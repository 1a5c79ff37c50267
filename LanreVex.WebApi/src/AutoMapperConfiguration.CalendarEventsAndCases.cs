using System;
using System.Net.Mail;
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile that holds every mapping between database records and the service
    /// contracts, and it is picked up wherever profiles are registered.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {

        partial void MapCalendarEventsAndCases()
        {

            // CaseView regroups a 13-character AcCostDrv as 2-4-5 characters from the start,
            // position 2 and the last five, so "ABCDEFGHIJKLM" becomes "AB-CDEF-IJKLM" and the
            // four characters at positions 6 to 9 are dropped; any other length passes through
            // unchanged. End and Start take .Value on the calendar dates and format them as
            // round-trip ISO 8601 with "o". TaskTemplateQId and WarningBefore turn a missing value
            // into 0, and Warning turns it into false.
            CreateMap<TTmCalendar, EventItem>()
            .ForMember(opt => opt.TaskTemplateQId, opt => opt.MapFrom(s => s.TPACalendar.AnTaskTemplateQId ?? 0))
            .ForMember(opt => opt.TaskTemplateCode, opt => opt.MapFrom(s => s.TPACalendar.TaskTemplate != null ? s.TPACalendar.TaskTemplate.AcId : null))
            .ForMember(opt => opt.TaskTemplateName, opt => opt.MapFrom(s => s.TPACalendar.TaskTemplate != null ? s.TPACalendar.TaskTemplate.AcName : null))
            .ForMember(opt => opt.WarningBefore, opt => opt.MapFrom(s => s.TPACalendar.AnWarningBefore ?? 0))
            .ForMember(opt => opt.CalendarQId, opt => opt.MapFrom(s => s.AnCalendarQid))
            .ForMember(opt => opt.End, opt => opt.MapFrom(s => s.TPACalendar.AdDateEnd.Value.ToString("o")))
            .ForMember(opt => opt.Start, opt => opt.MapFrom(s => s.TPACalendar.AdDateStart.Value.ToString("o")))
            .ForMember(opt => opt.CaseView, opt => opt.MapFrom(s => s.AcCostDrv.Length == 13 ? s.AcCostDrv.Substring(0, 2) + "-" + s.AcCostDrv.Substring(2, 4) + "-" + s.AcCostDrv.Substring(s.AcCostDrv.Length - 5, 5) : s.AcCostDrv))
            .ForMember(opt => opt.Warning, opt => opt.MapFrom(s => s.TPACalendar.AbWarning ?? false))
            .ForMember(opt => opt.ICalSequence, opt => opt.MapFrom(s => s.AnSequence))
            .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(dest => dest.Case, opt => opt.MapFrom(s => s.AcName))
            .ForMember(dest => dest.Location, opt => opt.MapFrom(s => s.AcLocation))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.TPACalendar.AcNote))
            .ForMember(dest => dest.OrganizerId, opt => opt.MapFrom(s => s.AnOrganizerId))
            .IgnoreAllNonExisting();

            // The rows of pTM_GetCalendar and pTM_GetDocumentCalendar (CaseEventService): Text from
            // Name and the participants from their semicolon-separated lists (none gives an empty
            // list), as TTmCalendarManager's readers take them.
            CreateMap<SpEventItem, EventItem>()
            .ForMember(dest => dest.Text, opt => opt.MapFrom(s => s.Name))
            .ForMember(dest => dest.ParticipantIds, opt => opt.MapFrom(s => s.ParticipantIds == null ? new List<int>() : s.ParticipantIds.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id)).ToList()))
            .ForMember(dest => dest.Participants, opt => opt.MapFrom(s => s.Participants == null ? new List<string>() : s.Participants.Split(';', StringSplitOptions.RemoveEmptyEntries).ToList()))
            .IgnoreAllNonExisting();

            CreateMap<SpDocumentEventItem, EventItem>()
            .ForMember(dest => dest.Text, opt => opt.MapFrom(s => s.Name))
            .IgnoreAllNonExisting();

            // Member names differ between the view and the contract, so each one is listed
            // explicitly. Status stays null when the item has no linked move-out record.
            CreateMap<VHeCostDrvMoveIssueItem, FinancialReview>()
                .ForMember(f => f.Key, opt => opt.MapFrom(v => v.AcKey))
                .ForMember(f => f.KeyView, opt => opt.MapFrom(v => v.AcKeyView))
                .ForMember(f => f.Position, opt => opt.MapFrom(v => v.AnNo))
                .ForMember(f => f.Date, opt => opt.MapFrom(v => v.AdDate))
                .ForMember(f => f.Receiver, opt => opt.MapFrom(v => v.AcReceiver))
                .ForMember(f => f.Buyer, opt => opt.MapFrom(v => v.AcPrsn3))
                .ForMember(f => f.Issuer, opt => opt.MapFrom(v => v.AcIssuer))
                .ForMember(f => f.Department, opt => opt.MapFrom(v => v.AcDept))
                .ForMember(f => f.Ident, opt => opt.MapFrom(v => v.AcIdent))
                .ForMember(f => f.Name, opt => opt.MapFrom(v => v.AcName))
                .ForMember(f => f.Quantity, opt => opt.MapFrom(v => v.AnQty))
                .ForMember(f => f.Currency, opt => opt.MapFrom(v => v.AcCurrency))
                .ForMember(f => f.Fxrate, opt => opt.MapFrom(v => v.AnFxrate))
                .ForMember(f => f.Status, opt => opt.MapFrom(v => v.VHeMoveOutNavigation != null ? v.VHeMoveOutNavigation.AcStatus : null))
                .ForMember(f => f.ProdVrednost, opt => opt.Ignore())
                .ForMember(f => f.ProdVrednostSit, opt => opt.Ignore());

            // DateStart uses the default ToString of AdDateStart, so its text follows the current
            // culture rather than a fixed format.
            CreateMap<THeCostDrv, CaseDocumentTemplateData>()
                .ForMember(f => f.CaseNumber, opt => opt.MapFrom(d => d.AcCostDrv))
                .ForMember(f => f.CaseClient, opt => opt.MapFrom(d => d.AcConsignee))
                .ForMember(f => f.ParentCase, opt => opt.MapFrom(d => d.AcSuprCostDrv))
                .ForMember(f=> f.DateStart, opt=> opt.MapFrom(d=> d.AdDateStart.ToString()))
                .IgnoreAllNonExisting();

            // Maps an incoming contract onto an entity. A null CostDrv becomes an empty string and
            // every other field is copied as it comes.
            CreateMap<PaCostDrvTm, TTmCostDrvTm>(MemberList.None)
                .ForMember(f => f.AnQId, opt => opt.MapFrom(d => d.Id))
                .ForMember(f => f.AcCostDrv, opt => opt.MapFrom(d => d.CostDrv ?? String.Empty))
                .ForMember(f => f.AcRefNum, opt => opt.MapFrom(d => d.RefNum))
                .ForMember(f => f.AnCourtId, opt => opt.MapFrom(d => d.CourtId))
                .ForMember(f => f.AcCurrency, opt => opt.MapFrom(d => d.Currency))
                .ForMember(f => f.AnDisputeValue, opt => opt.MapFrom(d => d.DisputeValue))
                .ForMember(f => f.AcDocType, opt => opt.MapFrom(d => d.DocType))
                .ForMember(f => f.AcItem, opt => opt.MapFrom(d => d.ServiceItem))
                .ForMember(x => x.AcBillingFee, opt => opt.MapFrom(d => d.BillingFee ? "T" : "F"))
                .ForMember(x => x.AcExternalId, opt => opt.MapFrom(d => d.ExternalId))
                .ForMember(x => x.AcCaseJudge, opt => opt.MapFrom(d => d.CaseJudge))
                .ForMember(x => x.AnCourtNo, opt => opt.MapFrom(d => d.CourtNo))
                .ForMember(x => x.AcTypeOfLaw, opt => opt.MapFrom(d => d.TypeOfLaw));

        }
    }

    
}
