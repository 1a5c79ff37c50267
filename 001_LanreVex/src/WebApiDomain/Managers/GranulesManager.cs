/*
 * Manages per-user granule rows: it returns a user's rows, reports a change timestamp, and
 * synchronises the whole table with a supplied list. UpdateAllGranules loads every stored row and
 * matches incoming items by granule and user. It then stages deletes, updates and inserts in the
 * context without saving.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class GranulesManager :
        BaseManager<TPaGranules>,
        IGranulesManager
    {
        public GranulesManager(PantheonDbContext context)
            : base(context)
        {
        }
        IQueryable<TPaGranules>
            IGranulesManager.GetById(
                int userId)
        {
            return DbEntitySet
                .Where(x => x.AnUserId == userId);
        }
        DateTime?
            IGranulesManager.GetUpdateDate()
        {
            // Rows are ordered by AdTimeChg ascending, so the earliest change time is returned; an
            // empty table gives null.
            var stamp = DbEntitySet
                .OrderBy(x => x.AdTimeChg)
                .FirstOrDefault();

            if (stamp == null)
            {
                return null;
            }
            return stamp.AdTimeChg;
        }
        void IGranulesManager.UpdateAllGranules(
            List<TPaGranules> granules,
            int currentUser)
        {
            // Items with an empty granule or a user id of 0 are discarded before matching.
            granules = granules.Where(x =>
                !string.IsNullOrEmpty(x.AcGranule) && x.AnUserId != 0)
                .ToList();

            var existingGranules = DbEntitySet.ToList();
            List<TPaGranules> update = new List<TPaGranules>();

            List<TPaGranules> add = granules.ToList();

            foreach (var granule in granules)
            {
                var existingGranule = existingGranules
                    .Where(x =>
                        x.AcGranule == granule.AcGranule &&
                        x.AnUserId == granule.AnUserId);
                // Only an exact single match counts as existing. With no match, or with two or
                // more, the incoming item is stamped and inserted as new.
                if (existingGranule.Count() == 1)
                {
                    var granuleRow = existingGranule.First();
                    granuleRow.AdTimeChg = DateTime.UtcNow;
                    granuleRow.AnUserChg = currentUser;
                    update.Add(granuleRow);
                    existingGranules.Remove(granuleRow);
                    add.Remove(granule);
                }
                else
                {
                    granule.AdTimeIns = DateTime.UtcNow;
                    granule.AnUserIns = currentUser;
                    granule.AdTimeChg = DateTime.UtcNow;
                    granule.AnUserChg = currentUser;
                }
            }
            // Stored rows that no incoming item matched are deleted, so the table ends up
            // mirroring the filtered list.
            DbEntitySet.RemoveRange(existingGranules);
            DbEntitySet.UpdateRange(update);
            DbEntitySet.AddRange(add);
        }
    }
}
