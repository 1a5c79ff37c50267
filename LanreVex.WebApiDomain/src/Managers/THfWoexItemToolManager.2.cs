/*
 * Looks up, creates and updates tool rows of work-order extension items through the shared
 * context. Create and Update only stage changes and nothing here calls SaveChanges, so the caller
 * must save. Queries are returned unexecuted for further composition.
 */
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolManager : BaseManager<THfWoexItemTool>, ITHfWoexItemToolManager
    {
        public THfWoexItemToolManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THfWoexItemTool GetByKey(int anSubNo, int anResursQId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemTool> GetServiceToolsByAcKey(string acKey)
        {
            // Matches through the navigation from the tool's resource row to its work-order item's
            // AcKey.
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

        public void Update(THfWoexItemTool tool, int userId)
        {
            tool.AdTimeChg = DateTime.UtcNow;
            tool.AnUserChg = userId;
            // Stamps the UTC change time and user, then marks every column modified except AnQid.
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
