using System;
using System.Net.Mail;
using AutoMapper;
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

        private void Maps50()
        {

            // CourtValue regroups a 13-character AcCostDrv as 2-4-5 characters from the start,
            // position 2 and the last five, so "ABCDEFGHIJKLM" becomes "AB-CDEF-IJKLM" and the
            // four characters at positions 6 to 9 are dropped; any other length passes through
            // unchanged. TimeIs and TimeFrom call .Value on the calendar dates and format them as
            // round-trip ISO 8601 with "o". TaskTemplateId and WarningDays turn a missing value
            // into 0, and AbWarning turns it into false.
            CreateMap<TTmCalendar, EventItem>()
            .ForMember(opt => opt.CalendarStatusQId, opt => opt.MapFrom(s => (int?)s.TPACalendar.CalendarStatusQId))
            .ForMember(opt => opt.CalendarState, opt => opt.MapFrom(s => s.TPACalendar.CalendarStatusQ != null ? s.TPACalendar.CalendarStatusQ.AcCd : null))
            .ForMember(opt => opt.CalendarStateName, opt => opt.MapFrom(s => s.TPACalendar.CalendarStatusQ != null ? s.TPACalendar.CalendarStatusQ.AcName : null))
            .ForMember(opt => opt.TaskTemplateId, opt => opt.MapFrom(s => s.TPACalendar.AnTaskTemplateQId ?? 0))
            .ForMember(opt => opt.TaskTemplateCode, opt => opt.MapFrom(s => s.TPACalendar.TaskTemplate != null ? s.TPACalendar.TaskTemplate.AcId : null))
            .ForMember(opt => opt.TaskTemplateName, opt => opt.MapFrom(s => s.TPACalendar.TaskTemplate != null ? s.TPACalendar.TaskTemplate.AcName : null))
            .ForMember(opt => opt.ResponsibleId, opt => opt.MapFrom(s => s.AnUserId))
            .ForMember(opt => opt.ResponsibleName, opt => opt.MapFrom(s => s.SetSubjContactNavigator.AcTitle))
            .ForMember(opt => opt.WarningDays, opt => opt.MapFrom(s => s.TPACalendar.AnWarningBefore ?? 0))
            .ForMember(opt => opt.ProcStateId, opt => opt.MapFrom(s => s.AnCalendarQid))
            .ForMember(opt => opt.TimeIs, opt => opt.MapFrom(s => s.TPACalendar.AdDateEnd.Value.ToString("o")))
            .ForMember(opt => opt.TimeFrom, opt => opt.MapFrom(s => s.TPACalendar.AdDateStart.Value.ToString("o")))
            .ForMember(opt => opt.CourtValue, opt => opt.MapFrom(s => s.AcCostDrv.Length == 13 ? s.AcCostDrv.Substring(0, 2) + "-" + s.AcCostDrv.Substring(2, 4) + "-" + s.AcCostDrv.Substring(s.AcCostDrv.Length - 5, 5) : s.AcCostDrv))
            .ForMember(opt => opt.AbWarning, opt => opt.MapFrom(s => s.TPACalendar.AbWarning ?? false))
            .ForMember(opt => opt.SequenceId, opt => opt.MapFrom(s => s.AnSequence))
            .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(dest => dest.Case, opt => opt.MapFrom(s => s.AcName))
            .ForMember(dest => dest.Location, opt => opt.MapFrom(s => s.AcLocation))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.TPACalendar.AcNote))
            .ForMember(dest => dest.OrganizerId, opt => opt.MapFrom(s => s.CostDrv.AnQid))
            .ForMember(dest => dest.OrganizerCode, opt => opt.MapFrom(s => s.AcCostDrv));

            // Member names differ between the view and the contract, so each one is listed
            // explicitly. IsDocErase stays null when the item has no linked move-out record.
            CreateMap<VHeCostDrvMoveIssueItem, FinancialReview>()
                .ForMember(f => f.Key, opt => opt.MapFrom(v => v.AcKey))
                .ForMember(f => f.Cost_drv_no, opt => opt.MapFrom(v => v.AcKeyView))
                .ForMember(f => f.No, opt => opt.MapFrom(v => v.AnNo))
                .ForMember(f => f.Date, opt => opt.MapFrom(v => v.AdDate))
                .ForMember(f => f.To, opt => opt.MapFrom(v => v.AcReceiver))
                .ForMember(f => f.Represented_by, opt => opt.MapFrom(v => v.AcPrsn3))
                .ForMember(f => f.Given_by, opt => opt.MapFrom(v => v.AcIssuer))
                .ForMember(f => f.Dept, opt => opt.MapFrom(v => v.AcDept))
                .ForMember(f => f.Identifier, opt => opt.MapFrom(v => v.AcIdent))
                .ForMember(f => f.Name, opt => opt.MapFrom(v => v.AcName))
                .ForMember(f => f.Quantity, opt => opt.MapFrom(v => v.AnQty))
                .ForMember(f => f.Currency, opt => opt.MapFrom(v => v.AcCurrency))
                .ForMember(f => f.CurrencyRate, opt => opt.MapFrom(v => v.AnFxrate))
                .ForMember(f => f.ProdVrednost, opt => opt.MapFrom(v => v.ProdVrednost))
                .ForMember(f => f.ProdVrednostSit, opt => opt.MapFrom(v => v.ProdVrednostSit))
                .ForMember(f => f.IsDocErase, opt => opt.MapFrom(v => v.VHeMoveOutNavigation != null ? v.VHeMoveOutNavigation.AcStatus : null));

            // case_date uses the default ToString of AdDateStart, so its text follows the current
            // culture rather than a fixed format.
            CreateMap<THeCostDrv, CaseDocumentTemplateData>()
                .ForMember(f => f.cost_drv_tag, opt => opt.MapFrom(d => d.AcCostDrv))
                .ForMember(f => f.costtype, opt => opt.MapFrom(d => d.AcCostDrvStatusNavigation.AcName))
                .ForMember(f => f.consignee, opt => opt.MapFrom(d => d.AcConsignee))
                .ForMember(f => f.in_cost, opt => opt.MapFrom(d => d.AcSuprCostDrv))
                .ForMember(f=> f.case_date, opt=> opt.MapFrom(d=> d.AdDateStart.ToString()));

            // Maps an incoming contract onto an entity. A null CostDrv becomes an empty string and
            // every other field is copied as it comes.
            CreateMap<PaCostDrvTm, TTmCostDrvTm>()
                .ForMember(f => f.Id, opt => opt.MapFrom(d => d.Id))
                .ForMember(f => f.CostDrv, opt => opt.MapFrom(d => d.CostDrv ?? String.Empty))
                .ForMember(f => f.RefNum, opt => opt.MapFrom(d => d.RefNum))
                .ForMember(f => f.CourtId, opt => opt.MapFrom(d => d.CourtId))
                .ForMember(f => f.Currency, opt => opt.MapFrom(d => d.Currency))
                .ForMember(f => f.DisputeValue, opt => opt.MapFrom(d => d.DisputeValue))
                .ForMember(f => f.DocType, opt => opt.MapFrom(d => d.DocType))
                .ForMember(f => f.ServiceItem, opt => opt.MapFrom(d => d.ServiceItem))
                .ForMember(x => x.BillingFee, opt => opt.MapFrom(d => d.BillingFee ? "T" : "F"))
                .ForMember(x => x.ExternalId, opt => opt.MapFrom(d => d.ExternalId))
                .ForMember(x => x.CaseJudge, opt => opt.MapFrom(d => d.CaseJudge))
                .ForMember(x => x.CourtNo, opt => opt.MapFrom(d => d.CourtNo))
                .ForMember(x => x.TypeOfLaw, opt => opt.MapFrom(d => d.TypeOfLaw));

        }
    }

    
}
