using System.Linq;

using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Models.ThrMvc.Enums;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Every map here is made with CreateProjection, so it serves query projection only and not
        /// in-memory Map calls. Each MapFrom expression therefore becomes part of the database
        /// query.
        /// </summary>
        private void Maps40()
        {
            #region Раздел биллинга

            #region Работы

            #region Журнал учета работ

            // The duration is in minutes and is 0 when AdDateOfSolution is null or not after
            // AdBegin, so it is never negative. For example, a start of 09:00 and a solution at
            // 10:30 give 90. Because this is a projection, the expression is translated into the
            // query, so it must stay translatable by Entity Framework Core.
            _ = CreateProjection<THeChronos, PerformedTaskItem>()
                .ForMember(opt => opt.WorkId,
                        opt => opt.MapFrom(s => s.AnId))
                .ForMember(opt => opt.ProviderId,
                        opt => opt.MapFrom(s => s.AnCalendarQId ?? 0))
                .ForMember(opt => opt.Subject,
                        opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.CostDrv,
                        opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(opt => opt.WorkDateTime,
                        opt => opt.MapFrom(s => s.AdBegin))
                .ForMember(opt => opt.SetOf,
                        opt => opt.MapFrom(s => s.AcSetOf))
                .ForMember(opt => opt.Descr,
                        opt => opt.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.Note,
                        opt => opt.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.WorkDuration,
                        opt => opt.MapFrom(s =>
                            (s.AdDateOfSolution.HasValue && s.AdDateOfSolution.Value > s.AdBegin 
                            ? (decimal) (s.AdDateOfSolution.Value - s.AdBegin).TotalMinutes
                            : 0)))
                .ForMember(opt => opt.WorkCost,
                        opt => opt.Ignore());

            // Status codes are exposed together with their display names.
            _ = CreateProjection<THeCostDrvStatus, CostDrvStatus>()
                .ForMember(opt => opt.Status,
                        opt => opt.MapFrom(d => d.AcStatus))
                .ForMember(opt => opt.StatusName,
                        opt => opt.MapFrom(d => d.AcName));

            #endregion Журнал учета работ

            #region Подробный список отработанных часов

            // The background colour is stored as a number and converted to a hex string with
            // ToHexColor. Every other member is copied under the same name.
            _ = CreateProjection<OpenRecordsQuery, TimeRecord>()
                .ForMember(opt => opt.AnQId,
                        opt => opt.MapFrom(s => s.AnQId))
                .ForMember(opt => opt.AcWorker,
                        opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(opt => opt.AdDateStart,
                        opt => opt.MapFrom(s => s.AdDateStart))
                .ForMember(opt => opt.AdDateEnd,
                        opt => opt.MapFrom(s => s.AdDateEnd))
                .ForMember(opt => opt.AcName,
                        opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcType2,
                        opt => opt.MapFrom(s => s.AcType2))
                .ForMember(opt => opt.AcIconName,
                        opt => opt.MapFrom(s => s.AcIconName))
                .ForMember(opt => opt.AcColorBack,
                        opt => opt.MapFrom(s => s.AnColorBack.ToHexColor()))
                .ForMember(opt => opt.AcCalendarId,
                        opt => opt.MapFrom(s => s.AcCalendarId))
                .ForMember(opt => opt.AdDate,
                        opt => opt.MapFrom(s => s.AdDate));

            #endregion Подробный список отработанных часов

            #endregion Работы

            #region Стоимости

            // WriteOffAccount keeps only subject rows of type WriteOffAccounts, and an empty list
            // results when there are none. CostDrvUser turns the numeric user ids into strings. A
            // missing superior cost centre becomes an empty string rather than null.
            _ = CreateProjection<THeCostDrv, PaCostDrv>()
                .ForMember(opt => opt.ResponsiblePersonId,
                        opt => opt.MapFrom(d => d.AnClerk))
                .ForMember(opt => opt.DateStart,
                        opt => opt.MapFrom(d => d.AdBeg))
                .ForMember(opt => opt.DateEnd,
                        opt => opt.MapFrom(d => d.AdEnd))
                .ForMember(opt => opt.CostDrv,
                        opt => opt.MapFrom(d => d.AcCostDrv))
                .ForMember(opt => opt.Name,
                        opt => opt.MapFrom(d => d.AcDescr))
                .ForMember(opt => opt.Status,
                        opt => opt.MapFrom(d => d.AcStatus))
                .ForMember(opt => opt.Classif,
                        opt => opt.MapFrom(d => d.AcType))
                .ForMember(opt => opt.Consignee,
                        opt => opt.MapFrom(d => d.SetSubjContactNavigation.AcTitle))
                .ForMember(opt => opt.Note,
                        opt => opt.MapFrom(d => d.AcNote))
                .ForMember(opt => opt.SuprCostDrv,
                        opt => opt.MapFrom(d => d.AcFlCostDrv ?? string.Empty))
                .ForMember(opt => opt.CostDrvTmAdditionalFields,
                        opt => opt.MapFrom(d => d.CostDrvTmNavigation))
                .ForMember(opt => opt.WriteOffAccount,
                        opt => opt.MapFrom(d => d.CostDrvTmSubj
                            .Where(x => x.AcSubjType == PaTmCostDrvSubjType.WriteOffAccounts)
                            .Select(x => x.AcSubject)
                            .ToList()))
                .ForMember(opt => opt.CostDrvUser,
                        opt => opt.MapFrom(d => d.CostDrvTmUsers
                            .Select(x => x.AnUserId.ToString())
                            .ToList()));

            // In the reverse direction, the whole PaCostDrv value goes into AcConsignee, while the
            // forward projection reads Consignee from the contact's AcTitle, so the two directions
            // do not round-trip. A null SuprCostDrv is written as an empty string, matching the
            // forward default.
            _ = CreateProjection<PaCostDrv, THeCostDrv>()
                .ForMember(opt => opt.AcCostDrv,
                        opt => opt.MapFrom(d => d.CostDrv))
                .ForMember(opt => opt.AcDescr,
                        opt => opt.MapFrom(d => d.Name))
                .ForMember(opt => opt.AdBeg,
                        opt => opt.MapFrom(d => d.DateStart))
                .ForMember(opt => opt.AdEnd,
                        opt => opt.MapFrom(d => d.DateEnd))
                .ForMember(opt => opt.AcConsignee,
                        opt => opt.MapFrom(d => d.Consignee))
                .ForMember(opt => opt.AcType,
                        opt => opt.MapFrom(d => d.Classif))
                .ForMember(opt => opt.AcStatus,
                        opt => opt.MapFrom(d => d.Status))
                .ForMember(opt => opt.AcNote,
                        opt => opt.MapFrom(d => d.Note))
                .ForMember(opt => opt.AcFlCostDrv,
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
            // evaluation text, and the record id is exposed as CalendarQId.
            _ = CreateProjection<ThrPrsnjobEvalPos, Evaluation>()
                .ForMember(opt => opt.CalendarQId,
                        opt => opt.MapFrom(s => s.anQId))
                .ForMember(opt => opt.Appraiser,
                        opt => opt.MapFrom(s => s.acAppraiser))
                .ForMember(opt => opt.DescAppraiser,
                        opt => opt.MapFrom(s => s.acDescApp))
                .ForMember(opt => opt.Evaluation,
                        opt => opt.MapFrom(s => s.acDescription));

            #endregion Обработка обращений

            #endregion Раздел CRM
        }
    }
}
