/*
 * Manages a worker's THrPrsnEmplRec records and their length-of-service values. Unlike the other
 * managers, Add, Update, Delete, the begin methods and UpdateLOS call SaveChanges themselves, and
 * Add, Update and UpdateLOS return null on any exception instead of throwing. Length of service
 * comes from the pHR_LOSEmplRec procedure through SpCall. LOSCalculations runs the procedure via
 * CalculateLOS and writes the resulting AcLOS back to the same row with UpdateLOS. AddBegin and
 * UpdateBegin work on the record with AnId 1.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnEmplRecManager : BaseManager<THrPrsnEmplRec>, ITHrPrsnEmplRecManager, IBaseManager<THrPrsnEmplRec>
    {
        public THrPrsnEmplRecManager(PantheonDbContext context) : base(context)
        {
        }

        public THrPrsnEmplRec? Get(string acWorker)
        {
            // Returns the worker's first record in no set order, tracked, or null when the worker
            // has none.
            return DbEntitySet.FirstOrDefault(x => x.AcWorker == acWorker);
        }

        public IQueryable<THrPrsnEmplRec> GetByWorkerAndId(string acWorker, int id)
        {
            // These results are not tracked, so edits made to them are saved only if they are
            // passed to Update.
            return DbEntitySet.Where(x => x.AcWorker == acWorker && x.AnId == id).AsNoTracking();
        }

        public IQueryable<THrPrsnEmplRec> GetAllByWorker(string acWorker)
        {
            // Newest start date comes first.
            return DbEntitySet.Where(x => x.AcWorker == acWorker).OrderByDescending(x => x.AdBegin).AsNoTracking();
        }
        
        public THrPrsnEmplRec? Add(THrPrsnEmplRec thrPrsnEmplRec)
        {
            try
            {
                // AnId is numbered per worker by GetIdForNewWorkExperience before the row is
                // staged and saved.
                thrPrsnEmplRec.AnId = GetIdForNewWorkExperience(thrPrsnEmplRec.AcWorker);

                var entity = DbEntitySet.Add(thrPrsnEmplRec).Entity;
                Context.SaveChanges();

                return entity;
            }
            catch (Exception ex)
            {
                // Any failure, including one during the save, ends in null; the exception is not
                // passed on.
                return null;
            }
        }

        public THrPrsnEmplRec? Update(THrPrsnEmplRec thrPrsnEmplRec)
        {
            try
            {
                var entity = DbEntitySet.Update(thrPrsnEmplRec);
                // AnQId stays as stored; every other column is overwritten from the argument.
                entity.Property(x => x.AnQId).IsModified = false;
                Context.SaveChanges();

                return entity.Entity;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public bool Delete(string worker, int id)
        {

            var thrPrsnEmplRec = DbEntitySet.Where(s => s.AcWorker == worker && s.AnId == id).FirstOrDefault();

            if (thrPrsnEmplRec != null)
            {
                Remove(thrPrsnEmplRec);
                Context.SaveChanges();
                return true;
            }

            return false;
        }

        public void AddBegin(string acWorker, DateTime adBegin)
        {
            // Uses the fixed AnId 1 that UpdateBegin looks for, not the next number from
            // GetIdForNewWorkExperience.
            var thrPrsnEmplRec = new THrPrsnEmplRec
            {
                AcWorker = acWorker,
                AnId = 1,
                AdBegin = adBegin,
                AcLOSType = "T"
            };

            DbEntitySet.Add(thrPrsnEmplRec);
            Context.SaveChanges();
        }

        /// <summary>
        /// Changes only the worker's first record, the one with AnId 1.
        /// </summary>
        public void UpdateBegin(string acWorker, DateTime adBegin)
        {
            var thrPrsnEmplRec = DbEntitySet.FirstOrDefault(x => x.AcWorker == acWorker && x.AnId == 1);

            if (thrPrsnEmplRec != null)
            {
                thrPrsnEmplRec.AdBegin = adBegin;
                var entity = DbEntitySet.Update(thrPrsnEmplRec);
                entity.Property(x => x.AnQId).IsModified = false;
                Context.SaveChanges();
            }
        }

        public FHrLosWorker? GetLengthOfServiceInfo(string worker, DateTime date)
        {
            // Takes the first row from the fHR_LOSWorker database function for this worker and
            // date, or null if there is none.
            return Context.fHR_LOSWorker(worker, date).FirstOrDefault();
        }

        public LOSCalculation? LOSCalculations(THrPrsnEmplRec thrPrsnEmplRec, string worker)
        {
            LOSCalculation? result = CalculateLOS(thrPrsnEmplRec, worker);
            // AcLOS is stored only when the record has a start date. It is keyed by the record's
            // own AcWorker and AnId rather than by the worker argument.
            if (thrPrsnEmplRec?.AdBegin != null)
            {
                UpdateLOS(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AnId, result.AcLOS);
            }

            return result;
        }

        /// <summary>
        /// Returns null unless a record with a start date is given; runs the length-of-service
        /// procedure and saves nothing.
        /// </summary>
        public LOSCalculation? CalculateLOS(THrPrsnEmplRec thrPrsnEmplRec, string worker)
        {
            if (thrPrsnEmplRec != null)
            {
                if (thrPrsnEmplRec.AdBegin != null)
                {
                    // The calculation date is AdEnd when it is set and the current local time
                    // otherwise, so an open record's result depends on when this is called.
                    // dDatumBegin and dDatumEnd are passed as null, and only the first returned
                    // row is used.
                    LOSCalculation result = SpCall.WithContext(Context)
                                        .WithSpName("pHR_LOSEmplRec")
                                        .WithParameter("cDelavec", worker)
                                        .WithParameter("iDelKnjizicaID", thrPrsnEmplRec.AnId)
                                        .WithParameter("dDatumObracunaP", thrPrsnEmplRec.AdEnd != null ? thrPrsnEmplRec.AdEnd : DateTime.Now)
                                        .WithParameter("dDatumBegin", null)
                                        .WithParameter("dDatumEnd", null)
                                        .Execute<LOSCalculation>()
                                        .FirstOrDefault();

                    return result;
                }
            }

            return null;
        }

        private THrPrsnEmplRec? UpdateLOS(string worker, int rowId, string LOS)
        {
            try
            {
                // This loads the tracked row, so the save writes the new AcLOS. When no row
                // matches, the assignment throws and null is returned.
                var item = DbEntitySet.FirstOrDefault(x => x.AcWorker == worker && x.AnId == rowId);

                item.AcLOS = LOS;

                Context.SaveChanges();

                return item;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        private int GetIdForNewWorkExperience(string worker)
        {
            // The cast to int? and DefaultIfEmpty make an empty set yield null, which becomes 0 +
            // 1 = 1; AnId values 1 and 3 give 4.
            return DbEntitySet.Where(x => x.AcWorker == worker).Select(x => (int?)x.AnId).DefaultIfEmpty().Max().GetValueOrDefault() + 1;
        }
    }
}
