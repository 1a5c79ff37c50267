/*
 * Writes and reads the distance rows of a travel order, each identified by an order key and an
 * ordinal number. Inserts, updates and deletes run stored procedures through SpCall on the shared
 * context, and each returns the first SpExecResult row, whose Status "T" the batch Update treats
 * as success. Before inserting, Add takes department, purpose and cost driver from the document
 * type and the worker's active job. The batch Update calls Add for each row that has no ordinal
 * number yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Reads query the VRwTrvlItem entity set from BaseManager, while writes go through stored
    /// procedures instead.
    /// </summary>
    public class TravelOrderDistanceManager : BaseManager<VRwTrvlItem>, ITravelOrderDistanceManager
    {
        private readonly ITravelOrderDailyAllowManager _travelOrderDailyAllowManager;
        /// <summary>
        /// Used in Add to load the document type when the caller passes none.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Supplies the worker's active jobs, and the first of them gives the cost driver for rows
        /// that are not copies.
        /// </summary>
        private readonly IThrPrsnJobManager _thrPrsnJobManager;

        // Constructor
        public TravelOrderDistanceManager(PantheonDbContext context, ITravelOrderDailyAllowManager travelOrderDailyAllowManager, IDocumentTypeManager documentTypeManager, IThrPrsnJobManager thrPrsnJobManager)
          : base(context)
        {
            _travelOrderDailyAllowManager = travelOrderDailyAllowManager;
            _documentTypeManager = documentTypeManager;
            _thrPrsnJobManager = thrPrsnJobManager;
        }

        // Methods

        // Add/Edit/Delete

        public SpExecResult Add(TravelOrderDistance travelOrderDistance, int userId, string docType, string worker, bool isCopy, int? anNo = default, VPaSetDocType documentType = null)
        {
            // A document type passed in is used as is, so a caller can skip the lookup by docType
            // code. Non-empty AcDept and AcName2 on it override the row's own Dept and Purpose;
            // for example, an empty AcDept leaves dept equal to travelOrderDistance.Dept.
            string dept;
            string purpose;

            VPaSetDocType getDocType = documentType ?? _documentTypeManager.GetDocumentTypeById(docType);

            dept = (getDocType.AcDept == null || getDocType.AcDept == string.Empty) ? travelOrderDistance.Dept : getDocType.AcDept;
            purpose = (getDocType.AcName2 == null || getDocType.AcName2 == string.Empty) ? travelOrderDistance.Purpose : getDocType.AcName2;
            // A copied row keeps the cost driver it already carries. Any other row takes acCostDrv
            // from the worker's first active job, or null when the lookup yields null or no job.
            if (isCopy)
            {
                travelOrderDistance.CostDrv = travelOrderDistance.CostDrv;
            }
            else
            {
                travelOrderDistance.CostDrv =
                    _thrPrsnJobManager.GetActiveJobs(worker)?.FirstOrDefault()
                    ?.acCostDrv;

            }

            // cStatus and cError are sent empty, and the outcome is read from the first result
            // row, which is null when the procedure returns none. A null Post is sent as an empty
            // string, and anNo defaults to null.
            SpExecResult newItem = SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlItemInsert")
                .WithParameter("nNo", anNo)
                .WithParameter("cKey", travelOrderDistance.AcKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", userId)
                .WithParameter("cNode", travelOrderDistance.Node)
                .WithParameter("dDateHourFrom", travelOrderDistance.DateHourFrom)
                .WithParameter("dDateHourTo", travelOrderDistance.DateHourTo)
                .WithParameter("nKm", travelOrderDistance.Km)
                .WithParameter("nKMCounterBefore", travelOrderDistance.KMCounterBefore)
                .WithParameter("nKMCounterAfter", travelOrderDistance.KMCounterAfter)
                .WithParameter("cPurpose", purpose)
                .WithParameter("nPriceKm", travelOrderDistance.PriceKm)
                .WithParameter("cRetNote", string.Empty)
                .WithParameter("cSubject", travelOrderDistance.acSubject)
                .WithParameter("cCity", travelOrderDistance.City)
                .WithParameter("cCountry", travelOrderDistance.Country)
                .WithParameter("cPost", travelOrderDistance.Post ?? string.Empty)
                .WithParameter("cCostDrv", travelOrderDistance.CostDrv)
                .WithParameter("cDept", dept)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return newItem;
        }

        public SpExecResult Update(TravelOrderDistance travelOrderDistance, int userId)
        {
            // Unlike Add, Purpose and Dept are sent exactly as they are on the row, with no
            // document-type override, and a null Dept becomes an empty string.
            string dept = travelOrderDistance.Dept ?? string.Empty;

            // The row's OrdinalNumber is sent as nNo next to AcKey. NotInCurrency is sent as "T"
            // or "F", and a null Currency as an empty string.
            SpExecResult updatedItem = SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlItemUpdate")
                .WithParameter("cKey", travelOrderDistance.AcKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nNo", travelOrderDistance.OrdinalNumber)
                .WithParameter("nUserId", userId)
                .WithParameter("cNode", travelOrderDistance.Node)
                .WithParameter("dDateHourFrom", travelOrderDistance.DateHourFrom)
                .WithParameter("dDateHourTo", travelOrderDistance.DateHourTo)
                .WithParameter("nKm", travelOrderDistance.Km)
                .WithParameter("nKMCounterBefore", travelOrderDistance.KMCounterBefore)
                .WithParameter("nKMCounterAfter", travelOrderDistance.KMCounterAfter)
                .WithParameter("cPurpose", travelOrderDistance.Purpose)
                .WithParameter("nPriceKm", travelOrderDistance.PriceKm)
                .WithParameter("cRetNote", travelOrderDistance.ReturnNote)
                .WithParameter("cSubject", travelOrderDistance.acSubject)
                .WithParameter("cCity", travelOrderDistance.City)
                .WithParameter("cCountry", travelOrderDistance.Country)
                .WithParameter("cPost", travelOrderDistance.Post ?? string.Empty)
                .WithParameter("cCostDrv", travelOrderDistance.CostDrv)
                .WithParameter("cDept", dept)
                .WithParameter("cNotInCurrency", travelOrderDistance.NotInCurrency ? "T" : "F")
                .WithParameter("cCurrency", travelOrderDistance.Currency ?? string.Empty)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return updatedItem;
        }

        public SpExecResult Update(IEnumerable<TravelOrderDistance> distances, int currentUserId, string docType, string worker, bool isCopy = false)
        {
            // An empty sequence counts as success. Only rows whose OrdinalNumber is null are
            // inserted, each through Add with the same document type, worker and copy flag, and
            // numbered rows are not sent anywhere. For example, rows numbered null, 2 and null
            // cause two Add calls.
            if (distances.Count() == 0)
            {
                return new SpExecResult() { Status = "T" };
            }

            var acKey = distances.FirstOrDefault().AcKey;

            var tmpList = distances.Where(x => x.OrdinalNumber == null).ToList();

            foreach (var item in tmpList)
            {
                // A failed insert stops the loop and its result is returned to the caller.
                var insertResult = Add(item, currentUserId, docType, worker, isCopy);
                // A null result counts as success, so only a row whose Status is not "T" ends the
                // batch. Rows inserted before that stay inserted.
                if (insertResult != null && insertResult.Status != "T")
                {
                    return insertResult;
                }
            }

            return new SpExecResult() { Status = "T" };
        }

        public SpExecResult Delete(string acKey, int ordinalNumber, int currentUserId)
        {
            // The row is named by order key and ordinal number. The first result row is returned,
            // or null when there is none.
            SpExecResult deleteItem = SpCall.WithContext(Context)
                .WithSpName("SELTATIX_TrvlItemDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nNo", ordinalNumber)
                .WithParameter("nUserId", currentUserId)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return deleteItem;
        }

        // Get

        public IQueryable<VRwTrvlItem> Get(string key)
        {
            // A deferred query that returns the order's rows in ascending ordinal order.
            return DbEntitySet.Where(q => q.AcKey == key).OrderBy(o => o.AnNo);
        }

        public VRwTrvlItem Get(string key, int ordinalNumber)
        {
            // Returns null when no row has that key and ordinal number.
            return DbEntitySet.FirstOrDefault(q => q.AcKey == key && q.AnNo == ordinalNumber);
        }

        public VRwTrvlItem GetLast(string key)
        {
            // Returns the row with the highest ordinal number for the key, or null when the order
            // has no rows.
            return DbEntitySet.Where(q => q.AcKey == key).OrderByDescending(o => o.AnNo).FirstOrDefault();
        }

        public List<RenumberItem> RenumberPositions(string key, List<RenumberItem> renumberedItems, int newPosition)
        {
            // Items are handled in order of NewPosition. Each one's OldPosition goes to the
            // procedure together with a running position that starts at newPosition and rises by
            // one per item. After each call, the first item whose OldPosition matches is given the
            // assigned position, and that same list is returned. For example, with newPosition 5
            // and items (old 7, new 1) and (old 3, new 2), the calls move 7 to 5 and then 3 to 6.
            foreach (int oldPos in renumberedItems.OrderBy(x => x.NewPosition).Select(x => x.OldPosition))
            {
                SpCall.WithContext(Context)
                    .WithParameter("@cKljuc", key)
                    .WithParameter("@nPozOld", oldPos)
                    .WithParameter("@nPozNew", newPosition)
                    .WithSpName("pHR_TrvlItemInsertItem")
                    .ExecuteCommand();
                renumberedItems.Where(x => x.OldPosition == oldPos).FirstOrDefault().OldPosition = newPosition;
                newPosition++;
            }
            return renumberedItems;
        }

        public void MovePositions(string acKey, int fromPosition)
        {
            // Passes the order key and the start position to the procedure and reads nothing back.
            SpCall.WithContext(Context)
                .WithParameter("@cKljuc", acKey)
                .WithParameter("@nPoz", fromPosition)
                .WithSpName("pHR_TrvlItemInsert")
                .ExecuteCommand();
        }

    }
}
