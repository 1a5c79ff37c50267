using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApiDomain.Models;



namespace LanreVex.WebApi
{
    public partial class AutoMapperPOCConfiguration : Profile
    {
        /// <summary>
        /// Registers every map when the profile is built. An unmapped destination member fails
        /// configuration validation only if it is run.
        /// </summary>
        partial void MapActs()
        {

            #region ReceivedBill





            #endregion ReceivedBill
            #region Akt 

            // Act header from a movement record. Unlike the received bill map, the organization,
            // client and manager navigations are read without null checks, so each must be loaded
            // (for example with Include) before mapping; a missing creator gives an empty name.
            // Side 1 is shown as "Расход", -1 as "Приход", any other value as an empty string.
            CreateMap<THeMove, CabAktHeaderDto>()

                .ForMember(d => d.OrganizationDto, o => o.MapFrom(s => new AktOrganizationDto
                {
                    OrganizationId = s.AnSiteCrrnt,
                    Name = string.IsNullOrEmpty(s.AnSiteCrrntNavigation.AcName2) ? string.Empty : s.AnSiteCrrntNavigation.AcName2.Trim(),
                    INN = s.AnSiteCrrntNavigation.AcINN,
                    KPP = s.AnSiteCrrntNavigation.AcKPP,
                }))

                .ForMember(d => d.ClientDto, o => o.MapFrom(s => new AktContragentDto
                {
                    ContragentId = s.AnSubjInitiator,
                    Name = s.AcSubjInitiatorNavigation.AcName2,
                    INN = s.AcSubjInitiatorNavigation.AcINN,
                    Address = s.AcSubjInitiatorNavigation.AcAddrYr,

                }))

               .ForMember(d => d.ManagerInfoDto, o => o.MapFrom(s => new AktManagerInfoDto
               {
                   Post = s.AanReceiverNavigation.AcPost,
                   FIO = s.AanReceiverNavigation.AcName2
               }))

                .ForMember(d => d.AktId, o => o.MapFrom(s => s.AnMove))
                .ForMember(d => d.DocNo, o => o.MapFrom(s => s.AcDoc1))
                .ForMember(d => d.DocDate, o => o.MapFrom(s => s.AdDateDoc1))
                .ForMember(d => d.DateRec, o => o.MapFrom(s => s.AdDateRec))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.AnCurrStatus))
                .ForMember(d => d.CloseMonthId, o => o.MapFrom(s => s.AnLockRecord))


                // Сторона
                .ForMember(d => d.Side, o => o.MapFrom(s => s.AnSide))
                .ForMember(d => d.SideText, o => o.MapFrom(s => s.AnSide == 1 ? "Расход" : s.AnSide == -1 ? "Приход" : string.Empty))

                // Создатель
                .ForMember(d => d.UserIns, o => o.MapFrom(s => s.AnUserInsNavigation.AcWorker))

               .AfterMap((s, d) =>
               {
                   // Repeats the UserIns member mapping; a header loaded without that navigation
                   // yields an empty name.
                   d.UserIns = s.AnUserInsNavigation?.AcWorker ?? string.Empty;
                   // Built from the destination after member mapping, so it shows the mapped Side,
                   // Status and CloseMonthId, e.g. "Сторона = 1; Текущее состояние = 2; Закрытый
                   // месяц = 0".
                   d.Message = $"Сторона = {d.Side}; Текущее состояние = {d.Status}; Закрытый месяц = {d.CloseMonthId}";
                   // Runs after every member mapping, so whatever Vat the profile would otherwise
                   // fill is overwritten with 0 for every act header.
                   d.Vat = 0;
               })
;

            // Ответственный цех
            CreateMap<THeMove, AktResponsibleDepartmentDto>()
                .ReverseMap();

            // Получатель Документ
            CreateMap<THeMove, AktDocDto>();

            // Связанный Документ
            CreateMap<THeMove, AktOutcomingOrderDto>();

