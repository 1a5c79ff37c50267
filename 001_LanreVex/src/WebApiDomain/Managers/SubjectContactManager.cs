/*
 * Manages subject contact rows through the shared GDPR manager base. It lists them ordered by
 * subject, filters by subject, reads one by AnUserId, and adds new ones with a generated AnUserId.
 * It also resolves a worker code to its contact by joining with the THrPrsn set on AnUserId.
 */
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class SubjectContactManager : GDPRManager<THeSetSubjContact>, ISubjectContactManager
    {
        public SubjectContactManager(PantheonDbContext context)
                                     : base(context)
        {
        }
        IQueryable<THeSetSubjContact> ISubjectContactManager.Get()
        {
            return Get(out _, out _, null, null, o => o.OrderBy(s => s.AcSubject));
        }

        IQueryable<THeSetSubjContact> ISubjectContactManager.Get(string id)
        {
            return Get(out _, out _, x => x.AcSubject == id);
        }

        THeSetSubjContact ISubjectContactManager.GetByUserId(int id)
        {
            // SingleOrDefault returns null when nothing matches and throws if more than one row
            // shares the AnUserId.
            return DbEntitySet.SingleOrDefault(x => x.AnUserId == id);
        }

        THeSetSubjContact ISubjectContactManager.Create(THeSetSubjContact data, int userId)
        {
            // Sets AnUserId to the current maximum plus one, so a stored maximum of 41 gives 42;
            // an empty set gives 1.
            data.AnUserId = DbEntitySet.Any() ? DbEntitySet.Max(m => m.AnUserId) + 1 : 1;
            data.AdTimeIns = DateTime.UtcNow;
            data.AnUserIns = userId;
            data.AdTimeChg = DateTime.UtcNow;
            data.AnUserChg = userId;
            return DbEntitySet.Add(data).Entity;
        }

        public THeSetSubjContact GetContactForSubject(string worker)
        {
            var items = DbEntitySet
            .Join(Context.THrPrsn,                    // The table to join the 
                                                      //selected rows from
                s => s.AnUserId,                    // The selected row from 
                                                    //THeSetSubjContact (the child)
                t => t.AnUserId,                      // The row from THrPrsn   (the parent)
                                                      // (select columns to go into result set)
                (s, t) => new { s, t })
            .Where(h => h.t.AcWorker == worker)
            .Select(h => h.s);

            // Any and FirstOrDefault each run the query, and when nothing matches a new empty
            // contact is returned instead of null.
            var result = items.Any() ? items.FirstOrDefault() : new THeSetSubjContact();

            return result;
        }
    }
}
