/*
 * Contract for THfWoexItemTool rows keyed by AnSubNo and AnResursQId: get one, list by acKey, list
 * all, create, and update with a user id.
 */
using LanreVex.WebApiDomain.Managers.Foundation;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfWoexItemToolManager
    {
        THfWoexItemTool GetByKey(int anSubNo, int anResursQId);
        IQueryable<THfWoexItemTool> GetServiceToolsByAcKey(string acKey);
        void Update(THfWoexItemTool tool, int userId);
        THfWoexItemTool Create(THfWoexItemTool tool);
        IQueryable<THfWoexItemTool> Get();
    }
}