            // Заявка поставщику
            CreateMap<THeMove, AktIncomingOrderFromProviderDto>()
                .ForMember(s => s.IncomingOrderFromProviderId, o => o.MapFrom(s => s.AnMove))
                .ForMember(ss => ss.Date, o => o.MapFrom(s => s.AdDateDoc1))
                .ForMember(s => s.Number, o => o.MapFrom(s => s.AcDoc1))
                .ForMember(cdnp => cdnp.DeliveryPlace, o => o.MapFrom(s => s.AcParityPost))
                .ForMember(cdsp => cdsp.DeliveryDate, o => o.MapFrom(s => s.AdDateDoc2))
                .ReverseMap()
                ;

            // Подразделение
            CreateMap<THeMove, AktDepartmentDto>()
                .ForMember(cdd => cdd.DepartmentId, o => o.MapFrom(s => s.AcDept));

            // Получатель Отдел
            CreateMap<THeMove, AktReceiverDepartmentDto>();

            // Причина ответственности по накладной на перемещение
            CreateMap<THeMove, AktReasonOfResponsibilityMovementDto>();

            // Причина ответственности по накладной на списание
            CreateMap<THeMove, AktReasonOfResponsibilityWriteOffDto>();

            // Причина ответственности по точечной корректровке
            CreateMap<THeMove, AktReasonOfResponsibilityPointCorrectionDto>()
                ;

            // Тип накладной
            CreateMap<THeMove, AktDocTypeDto>();

            // Отправитель Документ
            CreateMap<THeMove, AktSenderCartDocDto>();
            // Получатель Документ
            CreateMap<THeMove, ReceiverCartDocDto>();

            // No member rules are given, so AutoMapper matches members only by name in both
            // directions.
            CreateMap<VPaSetDiscountCard, AktSenderCartDto>()
                .ReverseMap();

            // Основной номер Причина ответственности
            CreateMap<THeMove, AktResponsibilityReasonNumberDto> ()
                .ForMember(d => d.AktResponsibilityReasonNumberId, o => o.MapFrom(s => s.AnMove))
                .ReverseMap()
                ;

            // Связанный номер Причина ответственности
            CreateMap<THeMove, AktResponsibilityReasonLinkedNumberDto>();

            // Основная дата Причина ответственности
            CreateMap<THeMove, AktResponsibilityReasonDateDto>();

            // Связанная дата Причина ответственности
            CreateMap<THeMove, AktResponsibilityReasonLinkedDateDto>();

            // Номер Причины ответственности
            CreateMap<TLeMove, AktResponsibilitReasonNumberDetailDto>()
                .ForMember(s => s.AcDoc1, s => s.MapFrom(x => x.NavLineMovesNavigation != null ? x.NavLineMovesNavigation.AcDoc1 : string.Empty))
                ;

            // Дата Причины ответственности
            CreateMap<TLeMove, AktResponsibilityReasonDateDetailDto>()
                .ForMember(s => s.AdDateDoc1, s => s.MapFrom(x => x.NavLineMovesNavigation != null ? x.NavLineMovesNavigation.AdDateDoc1 : (DateTime?)null))
                .ForMember(s => s.AdDateDoc2, s => s.MapFrom(x => x.NavLineMovesNavigation != null ? x.NavLineMovesNavigation.AdDateDoc2 : (DateTime?)null))
                ;

            // Внутренняя накладная
            CreateMap<THeMove, AktInternalInvoiceDto>()
                .ForMember(d => d.InternalInvoiceId, o => o.MapFrom(s => s.AcDoc2))
                ;

            // Код локализации
            CreateMap<THeMove, AktLocalizationCodeDto>();

            // Matched by member name only. This works only while PreviousStatusDto member names
            // agree with THeMove.
            CreateMap<THeMove, PreviousStatusDto>();

            // The document type label comes from AcDocType, as in ReceivedBillDocType, but this
            // map has no reverse.
            CreateMap<VPaSetDocType, AktDocTypeDto>()
                .ForMember(s => s.Label, o => o.MapFrom(s => s.AcDocType))
                ;

            // Row id comes from AnLine, and the remaining members are matched by name. This map
            // has no reverse.
            CreateMap<TLeMove, AktDetailDto>()
                .ForMember(d => d.DetailRowId, o => o.MapFrom(s => s.AnLine))
                ;
        }
        #endregion Akt

    }
}
