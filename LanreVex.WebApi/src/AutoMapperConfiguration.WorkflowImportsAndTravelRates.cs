using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using System;


namespace LanreVex.WebApi
{
    /// <summary>
    /// Profile picked up by AutoMapper; all maps are registered once, in the constructor.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {

        #region |   Workflow   |
        #region "--- Constructor ---"

        partial void MapWorkflowImportsAndTravelRates()
        {
            // Marked crosses the boundary as a flag, not a bool; BooleanHelper.BooleanToFlag and
            // FlagToBoolean must stay inverse so a value read and written back keeps its meaning.
            CreateMap<ImportMailboxData, LanreVex.WFApi.Contracts.ImportMailbox>()
                .ForMember(d => d.AcMarked, o => o.MapFrom(s =>BooleanHelper.BooleanToFlag(s.Marked)))
                .ForMember(d => d.AcName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.AcSubject, o => o.MapFrom(s => s.Subject))
                .ForMember(d => d.AcIcon, o => o.MapFrom(s => s.Icon));

            // The mailboxes to import, through the member maps AutoMapperConfiguration holds for them.
            var memberMaps = new MemberMaps();
            CreateMap<LanreVex.WFApi.Contracts.ImportMailbox, ImportMailboxData>()
                .ForMember(d => d.Marked, memberMaps.MapImportMarked)
                .ForMember(d => d.Name, memberMaps.MapImportName)
                .ForMember(d => d.Subject, memberMaps.MapImportSubject)
                .ForMember(d => d.Icon, memberMaps.MapImportIcon);

            // This map and the next are hand-written mirrors; a field renamed on one side must be
            // changed in both, since convention mapping cannot pair the prefixed names like AcName
            // with Name.
            CreateMap<LanreVex.WFApi.Contracts.ImportWorkflowDefinition, ImportWorkflowDefinitionData >()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Note, o => o.MapFrom(s => s.AcNote))
                .ForMember(d => d.BuildNo, o => o.MapFrom(s => s.AnBuildNo))
                .ForMember(d => d.Marked, o => o.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMarked)));


            CreateMap<ImportWorkflowDefinitionData, LanreVex.WFApi.Contracts.ImportWorkflowDefinition>()
                .ForMember(d => d.AcName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.AcNote, o => o.MapFrom(s => s.Note))
                .ForMember(d => d.AnBuildNo, o => o.MapFrom(s => s.BuildNo))
                .ForMember(d => d.AcMarked, o => o.MapFrom(s => BooleanHelper.BooleanToFlag(s.Marked)));

            CreateMap<LanreVex.WFApi.Contracts.WorkflowDefinitionGroup, ImportWorkflowDefinitionGroup>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Group, o => o.MapFrom(s => s.AcGroup));

            CreateMap<ImportCodebooksLocaization, LanreVex.WFApi.Contracts.CodebooksLocaization>()
                .ForMember(d => d.AcForLocalization, o => o.MapFrom(s => s.Localization))
                .ReverseMap();


            CreateMap < LanreVex.WFApi.Contracts.GetImportWorkDefinitionResponse, ImportWorkDefinitionResponse> ()
           .ForMember(d => d.WorkflowDefinitionGroup, o => o.MapFrom(s => s.TbWorkflowDefinitionGroup))
           .ForMember(d => d.Localization, o => o.MapFrom(s => s.TbLocalization));

            CreateMap<LanreVex.WFApi.Contracts.GetImportClassificationResponse, ImportClassificationResponse>()
                .ForMember(d => d.ClassificationGroup, o => o.MapFrom(s => s.TbClassificationGroup))
                .ForMember(d => d.Localization, o => o.MapFrom(s => s.TbLocalization));

            CreateMap<LanreVex.WFApi.Contracts.ImportClassificationGroup, ClassificationGroup>();

            CreateMap<ClassificationImport, Classification>()
                .IgnoreAllNonExisting();

            CreateMap<Classification, ClassificationImport>();

            CreateMap<TPaWorkflowDefinition, PaWorkflowDefinition>()
                .ForMember(d => d.Id, memberMaps.MapWorkflowDefinitionId)
                .ForMember(d => d.Workflow, memberMaps.MapWorkflowDefinitionWorkflow)
                .ForMember(d => d.Name, memberMaps.MapWorkflowDefinitionName)
                .ForMember(d => d.Note, memberMaps.MapWorkflowDefinitionNote)
                .ForMember(d => d.Identify, memberMaps.MapWorkflowDefinitionIdentify);

            CreateMap<TPaWorkflowDefinition, WorkflowDefinitionListItem>()
                .ForMember(d => d.Id, memberMaps.MapWorkflowListItemId)
                .ForMember(d => d.Name, memberMaps.MapWorkflowListItemName)
                .ForMember(d => d.Note, memberMaps.MapWorkflowListItemNote)
                .ForMember(d => d.Identify, memberMaps.MapWorkflowListItemIdentify);

            // Value is filled from AnPriceTo only; there is no AnPriceAbove mapping in this pair.
            CreateMap<ImportDailyWage, ImportDailyWageData>()
                .ForMember(d => d.DailyWage, o => o.MapFrom(s => s.AcDailyAllow))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.AnPriceTo))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.AcCurrency))
                .ForMember(d => d.Marked, o => o.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMarked)));

            CreateMap<ImportDailyWageData, ImportDailyWage>()
                .ForMember(d => d.AcDailyAllow, o => o.MapFrom(s => s.DailyWage))
                .ForMember(d => d.AcName, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.AnPriceTo, o => o.MapFrom(s => s.Value))
                .ForMember(d => d.AcCurrency, o => o.MapFrom(s => s.Currency))
                .ForMember(d => d.AcMarked, o => o.MapFrom(s => BooleanHelper.BooleanToFlag(s.Marked)));

            // Reading from the record copies adDate as stored, while the reverse map truncates it,
            // so a round trip can change the time part but never the day.
            CreateMap<THrSetTrvlDa, DailyWageValue>()
                .ForMember(d => d.QId, o => o.MapFrom(s => s.anQId))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.adDate))
                .ForMember(d => d.PriceTo, o => o.MapFrom(s => s.anPriceTo))
                .ForMember(d => d.PriceAbove, o => o.MapFrom(s => s.anPriceAbove))
                .ForMember(d => d.DailyAllow, o => o.MapFrom(s => s.acDailyAllow))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.acCurrency));

            // Keeps only the calendar day of Date before it reaches adDate, so two values on the
            // same day always carry the same stored date; a null Date maps to null rather than to
            // a default date.
            CreateMap<DailyWageValue, THrSetTrvlDa>()
                .ForMember(d => d.anQId, o => o.MapFrom(s => s.QId))
                .ForMember(d => d.adDate, o => o.MapFrom(s => s.Date.HasValue? (DateTime?)s.Date.Value.Date : null))
                .ForMember(d => d.anPriceTo, o => o.MapFrom(s => s.PriceTo))
                .ForMember(d => d.anPriceAbove, o => o.MapFrom(s => s.PriceAbove))
                .ForMember(d => d.acDailyAllow, o => o.MapFrom(s => s.DailyAllow))
                .ForMember(d => d.acCurrency, o => o.MapFrom(s => s.Currency))
                .IgnoreAllNonExisting();

            CreateMap<THrSetTrvlKm, Mileage>()
                .ForMember(d => d.QId, o => o.MapFrom(s => s.anQId))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.adDate))
                .ForMember(d => d.PriceTo, o => o.MapFrom(s => s.anPriceTo))
                .ForMember(d => d.Km, o => o.MapFrom(s => s.anKm))
                .ForMember(d => d.PriceAbove, o => o.MapFrom(s => s.anPriceAbove))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.acCurrency));

            // Outbound dates are cut to midnight with .Date, so a time of day sent by a client is
            // never stored; null stays null. Example: 2024-03-05 14:30 is stored as 2024-03-05
            // 00:00.
            CreateMap<Mileage, THrSetTrvlKm>()
                .ForMember(d => d.anQId, o => o.MapFrom(s => s.QId))
                .ForMember(d => d.adDate, o => o.MapFrom(s => s.Date.HasValue ? (DateTime?)s.Date.Value.Date : null))
                .ForMember(d => d.anPriceTo, o => o.MapFrom(s => s.PriceTo))
                .ForMember(d => d.anKm, o => o.MapFrom(s => s.Km))
                .ForMember(d => d.anPriceAbove, o => o.MapFrom(s => s.PriceAbove))
                .ForMember(d => d.acCurrency, o => o.MapFrom(s => s.Currency))
                .IgnoreAllNonExisting();

        }
        #endregion
    }
    #endregion
}
