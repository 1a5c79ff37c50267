/*
 * Declares one lookup of a THePosSetting by document type and setting name.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHePosSettingManager
    {
        THePosSetting GetByDocTypeAndSetting(string docType, string setting);
    }
}
