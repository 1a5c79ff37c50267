/*
 * Mirrors the tool manager for the THfWoexItemToolsSml set. It has the same lookups by sub number
 * plus resource QId or by work-order item key, and the same staged create and update without
 * saving.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolSmlManager : BaseManager<THfWoexItemToolsSml>, ITHfWoexItemToolSmlManager
    {
        public THfWoexItemToolSmlManager(PantheonDbContext context) : base(context)
        {
        }

        public THfWoexItemToolsSml GetByKey(int anSubNo, int anResursQId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemToolsSml> GetServiceToolsSmlByAcKey(string acKey)
        {
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

         public void Update(THfWoexItemToolsSml tool, int userId)
        {
            tool.AdTimeChg = DateTime.UtcNow;
            tool.AnUserChg = userId;
            // Update marks every column modified except AnQid, so the stored key stays as loaded.
            DbEntitySet.Update(tool).Property(x => x.AnQid).IsModified = false;
        }

        THfWoexItemToolsSml ITHfWoexItemToolSmlManager.Create(THfWoexItemToolsSml model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        IQueryable<THfWoexItemToolsSml> ITHfWoexItemToolSmlManager.Get()
        {
            // Returns the whole unfiltered set as a composable query.
            return DbEntitySet;
        }
    }
}
