using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile; declares no mappings, so adds no education conversions itself.
    /// </summary>
    public partial class AutoMapperEducationConfiguration : Profile
    {
    }
}
