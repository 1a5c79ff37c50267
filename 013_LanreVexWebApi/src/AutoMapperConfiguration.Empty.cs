using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
    }
}
