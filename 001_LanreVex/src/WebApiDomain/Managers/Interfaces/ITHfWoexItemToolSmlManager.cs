/*
 * Same shape as the item tool contract but for THfWoexItemToolsSml rows, with lookups by AnSubNo
 * and AnResursQId or by acKey.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfWoexItemToolSmlManager
    {
        THfWoexItemToolsSml GetByKey(int anSubNo, int anResursQId);
        IQueryable<THfWoexItemToolsSml> GetServiceToolsSmlByAcKey(string acKey);
        void Update(THfWoexItemToolsSml tool, int userId);
        THfWoexItemToolsSml Create(THfWoexItemToolsSml tool);
        IQueryable<THfWoexItemToolsSml> Get();
    }
}
