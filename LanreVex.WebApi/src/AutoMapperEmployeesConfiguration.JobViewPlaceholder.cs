/*
 * Gives the AutoMapper employee profile's partial mapping hook an empty body.
 */
using System;
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// Calls to this hook compile and add no maps to the profile.
        /// </summary>
        partial void MapJobViewPlaceholder()
        {
        }
    }
}
