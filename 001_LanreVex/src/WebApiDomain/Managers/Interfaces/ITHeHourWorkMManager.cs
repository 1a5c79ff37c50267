/*
 * Declares THeSetHourWorkM access: reading a TaHourWorkM model by code, reading the stored row by
 * integer anQid, saving a model with the acting user's id, and paging TaHourWorkMShort summaries.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeHourWorkMManager
    {
        TaHourWorkM GetByAcCode(
            string acCode);

        THeSetHourWorkM GetByAnQid(
            int anQid);

        THeSetHourWorkM Save(
            TaHourWorkM model,
            int userId  
            );

        PagedResult<TaHourWorkMShort> GetPagedResult(
            TaHourWorkMRequest request
        );
    }
}
