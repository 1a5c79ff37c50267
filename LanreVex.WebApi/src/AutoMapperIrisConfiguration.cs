/*
 * Registers AutoMapper mappings from the TPaSysIris and TPaSysIrisItem entities to their Iris
 * contract models, copying prefixed source fields onto plainly named targets.
 */
using AutoMapper;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public class AutoMapperIrisConfiguration : Profile
    {
        public AutoMapperIrisConfiguration()
        {
            // Each ForMember pairs fields whose names differ; target members not listed here fall
            // back to AutoMapper's same-name matching.
            CreateMap<TPaSysIris, Contracts.IrisModel>()
                .ForMember(v => v.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(v => v.HelpContext, opt => opt.MapFrom(s => s.AnHelpContext))
                .ForMember(v => v.Caption, opt => opt.MapFrom(s => s.AcCaption))
                .ForMember(v => v.Description, opt => opt.MapFrom(s => s.AcDescr));

            CreateMap<TPaSysIrisItem, Contracts.IrisItemModel>()
                .ForMember(v => v.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(v => v.AnNo, opt => opt.MapFrom(s => s.AnNo))
                .ForMember(v => v.Caption, opt => opt.MapFrom(s => s.AcCaption))
                .ForMember(v => v.Description, opt => opt.MapFrom(s => s.AcDescr));
        }
    }

}
