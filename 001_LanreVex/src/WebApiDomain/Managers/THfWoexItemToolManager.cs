/*
 * Reads, creates and updates tool rows linked to work-order item resources. Create and Update only
 * change tracked state, so the caller must save afterward. Update stamps the change time in UTC
 * and the user, then marks the entity modified.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolManager : BaseManager<THfWoexItemTool>, ITHfWoexItemToolManager
    {
        public THfWoexItemToolManager(PantheonDbContext context) : base(context)
        {

        }

        public THfWoexItemTool GetByKey(int anSubNo, int anResursQId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemTool> GetServiceToolsByAcKey(string acKey)
        {
            // Filters through the resource's work-order item, so only tools whose item has this
            // key are returned; the query is deferred.
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

        public void Update(THfWoexItemTool tool, int userId)
        {
            tool.AdTimeChg = DateTime.UtcNow;

            tool.AnUserChg = userId;

            // Update marks every column modified, and excluding AnQid keeps the key column out of
            // the generated UPDATE.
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
