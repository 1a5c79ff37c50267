/*
 * Stores the distance legs of a travel order through stored procedures and reads them back from
 * the VRwTrvlItem view. The batch Update splits a posted list into deletions, new legs and changed
 * legs. It then calls Delete, Add and the single-leg Update in that order, and stops at the first
 * status other than "T". Before inserting, Add takes the department, purpose and cost driver from
 * the document type and the worker's active job, using the document type and job managers injected
 * in the constructor. Reads filter by document key and use AnNo as the leg number within that
 * document.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDistanceManager : BaseManager<VRwTrvlItem>, ITravelOrderDistanceManager
    {
        #region Fields

        private readonly ITravelOrderDailyAllowManager _travelOrderDailyAllowManager;
        /// <summary>
        /// Supplies the document type whose AcDept and AcName2, when not empty, replace the leg's
        /// department and purpose in Add.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Looks up the worker's active jobs; the acCostDrv of the first one becomes the cost
        /// driver of a leg that is not a copy.
        /// </summary>
        private readonly IThrPrsnJobManager _thrPrsnJobManager;

        #endregion

        #region Constructor
        public TravelOrderDistanceManager(PantheonDbContext context,
            ITravelOrderDailyAllowManager travelOrderDailyAllowManager,
            IDocumentTypeManager documentTypeManager,
            IThrPrsnJobManager thrPrsnJobManager) : base(context)
        {
            _travelOrderDailyAllowManager = travelOrderDailyAllowManager;
            _documentTypeManager = documentTypeManager;
            _thrPrsnJobManager = thrPrsnJobManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts one leg through pRW_TrvlItemInsert and returns the first row the procedure
        /// yields, or null when it yields none. The document type is read without a null check, so
        /// docType has to resolve to an existing type. The status, error and return-note parameters
        /// are always sent empty.
        /// </summary>
        public SpExecResult Add(TravelOrderDistance travelOrderDistance, int userId, string docType, string worker, bool isCopy)
        {
            var documentType = _documentTypeManager.GetDocumentTypeById(docType);

            // A non-empty AcDept on the document type wins over the leg's own department; e.g.
            // AcDept null or "" keeps travelOrderDistance.Dept, while AcDept "X" sends "X"
            // whatever the leg holds.
            var dept = (documentType.AcDept == null || documentType.AcDept == string.Empty) ? travelOrderDistance.Dept : documentType.AcDept;
            var purpose = (documentType.AcName2 == null || documentType.AcName2 == string.Empty) ? travelOrderDistance.Purpose : documentType.AcName2;

            // A copied leg keeps the cost driver it already carries. Otherwise the cost driver is
            // overwritten on the passed object itself, and it becomes null when the worker has no
            // active job or the lookup returns null.
            if (isCopy)
            { travelOrderDistance.CostDrv = travelOrderDistance.CostDrv; }
            else
            { travelOrderDistance.CostDrv = _thrPrsnJobManager.GetActiveJobs(worker)?.FirstOrDefault()?.acCostDrv; }

            // A distance of 0 km is sent as null rather than 0, and a null Post is sent as an
            // empty string.
            return SpCall.WithContext(this.Context)
                .WithSpName("pRW_TrvlItemInsert")
                .WithParameter("cKey", travelOrderDistance.AcKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", userId)
                .WithParameter("cNode", travelOrderDistance.Node)
                .WithParameter("dDateHourFrom", travelOrderDistance.DateHourFrom)
                .WithParameter("dDateHourTo", travelOrderDistance.DateHourTo)
                .WithParameter("nKm", travelOrderDistance.Km ==  0 ? null : travelOrderDistance.Km)
                .WithParameter("nKMCounterBefore", travelOrderDistance.KMCounterBefore)
                .WithParameter("nKMCounterAfter", travelOrderDistance.KMCounterAfter)
                .WithParameter("cPurpose", purpose)
                .WithParameter("nPriceKm", travelOrderDistance.PriceKm)
                .WithParameter("cRetNote", string.Empty)
                .WithParameter("cSubject", travelOrderDistance.acSubject)
                .WithParameter("cCity", travelOrderDistance.City)
                .WithParameter("cCountry", travelOrderDistance.Country)
                .WithParameter("cPost", (travelOrderDistance.Post ?? string.Empty))
                .WithParameter("cCostDrv", travelOrderDistance.CostDrv)
                .WithParameter("cDept", dept)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Updates the leg identified by its key and OrdinalNumber through pRW_TrvlItemUpdate.
        /// Unlike Add, it takes the purpose and department straight from the leg, with a null
        /// department sent as an empty string, and it sends the leg's ReturnNote. As in Add, 0 km
        /// goes out as null.
        /// </summary>
        public SpExecResult Update(TravelOrderDistance travelOrderDistance, int userId)
        {
            var dept = travelOrderDistance.Dept ?? string.Empty;

            return SpCall.WithContext(this.Context)
                .WithSpName("pRW_TrvlItemUpdate")
                .WithParameter("cKey", travelOrderDistance.AcKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nNo", travelOrderDistance.OrdinalNumber)
                .WithParameter("nUserId", userId)
                .WithParameter("cNode", travelOrderDistance.Node)
                .WithParameter("dDateHourFrom", travelOrderDistance.DateHourFrom)
                .WithParameter("dDateHourTo", travelOrderDistance.DateHourTo)
                .WithParameter("nKm", travelOrderDistance.Km == 0 ? null : travelOrderDistance.Km)
                .WithParameter("nKMCounterBefore", travelOrderDistance.KMCounterBefore)
                .WithParameter("nKMCounterAfter", travelOrderDistance.KMCounterAfter)
                .WithParameter("cPurpose", travelOrderDistance.Purpose)
                .WithParameter("nPriceKm", travelOrderDistance.PriceKm)
                .WithParameter("cRetNote", travelOrderDistance.ReturnNote)
                .WithParameter("cSubject", travelOrderDistance.acSubject)
                .WithParameter("cCity", travelOrderDistance.City)
                .WithParameter("cCountry", travelOrderDistance.Country)
                .WithParameter("cPost", (travelOrderDistance.Post ?? string.Empty))
                .WithParameter("cCostDrv", travelOrderDistance.CostDrv)
                .WithParameter("cDept", dept)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// The sequence is enumerated several times (Count, FirstOrDefault and each filter), so a
        /// lazily produced sequence is evaluated again on every pass. Each Add and Update uses the
        /// leg's own AcKey, while every delete uses the key of the first leg.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderDistance> distances, int currentUserId, string docType, string worker, bool isCopy = false)
        {
            // An empty list counts as success and makes no database call.
            if (distances.Count() == 0)
            {
                return new SpExecResult { Status = "T" };
            }

            var acKey = distances.FirstOrDefault().AcKey;

            var placeholders = distances.Where(x => x.OrdinalNumber == null);
            // Deleted legs with a null ordinal number also fall into the placeholder set, but not
            // into the delete set, so such a leg is still inserted.
            var deleted = distances.Where(x => x.Deleted == true && x.OrdinalNumber != null && x.OrdinalNumber != 0);
            // A leg whose OrdinalNumber is 0 matches none of the three filters and is skipped
            // entirely.
            var updated = distances.Where(x => x.Deleted == false && x.OrdinalNumber != null && x.OrdinalNumber != 0);

            // Deletes run before inserts and updates; the first procedure result whose status is
            // not "T" stops the batch and is returned.
            foreach (var delete in deleted)
            {
                // A null result from a procedure is treated as success, and the loop goes on.
                var result = Delete(acKey, delete.OrdinalNumber.Value, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var placeholder in placeholders)
            {
                var result = Add(placeholder, currentUserId, docType, worker, isCopy);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var update in updated)
            {
                var result = Update(update, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            // Reached only when every call returned "T" or null.
            return new SpExecResult { Status = "T" };

        }

        /// <summary>
        /// Removes one leg by document key and leg number through SELTATIX_TrvlItemDelete. It
        /// returns the first result row, or null.
        /// </summary>
        public SpExecResult Delete(string acKey, int ordinalNumber, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("SELTATIX_TrvlItemDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nNo", ordinalNumber)
                .WithParameter("nUserId", currentUserId)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        private SpExecResult DeleteAll(string acKey, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("WholeDocument", SqlParamBool.False)
                .WithParameter("ItemsOnly", SqlParamBool.True)
                .WithParameter("DailyAllowsOnly", SqlParamBool.False)
                .WithParameter("ExpensesOnly", SqlParamBool.False)
                .WithParameter("AttachmentsOnly", SqlParamBool.False)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Returns a deferred query over all legs of one document, ordered by leg number, so it
        /// runs only when enumerated.
        /// </summary>
        public IQueryable<VRwTrvlItem> Get(string key)
        {
            return DbEntitySet.Where(q => q.AcKey == key).OrderBy(o => o.AnNo);
        }

        /// <summary>
        /// Returns the single leg with that key and number, or null when there is none.
        /// </summary>
        public VRwTrvlItem Get(string key, int ordinalNumber)
        {
            return DbEntitySet.FirstOrDefault(q => q.AcKey == key && q.AnNo == ordinalNumber);
        }

        #endregion
    }
}
