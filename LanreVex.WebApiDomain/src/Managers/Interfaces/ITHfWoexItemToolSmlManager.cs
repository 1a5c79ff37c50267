/*
 * Contract for THfWoexItemToolsSml rows that mirrors the THfWoexItemTool contract: get by anSubNo
 * and anResursQId, query by acKey or all, create, and update with a user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHfWoexItemToolSmlManager
{
    THfWoexItemToolsSml GetByKey(int anSubNo, int anResursQId);
    IQueryable<THfWoexItemToolsSml> GetServiceToolsSmlByAcKey(string acKey);
    void Update(THfWoexItemToolsSml tool, int userId);
    THfWoexItemToolsSml Create(THfWoexItemToolsSml tool);
    IQueryable<THfWoexItemToolsSml> Get();
}
