/*
 * Contract reading TPaSysParamSys, the database collation, and an EncDataResult for a user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamSysManager
    {
        TPaSysParamSys Get();
        DatabaseCollationResponse GetCollation();
        EncDataResult GetEncData(int anUserId);
    }
}
