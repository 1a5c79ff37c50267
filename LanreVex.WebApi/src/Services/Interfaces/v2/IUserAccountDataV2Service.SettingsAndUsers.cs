/*
 * Declares reads of user settings and user info by qId, default settings with no argument, and a
 * paged UserListItem list filtered by UserListFilter.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;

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
