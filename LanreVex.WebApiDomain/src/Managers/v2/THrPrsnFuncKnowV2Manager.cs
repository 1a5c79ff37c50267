/*
 * Reads and edits a person's functional knowledge records through Entity Framework Core. The two
 * read queries filter the records, load their Occupation, left-join matching education settings on
 * name, type and performer, and call the table function fHR_GetSubjectName2_ITF for each row to
 * get the performer's display name. Each combined row is then mapped to a FunctionalKnowledge
 * contract. The two Update overloads find a record by AnQId, copy selected fields onto the tracked
 * entity and save at once.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.v2;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class THrPrsnFuncKnowV2Manager : BaseManager<THrPrsnFuncKnow>, ITHrPrsnFuncKnowV2Manager
    {
        public THrPrsnFuncKnowV2Manager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns a deferred query with no Occupation loaded, so callers can add filters or
        /// includes before it runs.
        /// </summary>
        public IQueryable<THrPrsnFuncKnow> GetByWorker(string worker)
        {
            return Context.THrPrsnFuncKnow.Where(fk => fk.AcWorker == worker);
        }

        public FunctionalKnowledge GetFunctionalKnowledgeByQId(int qId)
        {
            // The join needs name, type and performer all to match, and DefaultIfEmpty keeps
            // records with no education match. The function call adds no such fallback: a record
            // for which it yields no row is left out, and each extra row it yields repeats the
            // record.
            var query = from fk in DbEntitySet
                        .Where(x => x.AnQId == qId)
                        .Include(x => x.Occupation)
                        join ed in Context.THrSetSubjEducation
                            on new { Name = fk.AcFuncKnow, Type = fk.AcType, Performer = fk.AcPerformer }
                            equals new { Name = ed.AcName, Type = ed.AcType, Performer = ed.AcPerformer } into eds
                        from ed in eds.DefaultIfEmpty()
                        from sn in Context.fHR_GetSubjectName2_ITF(fk.AcPerformer, 255)
                        select MapToFunctionalKnowledge(fk, sn, ed);

            // Returns null when no record has this AnQId.
            return query.FirstOrDefault();
        }

        public IEnumerable<FunctionalKnowledge> GetFunctionalKnowledgeByWorker(string worker)
        {
            var query = from fk in Context.THrPrsnFuncKnow
                        .Where(fk => fk.AcWorker == worker)
                        .Include(x => x.Occupation)
                        join ed in Context.THrSetSubjEducation
                            on new { Name = fk.AcFuncKnow, Type = fk.AcType, Performer = fk.AcPerformer }
                            equals new { Name = ed.AcName, Type = ed.AcType, Performer = ed.AcPerformer } into eds
                        from ed in eds.DefaultIfEmpty()
                        orderby fk.AnId
                        from sn in Context.fHR_GetSubjectName2_ITF(fk.AcPerformer, 255)
                        select MapToFunctionalKnowledge(fk, sn, ed);

            return query.ToList();
        }

        /// <summary>
        /// The sn parameter is dynamic, so AcValue is resolved at run time. With no education
        /// match, ed is null and FuncKnowId becomes 0. Flags count as true only for the exact value
        /// "T". Any other value, including null, gives false.
        /// </summary>
        private static FunctionalKnowledge MapToFunctionalKnowledge(THrPrsnFuncKnow fk, dynamic sn, THrSetSubjEducation? ed = null)
        {
            return new FunctionalKnowledge
            {
                Worker = fk.AcWorker,
                Id = fk.AnId,
                FuncKnow = fk.AcFuncKnow,
                FuncKnowId = ed?.AnQid ?? 0,
                PassedTest = fk.AcPassedTest == "T",
                Date = fk.AdDate,
                Fee = fk.AnFee,
                Duration = fk.AcDuration,
                Periodical = fk.AnPeriodical,
                NextIDate = fk.AdNextIDate,
                Performer = fk.AcPerformer,
                PerformerName = sn.AcValue,
                Occup = fk.AcOccup,
                Education = fk.Occupation != null ? fk.Occupation.AcEducation : string.Empty,
                Unit = fk.AcUnit,
                Descr = fk.AcDescr,
                Rating = fk.AcRating,
                DocumentUrl = fk.AcUrl,
                Type = fk.AcType,
                QId = fk.AnQId,
                CarriedOut = fk.AcCarriedOut == "T"
            };
        }

        public void Update(THrPrsnFuncKnow functionalKnowledge)
        {
            // Matches on AnQId alone. When no record matches, the method returns without saving
            // and reports nothing.
            var fk = Context.THrPrsnFuncKnow
                .FirstOrDefault(x => x.AnQId == functionalKnowledge.AnQId);

            if (fk != null)
            {
                // Fields not listed here, such as AcWorker, AcUnit and AcUrl, keep their stored
                // values.
                fk.AcFuncKnow = functionalKnowledge.AcFuncKnow;
                fk.AcPassedTest = functionalKnowledge.AcPassedTest;
                fk.AcType = functionalKnowledge.AcType;
                fk.AcPerformer = functionalKnowledge.AcPerformer;
                fk.AdDate = functionalKnowledge.AdDate;
                fk.AnFee = functionalKnowledge.AnFee;
                fk.AcDuration = functionalKnowledge.AcDuration;
                fk.AnPeriodical = functionalKnowledge.AnPeriodical;
                fk.AdNextIDate = functionalKnowledge.AdNextIDate;
                fk.AcOccup = functionalKnowledge.AcOccup;
                fk.AcDescr = functionalKnowledge.AcDescr;
                fk.AcRating = functionalKnowledge.AcRating;
                fk.AcCarriedOut = functionalKnowledge.AcCarriedOut;

                Context.SaveChanges();
            }
        }

        public THrPrsnFuncKnow? GetByQId(int anQId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnQId == anQId);
        }


        /// <summary>
        /// Returns the tracked, already-saved entity, or null when no record has the DTO's QId.
        /// </summary>
        public THrPrsnFuncKnow? Update(EducationDto education)
        {
            var fk = GetByQId(education.QId);

            if (fk != null)
            {
                fk.AcFuncKnow = education.FuncKnow;
                // A null performer is stored as an empty string.
                fk.AcPerformer = education.Performer ?? string.Empty;
                fk.AcType = education.TypeValue;
                fk.AdDate = education.DateStart;
                fk.AcDuration = education.Duration;
                fk.AnFee = education.Fee;
                fk.AcDescr = education.Description;

                Context.SaveChanges();
            }

            return fk;
        }
    }
}
