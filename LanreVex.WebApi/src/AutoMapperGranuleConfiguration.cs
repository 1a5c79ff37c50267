/*
 * AutoMapper profile that turns SetDocTypeLookupBasic lookup rows into GranuleValueSearchResultDto
 * search results.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public class AutoMapperGranuleConfiguration : Profile
    {
        public AutoMapperGranuleConfiguration()
        {
            // Maps the Ac-prefixed lookup fields to the DTO's unprefixed DocTypeView, DocType and
            // Name.
            CreateMap<SetDocTypeLookupBasic, GranuleValueSearchResultDto>()
                .ForMember(v => v.DocTypeView, opt => { opt.MapFrom(s => s.AcDocTypeView); })
                .ForMember(v => v.DocType, opt => { opt.MapFrom(s => s.AcDocType); })
                .ForMember(v => v.Name, opt => { opt.MapFrom(s => s.AcName); });
        }
    }
}
