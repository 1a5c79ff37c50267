using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile for VHeOrder to PaOrder. Members not configured here map by matching name, so
/// a renamed property on either side silently stops mapping.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    partial void MapOrderViewPlaceholder()
    {
    }
}
