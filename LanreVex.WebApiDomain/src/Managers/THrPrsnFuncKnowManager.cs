/*
 * Reads, inserts, updates and removes THrPrsnFuncKnow rows through the DbEntitySet and Context
 * inherited from BaseManager. Each write method calls SaveChanges itself, so every call commits on
 * its own. Update and Delete find their row by AnQId, while DeleteEducations matches rows on four
 * text columns.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnFuncKnowManager : BaseManager<THrPrsnFuncKnow>, ITHrPrsnFuncKnowManager
    {
        public THrPrsnFuncKnowManager(PantheonDbContext context) : base(context)
        {
        }

        public THrPrsnFuncKnow GetByQId(int anQId) =>
            DbEntitySet
                .Where(x => x.AnQId == anQId)
                .FirstOrDefault();

        /// <summary>
        /// Sorting by AnId descending and taking the first value gives the highest AnId for the
        /// worker; a worker with no rows yields 0, the int default from FirstOrDefault.
        /// </summary>
        public int GetLastAnIdByWorker(string acWorker) =>
            DbEntitySet
                .Where(x => x.AcWorker.Equals(acWorker))
                .OrderByDescending(x => x.AnId)
                .Select(x => x.AnId)
                .FirstOrDefault();

        public THrPrsnFuncKnow Add(THrPrsnFuncKnow thrPrsnFuncKnow)
        {
            THrPrsnFuncKnow education = DbEntitySet.Add(thrPrsnFuncKnow).Entity;
            Context.SaveChanges();

            return education;
        }

        /// <summary>
        /// Copies the Education fields onto the row found by QId. When no row matches, nothing is
        /// saved and null is returned. A null Performer is stored as an empty string.
        /// </summary>
        public THrPrsnFuncKnow Update(Education education)
        {
            THrPrsnFuncKnow dbEducation = GetByQId(education.QId);
            if (dbEducation != null)
            {
                dbEducation.AcFuncKnow = education.FuncKnow;
                dbEducation.AcPerformer = education.Performer ?? string.Empty;
                dbEducation.AcType = education.TypeValue;
                dbEducation.AdDate = education.DateStart;
                dbEducation.AcDuration = education.Duration;
                dbEducation.AnFee = education.Fee;
                dbEducation.AcDescr = education.Description;
                Context.SaveChanges();
            }

            return dbEducation;
        }

        public bool Delete(int anQId)
        {
            THrPrsnFuncKnow education = DbEntitySet
                .Where(x => x.AnQId == anQId)
                .FirstOrDefault();

            if (education != null)
            {
                DbEntitySet.Remove(education);
                Context.SaveChanges();

                return true;
            }

            return false;
        }

        public bool DeleteEducations(string funcKnow, string performer, string type, string worker)
        {
            // Each matching row is only marked for removal inside the loop, and all removals are
            // committed together by the single SaveChanges below.
            foreach (THrPrsnFuncKnow item in DbEntitySet.Where(x => x.AcFuncKnow == funcKnow && x.AcPerformer == performer && x.AcType == type && x.AcWorker == worker))
            {
                DbEntitySet.Remove(item);
            }
            Context.SaveChanges();

            // Returns true even when no row matched.
            return true;
        }
    }
}
