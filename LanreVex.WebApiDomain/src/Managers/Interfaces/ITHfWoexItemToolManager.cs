/*
 * Contract for THfWoexItemTool rows: get by anSubNo and anResursQId, query by acKey or all,
 * create, and update with a user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHfWoexItemToolManager
{
    THfWoexItemTool GetByKey(int anSubNo, int anResursQId);
    IQueryable<THfWoexItemTool> GetServiceToolsByAcKey(string acKey);
    void Update(THfWoexItemTool tool, int userId);
    THfWoexItemTool Create(THfWoexItemTool tool);
    IQueryable<THfWoexItemTool> Get();
}
