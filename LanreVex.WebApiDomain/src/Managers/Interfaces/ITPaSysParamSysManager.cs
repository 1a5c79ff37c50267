/*
 * Exposes TPaSysParamSys rows as an IQueryable alongside single-result reads for collation,
 * encryption data and localization. SetMFAParams reports its outcome as a bool.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamSysManager
    {
        IQueryable<TPaSysParamSys> Get();
        /// <summary>
        /// Returns a DatabaseCollationResponse object rather than rows, unlike Get.
        /// </summary>
        DatabaseCollationResponse GetCollation();

        /// <summary>
        /// The only member here that takes a user id; the result is an EncDataResult.
        /// </summary>
        EncDataResult GetEncData(int anUserId);

        bool SetMFAParams(MFASysParamSysFields fields);

        string GetLocalization();
    }
}
