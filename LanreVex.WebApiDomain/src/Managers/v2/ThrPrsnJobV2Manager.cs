/*
 * Reads, updates and deletes a worker's job rows through the DbEntitySet and Context that
 * BaseManager shares. Rows are found by worker code plus job id. UpdateJob and DeleteJobs only
 * stage changes for the caller to save, while Delete saves at once. IsJobUsed asks a database
 * function whether anything still refers to the job.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models; 
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnJobV2Manager : BaseManager<THrPrsnJob>, IThrPrsnJobV2Manager
    {
        public ThrPrsnJobV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public THrPrsnJob GetByWorkerAndId(string worker, int id)
        {
            return DbEntitySet.FirstOrDefault(x => x.acWorker == worker && x.anId == id);
        }

        public IQueryable<THrPrsnJob> GetByWorker(string worker)
        {
            // AsNoTracking means edits to these results are not saved unless the entities are
            // attached again.
            return DbEntitySet.Where(x => x.acWorker == worker)
            .AsNoTracking();
        }

        public THrPrsnJob UpdateJob(THrPrsnJob tHrPrsnJob)
        {
            var model = this.DbEntitySet.Update(tHrPrsnJob);
            // Update marks every property as modified; anQId is then excluded so its value is
            // never written back.
            model.Property(x => x.anQId).IsModified = false;

            return model.Entity;
        }
        
         public void DeleteJobs(IEnumerable<THrPrsnJob> thrPrsnJobs) {
            DbEntitySet.RemoveRange(thrPrsnJobs);
        }
        public void Delete(THrPrsnJob job)
        {
            DbEntitySet.Remove(job);
            Context.SaveChanges();
        }

        /// <summary>
        /// A job is in use when the function fHR_prsnjobUsed_ITF returns a row for it.
        /// </summary>
        public bool IsJobUsed(string worker, int id)
        {
            // SqlQuery turns the interpolated values into parameters, and the scalar column must
            // be named Value; COUNT(*) always returns one row, so First does not throw.
            return Context.Database.SqlQuery<int>($"SELECT COUNT(*) AS [Value] FROM dbo.fHR_prsnjobUsed_ITF({worker}, {id})").AsEnumerable().First() > 0;
        }
    }
}
