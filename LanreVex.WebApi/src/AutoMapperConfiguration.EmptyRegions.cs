using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WFApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        #region Variables

        #endregion

        #region Properties

        #endregion

        #region Constructors

        #endregion

        #region Publish / Subscribe

        #endregion

        #region Event Handlers

        #endregion

        #region Methods

        #endregion

        #region Helper Methods

        #endregion

        #region Commands

        #endregion

        #region Delegates

        #endregion
        #region Background Workers

        #endregion

        #region Static Methods        

        #endregion
    }
}
