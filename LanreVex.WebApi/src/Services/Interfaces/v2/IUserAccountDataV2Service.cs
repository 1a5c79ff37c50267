/*
 * Reads a user's settings and info by qId, default settings with no user argument, and a paged
 * user list from a filter.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountDataV2Service
    {
        UserSettings GetUserSettings(int qId);
        UserSettings GetDefaultUserSettings();
        UserInfo GetUserInfo(int qId);
        PagedResult<UserListItem> GetUserList(UserListFilter dto);
    }
}
