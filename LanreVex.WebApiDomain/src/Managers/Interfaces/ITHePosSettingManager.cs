/*
 * Contract exposing THePosSetting records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHePosSettingManager
{
    IQueryable<THePosSetting> Get();
}
