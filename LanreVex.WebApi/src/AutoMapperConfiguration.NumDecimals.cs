using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
    protected int pNumDecimals = 2;

    partial void MapNumDecimalsPlaceholder()
    {

    }
}
