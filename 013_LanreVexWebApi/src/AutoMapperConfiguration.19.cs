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
    partial void Maps19()
    {
        // Maps the measurement-unit record to the API contract; members not named here map only by
        // AutoMapper's same-name convention.
        CreateMap<THeSetUm, PaMeasurementUnit>()
            .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.InterCode, opt => opt.MapFrom(s => s.AcInterUm))
            ;

        // The item-type code feeds both Id and the composite Name.
        CreateMap<THeSetItemType, PaSetItemType>()
            .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName + (String.IsNullOrEmpty(s.AcSetOfItem) ? "" : " - " + s.AcSetOfItem)))
            .ForMember(s => s.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(s => s.FullView, opt => opt.Ignore())
            ;

    }
}
