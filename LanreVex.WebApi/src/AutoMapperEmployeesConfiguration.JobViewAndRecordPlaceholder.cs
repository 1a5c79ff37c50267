/*
 * Supplies the body of a partial method on the AutoMapper employee profile; the body registers no
 * maps, so calling it leaves the profile unchanged.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;
public partial class AutoMapperEmployeesConfiguration : Profile
{
    partial void MapJobViewAndRecordPlaceholder()
    {

        #region VHrPrsnjobView -> v2.EmployeeJob

        #endregion

        #region v2.EmployeeJob -> THrPrsnJob


        #endregion        

    }
}
