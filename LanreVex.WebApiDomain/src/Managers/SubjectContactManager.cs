/*
 * Reads and creates subject-contact rows through the entity set inherited from GDPRManager, and
 * adds contacts by running a SQL script. Queries filter the set directly, join it to the person
 * table on user id, or go through the base Get with a predicate. Create only stages the new entity
 * with Add and nothing here saves it, so the caller must persist changes on the shared context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SubjectContactManager : GDPRManager<THeSetSubjContact>, ISubjectContactManager
    {
        public SubjectContactManager(PantheonDbContext context) : base(context)
        {
        }
        IQueryable<THeSetSubjContact> ISubjectContactManager.Get()
        {
            return DbEntitySet;
        }

        IQueryable<THeSetSubjContact> ISubjectContactManager.Get(string id)
        {
            int rowCount, pageCount;

            // The row and page counts from the base Get are discarded, and only the filtered query
            // is returned.
            return Get(out rowCount, out pageCount, x => x.AcSubject == id);
        }

        THeSetSubjContact ISubjectContactManager.GetByUserId(int id)
        {
            // SingleOrDefault throws if more than one row shares the user id.
            return DbEntitySet.SingleOrDefault(x => x.AnUserId == id);
        }

        THeSetSubjContact ISubjectContactManager.Create(THeSetSubjContact data, int userId)
        {
            // The new id is one above the current maximum, so existing ids 3 and 7 give 8, and an
            // empty set starts at 1.
            data.AnUserId = DbEntitySet.Any() ? DbEntitySet.Max(m => m.AnUserId + 1) : 1;

            // Both the insert and change stamps take the current UTC time and the caller's user
            // id.
            data.AdTimeIns = DateTime.UtcNow;
            data.AnUserIns = userId;
            data.AdTimeChg = DateTime.UtcNow;
            data.AnUserChg = userId;

            return DbEntitySet.Add(data).Entity;
        }




        public THeSetSubjContact GetContactForSubject(string worker)
        {
            var result = (from s in DbEntitySet
                          join t in Context.THrPrsn
                          on s.AnUserId equals t.AnUserId
                          where t.AcWorker == worker
                          select s);

            // When no person row matches, an empty new entity is returned rather than null, unlike
            // GetContact.
            if (result.Any())
            {
                return result.FirstOrDefault();
            }
            else
            {
                return new THeSetSubjContact();
            }
        }

        public THeSetSubjContact GetContact(string worker)
        {
            return DbEntitySet.Where(x => x.AcWorkerContact == worker).ToList().FirstOrDefault();
        }

        public THeSetSubjContact GetContactByUserId(int userId)
        {
            return DbEntitySet.Where(x => x.AnUserId == userId).ToList().FirstOrDefault();
        }

        public SpExecResult AddContact(string worker, int userId)
        {
            // The SQL text is loaded from a resource by key, then run with the worker and user id
            // as parameters; the first result row is returned, or null if there is none.
            var query = SqlResourceHelper.GetResourceContent("Employees.AddContact");
            try
            {
                return SpCall
                           .WithContext(Context)
                           .WithSql(query)
                           .WithParameter("cWorker", worker)
                           .WithParameter("nUserId", userId)
                           .Execute<SpExecResult>()
                           .FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
