/*
 * Looks up, creates and updates rows of the smaller tools table of work-order extension items.
 * Create and Update only stage changes in the shared context and nothing here calls SaveChanges,
 * so the caller must save. Queries are returned unexecuted for further composition.
 */
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolSmlManager : BaseManager<THfWoexItemToolsSml>, ITHfWoexItemToolSmlManager
    {
        public THfWoexItemToolSmlManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THfWoexItemToolsSml GetByKey(int anSubNo, int anResursQId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemToolsSml> GetServiceToolsSmlByAcKey(string acKey)
        {
            // Matches through the navigation from the row's resource to its work-order item's
            // AcKey.
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

        public void Update(THfWoexItemToolsSml tool, int userId)
        {
            tool.AdTimeChg = DateTime.UtcNow;
            tool.AnUserChg = userId;
            // Stamps the UTC change time and user, then marks every column modified except AnQid.
            DbEntitySet.Update(tool).Property(x => x.AnQid).IsModified = false;
        }

        THfWoexItemToolsSml ITHfWoexItemToolSmlManager.Create(THfWoexItemToolsSml model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        IQueryable<THfWoexItemToolsSml> ITHfWoexItemToolSmlManager.Get()
        {
            return DbEntitySet;
        }
    }
}
