/*
 * Extends IBaseManager for THeSetSubjContact with lookups by int id or username, a paged user
 * list, and per-user language storage.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjContactManager : IBaseManager<THeSetSubjContact>
    {
        THeSetSubjContact GetById(int id);
        THeSetSubjContact GetByUsername(string userName);
        PagedResult<THeSetSubjContact> Get(SELTATIXUserListRequest data);
        void SaveLanguage(int userId, string language);
        string GetLanguage(int userId);
    }
}
