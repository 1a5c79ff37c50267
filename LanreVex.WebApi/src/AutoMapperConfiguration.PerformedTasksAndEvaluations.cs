using System.Linq;

using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Every map here but the evaluation and cost centre write-back maps (which
        /// EvaluationController and CostDrvService map in memory) is made with CreateProjection, so
        /// it serves query projection only and not in-memory Map calls. Each MapFrom expression
        /// therefore becomes part of the database query.
        /// </summary>
        partial void MapPerformedTasksAndEvaluations()
        {
            #region Раздел биллинга

            #region Работы

            #region Журнал учета работ

            // The duration is in minutes and is 0 when AdDateOfSolution is null or not after
            // AdBegin, so it is never negative. For example, a start of 09:00 and a solution at
            // 10:30 give 90. Because this is a projection, the expression is translated into the
            // query, so it must stay translatable by Entity Framework Core.
            _ = CreateProjection<THeChronos, PerformedTaskItem>()
                .ForMember(opt => opt.Id,
                        opt => opt.MapFrom(s => s.AnId))
                .ForMember(opt => opt.CalendarQId,
                        opt => opt.MapFrom(s => s.AnCalendarQId ?? 0))
                .ForMember(opt => opt.Customer,
                        opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Case,
                        opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(opt => opt.Date,
                        opt => opt.MapFrom(s => s.AdBegin))
                .ForMember(opt => opt.DocType,
                        opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.Description,
                        opt => opt.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.Note,
                        opt => opt.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.Time,
                        opt => opt.MapFrom(s =>
                            (s.AdDateOfSolution.HasValue && s.AdDateOfSolution.Value > s.AdBegin 
                            ? (decimal) (s.AdDateOfSolution.Value - s.AdBegin).TotalMinutes
                            : 0)))
                .ForMember(opt => opt.Type,
                        opt => opt.MapFrom(s => s.AcType))
                .ForMember(opt => opt.Points, opt => opt.Ignore())
                .ForMember(opt => opt.IsInvoiced, opt => opt.Ignore())
                .ForMember(opt => opt.AnNo, opt => opt.Ignore())
                .ForMember(opt => opt.Item, opt => opt.Ignore())
                .ForMember(opt => opt.LinkedTaskItem, opt => opt.Ignore())
                .ForMember(opt => opt.LinkedTaskItemName, opt => opt.Ignore())
                .ForMember(opt => opt.InvoiceNumber, opt => opt.Ignore())
                .ForMember(opt => opt.InvoiceDate, opt => opt.Ignore());

            // The invoice lines of the performed tasks, under the columns SaveChronosItems writes
            // them to; no column carries the invoice date.
            _ = CreateProjection<THeChronosItem, PerformedTaskChronosItemModel>()
                .ForMember(opt => opt.PerformedTaskChronosItemId,
                        opt => opt.MapFrom(s => s.AnId))
                .ForMember(opt => opt.InvoiceId,
                        opt => opt.MapFrom(s => s.AcLinkDoc))
                .ForMember(opt => opt.InvoiceTotalAmount,
                        opt => opt.MapFrom(s => s.AnBalance ?? 0))
                .ForMember(opt => opt.UserId,
                        opt => opt.MapFrom(s => s.AnUserIns ?? 0))
                .ForMember(opt => opt.ParticipantId,
                        opt => opt.MapFrom(s => s.AnIdToDo))
                .ForMember(opt => opt.InvoiceDate, opt => opt.Ignore());

            // Status codes are exposed together with their display names.
            _ = CreateProjection<THeCostDrvStatus, CostDrvStatus>()
                .ForMember(opt => opt.Status,
                        opt => opt.MapFrom(d => d.AcStatus))
                .ForMember(opt => opt.Name,
                        opt => opt.MapFrom(d => d.AcName))
                .ForMember(opt => opt.AcActive, opt => opt.Ignore());

            #endregion Журнал учета работ

            #region Подробный список отработанных часов

            // The background colour is stored as a number and converted to a hex string with
            // ToHexColor. Every other member is copied under the same name.
            _ = CreateProjection<OpenRecordsQuery, TimeRecord>()
                .ForMember(opt => opt.AnQId,
                        opt => opt.MapFrom(s => s.AnQId))
                .ForMember(opt => opt.Worker,
                        opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(opt => opt.DateStart,
                        opt => opt.MapFrom(s => s.AdDateStart))
                .ForMember(opt => opt.DateEnd,
                        opt => opt.MapFrom(s => s.AdDateEnd))
                .ForMember(opt => opt.TypeName,
                        opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.Type,
                        opt => opt.MapFrom(s => s.AcType2))
                .ForMember(opt => opt.Icon,
                        opt => opt.MapFrom(s => s.AcIconName))
                .ForMember(opt => opt.ColorBackground,
                        opt => opt.MapFrom(s => s.AnColorBack.ToHexColor()))
                .ForMember(opt => opt.CalendarId,
                        opt => opt.MapFrom(s => s.AcCalendarId))
                .ForMember(opt => opt.Date,
                        opt => opt.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.AnId, opt => opt.Ignore())
                .ForMember(opt => opt.Department, opt => opt.Ignore())
                .ForMember(opt => opt.IsHoliday, opt => opt.Ignore())
                .ForMember(opt => opt.ColorText, opt => opt.Ignore())
                .ForMember(opt => opt.Finished, opt => opt.Ignore())
                .ForMember(opt => opt.Note, opt => opt.Ignore())
                .ForMember(opt => opt.TimeStart, opt => opt.Ignore())
                .ForMember(opt => opt.TimeEnd, opt => opt.Ignore())
                .ForMember(opt => opt.SaveManualRecord, opt => opt.Ignore())
                .ForMember(opt => opt.IsAbsence, opt => opt.Ignore())
                .ForMember(opt => opt.WorkingSaturday, opt => opt.Ignore())
                .ForMember(opt => opt.WorkingSunday, opt => opt.Ignore())
                .ForMember(opt => opt.DayOff, opt => opt.Ignore())
                .ForMember(opt => opt.Operation, opt => opt.Ignore())
                .ForMember(opt => opt.Workers, opt => opt.Ignore())
                .ForMember(opt => opt.CostDrv, opt => opt.Ignore())
                .ForMember(opt => opt.Status, opt => opt.Ignore())
                .ForMember(opt => opt.Location, opt => opt.Ignore());

            #endregion Подробный список отработанных часов

            #endregion Работы

            #region Стоимости

            // A cost centre is written back from the contract (CostDrvService's create and update):
            // each member to the column the forward map (MapReportsCostDriversAndParams) reads it
            // from. A null SuprCostDrv is
            // written as an empty string.
            _ = CreateMap<PaCostDrv, THeCostDrv>(MemberList.None)
                .ForMember(opt => opt.AcCostDrv,
                        opt => opt.MapFrom(d => d.CostDrv))
                .ForMember(opt => opt.AcName,
                        opt => opt.MapFrom(d => d.Name))
                .ForMember(opt => opt.AdDateStart,
                        opt => opt.MapFrom(d => d.DateStart))
                .ForMember(opt => opt.AdDateEnd,
                        opt => opt.MapFrom(d => d.DateEnd))
                .ForMember(opt => opt.AcConsignee,
                        opt => opt.MapFrom(d => d.Consignee))
                .ForMember(opt => opt.AcClassif,
                        opt => opt.MapFrom(d => d.Classif))
                .ForMember(opt => opt.AcStatus,
                        opt => opt.MapFrom(d => d.Status))
                .ForMember(opt => opt.AcNote,
                        opt => opt.MapFrom(d => d.Note))
                .ForMember(opt => opt.AcDept,
                        opt => opt.MapFrom(d => d.Department))
                .ForMember(opt => opt.AcSuprCostDrv,
                        opt => opt.MapFrom(d => d.SuprCostDrv ?? string.Empty))
                .ForMember(opt => opt.CostDrvTmNavigation,
                        opt => opt.MapFrom(d => d.CostDrvTmAdditionalFields))
                .ForMember(opt => opt.AnClerk,
                        opt => opt.MapFrom(d => d.ResponsiblePersonId));

            #endregion Стоимости

            #endregion Раздел биллинга

            #region Раздел CRM

            #region Обработка обращений

            // Evaluation entries expose the appraiser code, the appraiser's description and the
            // evaluation text, and the record id is exposed as AnQId.
            _ = CreateMap<ThrPrsnjobEvalPos, Evaluation>()
                .ForMember(opt => opt.AnQId,
                        opt => opt.MapFrom(s => s.anQId))
                .ForMember(opt => opt.Appraiser,
                        opt => opt.MapFrom(s => s.acAppraiser))
                .ForMember(opt => opt.DescApp,
                        opt => opt.MapFrom(s => s.acDescApp))
                .ForMember(opt => opt.Description,
                        opt => opt.MapFrom(s => s.acDescription))
                .ForMember(opt => opt.Worker, opt => opt.MapFrom(s => s.acWorker))
                .ForMember(opt => opt.JobId, opt => opt.MapFrom(s => s.anjobID))
                .ForMember(opt => opt.Period, opt => opt.MapFrom(s => s.acPeriod))
                .ForMember(opt => opt.SetEval, opt => opt.MapFrom(s => s.acSetEval))
                .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.acType))
                .ForMember(opt => opt.SetEval2, opt => opt.MapFrom(s => s.acSetEval2))
                .ForMember(opt => opt.Type2, opt => opt.MapFrom(s => s.acType2))
                .ForMember(opt => opt.Ponder, opt => opt.MapFrom(s => s.anPonder))
                .ForMember(opt => opt.Points, opt => opt.MapFrom(s => s.anPoints))
                .ForMember(opt => opt.IntId, opt => opt.MapFrom(s => s.anIntId))
                .ForMember(opt => opt.ParId, opt => opt.MapFrom(s => s.anParId))
                .ForMember(opt => opt.Updated, opt => opt.Ignore());

            #endregion Обработка обращений

            #endregion Раздел CRM
        }
    }
}
