/*
 * Reads and writes travel orders. Inserts, updates, copies and deletes each call a named stored
 * procedure through SpCall and return the first SpExecResult row. Reads query the VRwTrvl view set
 * from the base manager, other context views, or SQL scripts loaded from embedded resources by
 * name. Add asks the document type manager for the payer and the system parameter manager for the
 * localization before it calls its procedure. The paged Get narrows the view by a leader's team,
 * keywords and filter lists, then counts and pages the same query. The report helpers merge three
 * cost scripts into one sequence.
 */
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using Localization = SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderManager : BaseManager<VRwTrvl>, ITravelOrderManager
    {
        /// <summary>
        /// Collaborators used only by Add (system parameters and document types) and by the paged
        /// Get (leader team lookup).
        /// </summary>
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IvhrPrsnManager _vrhPrsnManager;

        public TravelOrderManager(
            PantheonDbContext context,
            ITPaSysParamSysManager tPaSysParamSysManager,
            IDocumentTypeManager documentTypeManager,
            IvhrPrsnManager vrhPrsnManager
        ) : base(context)
        {
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _documentTypeManager = documentTypeManager;
            _vrhPrsnManager = vrhPrsnManager;

        }

        public SpExecResult Add(TravelOrder travelOrder, int currentUserId)
        {
            // The document type decides the payer. When the type has a receiver set, that receiver
            // is sent as cPayer and the order's own Payer is ignored; when the receiver is null,
            // the order's Payer is sent instead.
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);
            string acPayer = documentType.AcReceiver == null ? travelOrder.Payer : documentType.AcReceiver;

            try
            {
                // These locals start empty and are passed as the procedure's key, status and error
                // inputs; the outcome of the call comes back in the returned SpExecResult.
                string ckey = string.Empty;
                string cStatus = string.Empty;
                string cError = string.Empty;
                string cCandState = string.Empty;
                string cVersion = string.Empty;

                // Only the first system parameter row's localization is read. For the EN and Np
                // codes cVersion carries a fixed version value; for any other code it stays an
                // empty string.
                var loc = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault());
                if (loc == Localization.Code.EN || loc == Localization.Code.Np)
                {
                    cVersion = "202011";
                }
                // Date and DateCalc are cut to midnight with .Date, and SumHours is sent as the
                // single character T or F. ApprovedBy falls back to 0 and Status to an empty
                // string when null, while the other strings are sent as they are, nulls included.
                return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlInsert")
                .WithParameter("cKey", ckey)
                .WithParameter("cStatus", cStatus)
                .WithParameter("cError", cError)
                .WithParameter("cDocType", travelOrder.DocumentType)
                .WithParameter("dDate", travelOrder.Date.Date)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("cWorker", travelOrder.Worker)
                .WithParameter("cCarRegNo", travelOrder.CarRegNo)
                .WithParameter("cViacle", travelOrder.Vehicle)
                .WithParameter("cDept", travelOrder.Dept)
                .WithParameter("cDokStatus", travelOrder.Status ?? string.Empty)
                .WithParameter("cVerifyStatus", travelOrder.VerifyStatus)
                .WithParameter("cPayer", acPayer)
                .WithParameter("nApprovedBy", travelOrder.ApprovedBy ?? 0)
                .WithParameter("dDateCalc", travelOrder.DateCalc?.Date)
                .WithParameter("nJobID", travelOrder.JobId)
                .WithParameter("cVersion", cVersion)
                .WithParameter("cPlaceStart", travelOrder.AcPlaceStart)
                .WithParameter("cPlaceFinish", travelOrder.AcPlaceFinish)
                .WithParameter("cSumHours", travelOrder.SumHours ? "T" : "F"
            ).Execute<SpExecResult>().FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public SpExecResult Update(string acKey, TravelOrder travelOrder, int currentUserId)
        {
            // The key being changed comes from acKey, not from the order, and no document type or
            // version parameter is sent. Unlike Add, the worker, car, vehicle, department, status,
            // payer and place strings fall back to an empty string when null, and the payer is
            // taken straight from the order without the document type lookup.
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlUpdate")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("dDate", travelOrder.Date.Date)
                .WithParameter("cWorker", travelOrder.Worker ?? string.Empty)
                .WithParameter("cCarRegNo", travelOrder.CarRegNo ?? string.Empty)
                .WithParameter("cViacle", travelOrder.Vehicle ?? string.Empty)
                .WithParameter("cDept", travelOrder.Dept ?? string.Empty)
                .WithParameter("cDokStatus", travelOrder.Status ?? string.Empty)
                .WithParameter("cVerifyStatus", travelOrder.VerifyStatus)
                .WithParameter("cPayer", travelOrder.Payer ?? string.Empty)
                .WithParameter("nApprovedBy", travelOrder.ApprovedBy ?? 0)
                .WithParameter("dDateCalc", travelOrder.DateCalc?.Date)
                .WithParameter("nJobID", travelOrder.JobId)

                .WithParameter("cPlaceStart", travelOrder.AcPlaceStart ?? string.Empty)
                .WithParameter("cPlaceFinish", travelOrder.AcPlaceFinish ?? string.Empty)
                .WithParameter("cSumHours", travelOrder.SumHours ? "T" : "F"
            ).Execute<SpExecResult>().FirstOrDefault();
        }

        public SpExecResult Copy(string acKeyFrom, string acKeyTo, int currentUserId)
        {
            // Copies the order under acKeyFrom to acKeyTo. dDate is the current local time with
            // its time part kept, unlike Add and Update, which send dates cut to midnight.
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlCopy")
                .WithParameter("cKeyFrom", acKeyFrom)
                .WithParameter("cKeyTo", acKeyTo)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("dDate", DateTime.Now)
                .WithParameter("nUserId", currentUserId)
            .Execute<SpExecResult>().FirstOrDefault();
        }

        public SpExecResult Delete(string acKey, int currentUserId)
        {
            // WholeDocument is always sent as true for this call.
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("WholeDocument", SqlParamBool.True)
            .Execute<SpExecResult>().FirstOrDefault();
        }

        public PagedResult<TravelOrdersList> Get(TravelOrderPagedRequest pagedRequest, string? worker = null, bool travelOrderOnlyLeader = false)
        {
            // A leader limited to his team sees the orders of the workers he leads and his own.
            var leaderWorkers = travelOrderOnlyLeader && !string.IsNullOrEmpty(worker) ? _vrhPrsnManager.GetLeaderWorkersCodes(worker) ?? new List<string>() : null;

            // A sort on the display key is mapped to the underlying AcKey. With no sort column at
            // all, the list defaults to AcKey descending, so the highest keys come first.
            if (pagedRequest.SortColumn == "AcKeyDisplay")
            {
                pagedRequest.SortColumn = "AcKey";
            }

            if (string.IsNullOrEmpty(pagedRequest.SortColumn))
            {
                pagedRequest.SortColumn = "AcKey";
                pagedRequest.SortOrder = PagingExtensions.SortOrderDesc;
            }

            // leaderWorkers stays null, and so filters nothing, unless the leader-only flag is set
            // and a worker is given. A null team list from the person manager becomes an empty
            // list, which leaves only the worker's own orders. Every other null or empty filter is
            // skipped. Keywords match case-insensitively anywhere in the key, view key, worker,
            // status name, department, vehicle and document type, but the value and date match
            // only when their text form starts with the keywords as typed. Filter lists match
            // exact values, and both date bounds are inclusive.
            var filtered = DbEntitySet
                .Where(q =>

                (string.IsNullOrEmpty(pagedRequest.UserWorker) || q.AcWorker == pagedRequest.UserWorker) &&

                (leaderWorkers == null || leaderWorkers.Contains(q.AcWorker) || q.AcWorker == worker) &&

                (string.IsNullOrEmpty(pagedRequest.Keywords) || (q.AcKey.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AcKeyView.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AcWorker.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AcVerifyStatusName.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AcDept.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AnValue.ToString().StartsWith(pagedRequest.Keywords) ||
                q.AcVehicle.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AcDocType.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
                q.AdDate.ToString().StartsWith(pagedRequest.Keywords))) &&
                (pagedRequest.Workers == null || pagedRequest.Workers.Contains(q.AcWorker)) &&
                (pagedRequest.Departments == null || pagedRequest.Departments.Contains(q.AcDept)) &&
                (pagedRequest.Statuses == null || pagedRequest.Statuses.Contains(q.AcVerifyStatusName)) &&
                (pagedRequest.Vehicles == null || pagedRequest.Vehicles.Contains(q.AcCarRegNo)) &&
                (pagedRequest.DocTypes == null || pagedRequest.DocTypes.Contains(q.AcDocType)) &&
                (pagedRequest.TravelDateFrom == null || q.AdDate >= pagedRequest.TravelDateFrom) &&
                (pagedRequest.TravelDateTo == null || q.AdDate <= pagedRequest.TravelDateTo)
                ).ToResponseModels()
                .Filter(pagedRequest)
                .Sort(pagedRequest);

            // Count and Paginate both run on the same filtered, sorted query, so TotalItems is the
            // number of matches before paging, not the size of the returned page.
            return new PagedResult<TravelOrdersList>
            {
                TotalItems = filtered.Count(),
                Items = filtered.Paginate(pagedRequest)
            };
        }

        /// <summary>
        /// Returns null when no row has the key.
        /// </summary>
        public VRwTrvl Get(string acKey)
        {
            return DbEntitySet.FirstOrDefault(q => q.AcKey == acKey);
        }

        /// <summary>
        /// The query is returned unexecuted, and an empty key list yields no rows.
        /// </summary>
        public IQueryable<VRwTrvl> GetByListAcKeys(List<string> acKeys)
        {
            return DbEntitySet.Where(x => acKeys.Contains(x.AcKey));
        }

        /// <summary>
        /// The result is the view query typed as IEnumerable, so each enumeration runs it again
        /// against the database.
        /// </summary>
        public IEnumerable<VRwTrvl> GetByWorker(string worker)
        {
            return DbEntitySet.Where(q => q.AcWorker == worker);
        }

        /// <summary>
        /// Returns anPriceTo from the first row the script yields for the date and currency. It
        /// returns 0 when the script yields no row or that value is null.
        /// </summary>
        public decimal GetPriceKmFactor(DateTime adDate, string currency)
        {
            var script = SqlResourceHelper.GetResourceContent("TravelOrders.GetPriceKmFactor");

            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("adDate", adDate)
                .WithParameter("currency", currency)
                .ExecuteScript<TravelOrderPriceKM>().FirstOrDefault()
                ?.anPriceTo ?? 0;
        }

        /// <summary>
        /// Transport costs come first, then other costs, then overnight stays. The last two share
        /// one reader and differ only in the script they run and the cost type stamped on each
        /// item.
        /// </summary>
        public IEnumerable<TravelOrderOtherCostItemValue> GetReportCosts(string acKey)
        {
            var transportCosts = GetReportTransportCostsData(acKey, "TravelOrders.ReportTransportCosts");
            var otherCosts = GetReportOtherCosts(acKey, "TravelOrders.ReportOtherCosts", TravelOrderCostType.Other);
            var overnigthCosts = GetReportOtherCosts(acKey, "TravelOrders.ReportOvernightCosts", TravelOrderCostType.OvernightStay);
            return transportCosts.Concat(otherCosts).Concat(overnigthCosts);
        }

        /// <summary>
        /// Returns the key column of the first row the script yields, or null when it yields none.
        /// </summary>
        public string GetGoogleApiKey()
        {
            var script = SqlResourceHelper.GetResourceContent("TravelOrders.GetGoogleApiKey");

            return SpCall.WithContext(Context)
                .WithSql(script)
                .ExecuteScript<GoogleApiKey>()
                .FirstOrDefault()?.acGoogleApiKey;
        }

        /// <summary>
        /// Picks the position with the lowest anNo for the key, or null when the key has no
        /// position.
        /// </summary>
        public VHrTrvlReportPoz GetReportPosition(string acKey)
        {
            return Context.VhrTrvlReportPositions
                .Where(s => s.acKey == acKey)
                .OrderBy(s => s.anNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns every row the ticket cost script yields for the key, with no further filtering
        /// here.
        /// </summary>
        public IEnumerable<TravelOrderTicketCosts> GetTicketCosts(string acKey)
        {
            var script = SqlResourceHelper.GetResourceContent("TravelOrders.GetTicketCosts");

            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelOrderTicketCosts>();
        }

        /// <summary>
        /// Only the first row the script returns is used, so the result is null when it returns
        /// none.
        /// </summary>
        public TravelReportCachReg GetAdvancePayment(string acKey)
        {
            var script = SqlResourceHelper.GetResourceContent("TravelOrders.GetCachReg");

            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelReportCachReg>().FirstOrDefault();
        }

        /// <summary>
        /// Finds the nearest earlier or later order key of the same document type among rows with
        /// AnState above zero. When hasGranulo is set, the search is limited to orders of the given
        /// worker. Returns null when there is no such key in that direction.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, string worker, bool hasGranulo, bool isPrevious)
        {
            IQueryable<VHrTrvlAutho> res = Context.VHrTrvlAutho.AsQueryable();

            // The four branches cover every combination of the two flags. string.Compare(acKey,
            // key) == 1 keeps keys that sort before acKey, and == -1 keeps keys that sort after
            // it; descending or ascending order then puts the nearest key first. Example: with
            // keys K1, K2 and K3 and acKey K2, previous gives K1 and next gives K3.
            if (isPrevious && !hasGranulo)
            {
                res = res.Where(s => s.AcDocType == docType && s.AnState > 0 && string.Compare(acKey, s.AcKey) == 1)
                    .OrderByDescending(s => s.AcKey);
            }
            else if (!isPrevious && !hasGranulo)
            {
                res = res.Where(s => s.AcDocType == docType && s.AnState > 0 && string.Compare(acKey, s.AcKey) == -1)
                    .OrderBy(s => s.AcKey);
            }
            else if (isPrevious && hasGranulo)
            {
                res = res.Where(s => s.AcDocType == docType && s.AnState > 0 && string.Compare(acKey, s.AcKey) == 1 && s.AcWorker == worker)
                    .OrderByDescending(s => s.AcKey);
            }
            else if (!isPrevious && hasGranulo)
            {
                res = res.Where(s => s.AcDocType == docType && s.AnState > 0 && string.Compare(acKey, s.AcKey) == -1 && s.AcWorker == worker)
                    .OrderBy(s => s.AcKey);
            }

            return res.FirstOrDefault()?.AcKey;
        }

        /// <summary>
        /// Returns the first row of the vehicle check script for the car and the optional date
        /// range, with acKey passed along, or null when the script returns no row.
        /// </summary>
        public VehicleInUse CheckIfVehicleInUse(string acKey, string carRegNo, DateTime? dateStart, DateTime? dateEnd)
        {
            var script = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIfVehicleInUse");

            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("@AcKey", acKey)
                .WithParameter("@CarRegNo", carRegNo)
                .WithParameter("@DateStart", dateStart)
                .WithParameter("@DateEnd", dateEnd)
                .ExecuteScript<VehicleInUse>().FirstOrDefault();
        }

        /// <summary>
        /// Checks the base travel table rather than the view and ignores dates, so any order ever
        /// made with the car counts.
        /// </summary>
        public bool IsVehicleInUse(string carRegNo)
        {
            return Context.Set<THrTrvl>().Any(t => t.AcCarRegNo == carRegNo);
        }

        /// <summary>
        /// Matches the start of the display key without regard to case, or keeps all rows when
        /// searchTerm is empty. Results are ordered by key, capped at 100 and read without change
        /// tracking.
        /// </summary>
        public IQueryable<VRwTrvl> GetAcKeysDropdownData(string searchTerm)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcKeyView.ToLower().StartsWith(searchTerm.ToLower()))
                .AsNoTracking()
                .OrderBy(x => x.AcKey)
                .ThenBy(x => x.AcKeyView)
                .Take(100);
        }

        /// <summary>
        /// Get the report data from stored script
        /// </summary>
        /// <param name="acKey">Travel order key</param>
        /// <param name="sqlResource">Name of the script in resources</param>
        /// <returns>List of costs</returns>
        private IEnumerable<TravelOrderOtherCostItemValue> GetReportTransportCostsData(string acKey, string sqlResource)
        {
            var script = SqlResourceHelper.GetResourceContent(sqlResource);

            // Rows with a null or empty note are dropped before mapping, so only transport items
            // that have a note reach the report.
            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("acKey", acKey)
                .ExecuteScript<VHrTrvlOtherCostItemValue>().Where(q => !string.IsNullOrEmpty(q.acNote)).ToReportTransportCostsResponseModels();
        }

        private IEnumerable<TravelOrderOtherCostItemValue> GetReportOtherCosts(string acKey, string sqlResource, TravelOrderCostType type)
        {
            // Every row is kept and mapped with the given cost type, unlike the transport reader,
            // which drops rows without a note.
            var script = SqlResourceHelper.GetResourceContent(sqlResource);

            return SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("acKey", acKey)
                .ExecuteScript<VHrTrvlOtherCostItemValue>().ToReportCostsResponseModels(type);
        }
    }
}
