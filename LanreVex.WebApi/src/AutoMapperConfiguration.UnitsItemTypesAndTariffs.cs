using System;
using System.Web;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

/// <summary>
/// The profile name passed to the base is the name AutoMapper registers this profile under.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    partial void MapUnitsItemTypesAndTariffs()
    {
        // Maps the measurement-unit record to the API contract; members not named here map only by
        // AutoMapper's same-name convention.
        CreateMap<THeSetUm, PaMeasurementUnit>()
            .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.InterCode, opt => opt.MapFrom(s => s.AcInterUm))
            ;

        // MeasurementUnitController.Create writes the unit back under the columns the map above
        // reads.
        CreateMap<PaMeasurementUnit, THeSetUm>(MemberList.None)
            .ForMember(s => s.AcUm, opt => opt.MapFrom(s => s.Id))
            .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
            .ForMember(s => s.AcInterUm, opt => opt.MapFrom(s => s.InterCode))
            ;

        // The item-type code feeds both Id and the composite Name.
        CreateMap<THeSetItemType, PaSetItemType>()
            .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName + (String.IsNullOrEmpty(s.AcSetOfItem) ? "" : " - " + s.AcSetOfItem)))
            .ForMember(s => s.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(s => s.FullView, opt => opt.Ignore())
            ;

        // SetItemTypeController.Create: Name is the plain name here, as Update stores it.
        CreateMap<PaSetItemType, THeSetItemType>(MemberList.None)
            .ForMember(s => s.AcSetOfItem, opt => opt.MapFrom(s => s.Id))
            .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
            .ForMember(s => s.AcType, opt => opt.MapFrom(s => s.Type))
            ;

        // Customs tariffs: contract and table share the column names.
        CreateMap<THeSetCustTariff, PaCustTariff>()
            .ReverseMap();

    }
}
