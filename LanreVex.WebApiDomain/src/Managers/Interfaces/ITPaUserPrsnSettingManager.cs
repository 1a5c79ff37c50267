/*
 * Returns one UserPersonSetting contract object for an int user id.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserPrsnSettingManager
    {
        UserPersonSetting Get(int userId);
    }
}
