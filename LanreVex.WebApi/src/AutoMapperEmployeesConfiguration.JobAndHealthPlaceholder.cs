/*
 * Gives the employees mapping profile a partial method with an empty body, so it registers no
 * maps.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperEmployeesConfiguration : Profile
{
    /// <summary>
    /// An empty body means any call leaves the profile's maps unchanged.
    /// </summary>
    partial void MapJobAndHealthPlaceholder()
    {


    }
}
