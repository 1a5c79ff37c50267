/*
 * Reads and stages tool rows of work-order items. Create and Update only mark entities in the
 * context and nothing here calls SaveChanges, so the caller must save.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolManager : BaseManager<THfWoexItemTool>, ITHfWoexItemToolManager
    {
        public THfWoexItemToolManager(PantheonDbContext context) : base(context)
        {
        }

        public THfWoexItemTool GetByKey(int anSubNo, int anResursQId)
        {
            // Returns null when no tool matches the sub number and resource QId pair.
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemTool> GetServiceToolsByAcKey(string acKey)
        {
            // Filters through the resource to its work-order item's AcKey. The query runs only
            // when it is enumerated.
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

        public void Update(THfWoexItemTool tool, int userId)
        {
            // The change time is stamped in UTC before the entity is marked modified.
            tool.AdTimeChg = DateTime.UtcNow;
            tool.AnUserChg = userId;
            DbEntitySet.Update(tool).Property(x => x.AnQid).IsModified = false;
        }

        THfWoexItemTool ITHfWoexItemToolManager.Create(THfWoexItemTool model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        IQueryable<THfWoexItemTool> ITHfWoexItemToolManager.Get()
        {
            return DbEntitySet;
        }
    }
}
