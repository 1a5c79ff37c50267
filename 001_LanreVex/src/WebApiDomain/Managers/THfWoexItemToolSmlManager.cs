/*
 * Does the same read, create and update work as the tool manager, but for the THfWoexItemToolsSml
 * rows. Nothing is saved here; callers commit through the shared context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWoexItemToolSmlManager : BaseManager<THfWoexItemToolsSml>, ITHfWoexItemToolSmlManager
    {
        public THfWoexItemToolSmlManager(PantheonDbContext context) : base(context)
        {

        }

        public THfWoexItemToolsSml GetByKey(int anSubNo, int anResursQId)
        {
            // Returns the first row with both this sub-number and resource id, or null when none
            // has both.
            return DbEntitySet.FirstOrDefault(x => x.AnSubNo == anSubNo && x.AnResursQid == anResursQId);
        }

        public IQueryable<THfWoexItemToolsSml> GetServiceToolsSmlByAcKey(string acKey)
        {
            // Follows the resource's work-order item to match on its key; the query runs only when
            // enumerated.
            return DbEntitySet.Where(x => x.AnResursQ.AnWoExItem.AcKey == acKey);
        }

        public void Update(THfWoexItemToolsSml tool, int userId)
        {
            tool.AdTimeChg = DateTime.UtcNow;

            tool.AnUserChg = userId;

            // Stamping AdTimeChg in UTC and AnUserChg before Update includes both in the update,
            // while AnQid stays unmodified so the key is never written.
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
