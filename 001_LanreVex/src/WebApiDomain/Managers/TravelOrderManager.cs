/*
 * Handles travel orders. Inserts, updates, copies and deletes go through stored procedures built
 * with SpCall, and each returns the first SpExecResult row or null. Lookups query the VRwTrvl
 * entity set or related views directly. Report and helper data come from SQL scripts that
 * SqlResourceHelper loads by resource name and that run through ExecuteScript. Add reads the
 * document type and the system parameters before it calls the insert procedure, so both injected
 * managers must be usable at that point.
 */
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// The entity type VRwTrvl backs DbEntitySet, so list and key lookups read that set, while the
    /// write operations call stored procedures on Context instead.
    /// </summary>
    public class TravelOrderManager : BaseManager<VRwTrvl>, ITravelOrderManager
    {
        /// <summary>
        /// Supplies the localization code that decides the cVersion value Add sends.
        /// </summary>
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        /// <summary>
        /// Resolves the document type in Add, so that its receiver can take the place of the
        /// order's payer.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        public TravelOrderManager(PantheonDbContext context, ITPaSysParamSysManager tPaSysParamSysManager, IDocumentTypeManager documentTypeManager) : base(context)
        {
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _documentTypeManager = documentTypeManager;
        }

        public SpExecResult Add(TravelOrder travelOrder, int currentUserId)
        {
            // Payer rule: when the document type has a non-null AcReceiver, that value is sent as
            // cPayer and travelOrder.Payer is ignored; when AcReceiver is null, the order's own
            // payer is sent.
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);
            var payer = (documentType.AcReceiver == null) ? travelOrder.Payer : documentType.AcReceiver;

            try
            {

                // Key, status and error go to the procedure as empty strings; the locals are not
                // read again, and the outcome comes back as the returned SpExecResult row.
                var keyTo = string.Empty;
                var status = string.Empty;
                var error = string.Empty;
                var version = string.Empty;

                // Only the MK and BA localization codes set a version; any other code leaves
                // cVersion as an empty string.
                var localization = Localization.Parse(_tPaSysParamSysManager.Get().AcLocalization);
                if(localization == Localization.Code.MK || localization == Localization.Code.BA)
                {
                    version = "202011";
                }
               

                // Returns the first result row, or null if the procedure yields none; cSumHours is
                // always sent as "F".
                return SpCall.WithContext(Context)
                    .WithSpName("pRW_TrvlInsert")
                    .WithParameter("cKey",keyTo)
                    .WithParameter("cStatus", status)
                    .WithParameter("cError", error)
                    .WithParameter("cDocType", travelOrder.DocumentType)
                    .WithParameter("dDate", travelOrder.Date)
                    .WithParameter("nUserId", currentUserId)
                    .WithParameter("cWorker", travelOrder.Worker)
                    .WithParameter("cCarRegNo", travelOrder.CarRegNo)
                    .WithParameter("cViacle", travelOrder.Vehicle)
                    .WithParameter("cDept", travelOrder.Dept)
                    .WithParameter("cDokStatus", travelOrder.Status ?? string.Empty)
                    .WithParameter("cVerifyStatus", travelOrder.VerifyStatus)
                    .WithParameter("cPayer", payer)
                    .WithParameter("nApprovedBy", travelOrder.ApprovedBy ?? 0)
                    .WithParameter("dDateCalc", travelOrder.DateCalc)
                    .WithParameter("nJobID", travelOrder.JobId)
                    .WithParameter("cVersion", version)
                    .WithParameter("cPlaceStart", travelOrder.AcPlaceStart)
                    .WithParameter("cPlaceFinish", travelOrder.AcPlaceFinish)
                    .WithParameter("cSumHours", "F")
                    .Execute<SpExecResult>()
                    .FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Unlike Add, this coalesces the string fields to empty strings before sending them, takes
        /// the payer straight from travelOrder without a document-type lookup and passes no
        /// cVersion.
        /// </summary>
        public SpExecResult Update(string acKey, TravelOrder travelOrder, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlUpdate")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("dDate", travelOrder.Date)
                .WithParameter("cWorker", travelOrder.Worker ?? string.Empty)
                .WithParameter("cCarRegNo", travelOrder.CarRegNo ?? string.Empty)
                .WithParameter("cViacle", travelOrder.Vehicle ?? string.Empty)
                .WithParameter("cDept", travelOrder.Dept ?? string.Empty)
                .WithParameter("cDokStatus", travelOrder.Status ?? string.Empty)
                .WithParameter("cVerifyStatus", travelOrder.VerifyStatus)
                .WithParameter("cPayer", travelOrder.Payer ?? string.Empty)
                .WithParameter("nApprovedBy", travelOrder.ApprovedBy ?? 0)
                .WithParameter("dDateCalc", travelOrder.DateCalc)
                .WithParameter("nJobID", travelOrder.JobId)
                .WithParameter("cPlaceStart", travelOrder.AcPlaceStart ?? string.Empty)
                .WithParameter("cPlaceFinish", travelOrder.AcPlaceFinish ?? string.Empty)
                .WithParameter("cSumHours", "F")
                .Execute<SpExecResult>()
                .FirstOrDefault();
        }

        /// <summary>
        /// The copy call always passes the current local time of the process as dDate, not a date
        /// taken from either order.
        /// </summary>
        public SpExecResult Copy(string acKeyFrom, string acKeyTo, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlCopy")
                .WithParameter("cKeyFrom", acKeyFrom)
                .WithParameter("cKeyTo", acKeyTo)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("dDate", DateTime.Now)
                .WithParameter("nUserId", currentUserId)
                .Execute<SpExecResult>()
                .FirstOrDefault();
        }

        /// <summary>
        /// WholeDocument is always passed as true, and status and error go in empty; the result is
        /// the first returned row or null.
        /// </summary>
        public SpExecResult Delete(string acKey, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("WholeDocument", SqlParamBool.True)
                .Execute<SpExecResult>()
                .FirstOrDefault();
        }

        /// <summary>
        /// This method writes back to pagedRequest: a SortColumn of AcKeyDisplay becomes AcKey, and
        /// an empty one becomes AcKey sorted descending, so callers see the adjusted values
        /// afterwards.
        /// </summary>
        public PagedResult<TravelOrdersList> Get(TravelOrderPagedRequest pagedRequest)
        {
            if (pagedRequest.SortColumn == "AcKeyDisplay")
            {
                pagedRequest.SortColumn = "AcKey";
            }

            if (string.IsNullOrEmpty(pagedRequest.SortColumn))
            {
                pagedRequest.SortColumn = "AcKey";
                pagedRequest.SortOrder = PagingExtensions.SortOrderDesc;
            }

            // Each condition is skipped when its input is null (the lists and dates) or empty
            // (UserWorker, Keywords). Keywords match the text columns by lowercased substring, but
            // AnValue and AdDate only by the prefix of their ToString text, so the keyword "12"
            // matches an AnValue whose text is "125.5" but not "312". Both date bounds are
            // inclusive.
            var filtered = DbEntitySet
                .Where(q =>

                (string.IsNullOrEmpty(pagedRequest.UserWorker) || q.AcWorker == pagedRequest.UserWorker) &&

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

            // TotalItems counts every filtered row before paging, so it reports the full number of
            // matches while Items holds only the requested page.
            return new PagedResult<TravelOrdersList>
            {
                TotalItems = filtered.Count(),
                Items = filtered.Paginate(pagedRequest)
            };
        }

        /// <summary>
        /// Returns null when no row has this key.
        /// </summary>
        public VRwTrvl Get(string acKey)
        {
            return DbEntitySet.FirstOrDefault(q => q.AcKey == acKey);
        }

        /// <summary>
        /// Returns a query that has not run yet; each enumeration executes it again against the
        /// database.
        /// </summary>
        public IQueryable<VRwTrvl> GetByListAcKeys(List<string> acKeys)
        {
            return DbEntitySet.Where(x => acKeys.Contains(x.AcKey));
        }

        /// <summary>
        /// The filter is deferred, so the query runs only when the caller enumerates the result.
        /// </summary>
        public IEnumerable<VRwTrvl> GetByWorker(string worker)
        {

            return DbEntitySet.Where(q => q.AcWorker == worker);
            
        }

        /// <summary>
        /// Falls back to 0 when the script returns no row or a null anPriceTo, so a caller cannot
        /// tell a missing rate from a zero one.
        /// </summary>
        public decimal GetPriceKmFactor(DateTime adDate, string currency)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetPriceKmFactor");
            var priceKM = SpCall.WithContext(Context)
                       .WithSql(sql)
                       .WithParameter("adDate", adDate)
                       .WithParameter("currency", currency)
                       .ExecuteScript<TravelOrderPriceKM>()
                       .FirstOrDefault();

            return priceKM?.anPriceTo ?? 0;
        }

        /// <summary>
        /// The result lists transport costs first, then other costs, then overnight stays; the last
        /// two share one loader and differ only in their script and cost type tag.
        /// </summary>
        public IEnumerable<TravelOrderOtherCostItemValue> GetReportCosts(string acKey)
        {
            var transportCosts = GetReportTransportCostsData(acKey, "TravelOrders.ReportTransportCosts");
            var otherCosts = GetReportOtherCosts(acKey, "TravelOrders.ReportOtherCosts", TravelOrderCostType.Other);
            var overnightCosts = GetReportOtherCosts(acKey, "TravelOrders.ReportOvernightCosts", TravelOrderCostType.OvernightStay);

            return transportCosts.Concat(otherCosts).Concat(overnightCosts);
        }

        /// <summary>
        /// Returns null when the script yields no row.
        /// </summary>
        public string GetGoogleApiKey()
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetGoogleApiKey");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .ExecuteScript<GoogleApiKey>().FirstOrDefault()?.acGoogleApiKey;
        }

        /// <summary>
        /// Picks the position with the lowest anNo for the key, or null if there is none.
        /// </summary>
        public VHrTrvlReportPoz GetReportPosition(string acKey)
        {
            return Context.VhrTrvlReportPositions
                .Where(s => s.acKey == acKey)
                .OrderBy(s => s.anNo)
                .FirstOrDefault();
        }

        public IEnumerable<TravelOrderTicketCosts> GetTicketCosts(string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetTicketCosts");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelOrderTicketCosts>();
        }

        public TravelReportCachReg GetAdvancePayment(string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetCachReg");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelReportCachReg>().FirstOrDefault();
        }

        /// <summary>
        /// The four branches cover every combination of the two flags. Only rows of the same
        /// document type with anState above 0 count. "Previous" takes keys that sort before acKey
        /// in descending order and "next" takes keys after it in ascending order, so the first row
        /// is the adjacent key. hasGranulo also limits the rows to the given worker. For keys A1,
        /// A2 and A3 with acKey A2, previous gives A1 and next gives A3; at either end the result
        /// is null.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, string worker, bool hasGranulo, bool isPrevious)
        {
            IQueryable<VHrTrvlAutho> neighbourQuery = Context.VHrTrvlAutho.AsQueryable();

            if (isPrevious && !hasGranulo)
            {
                neighbourQuery = neighbourQuery.Where(s => s.acDocType == docType && s.anState > 0 && string.Compare(acKey, s.acKey) == 1).OrderByDescending(s => s.acKey);
            }
            else
            if (!isPrevious && !hasGranulo) 
            {
                neighbourQuery = neighbourQuery.Where(s => s.acDocType == docType && s.anState > 0 && string.Compare(acKey, s.acKey) == -1).OrderBy(s => s.acKey);
            }
            else
            if (isPrevious && hasGranulo)
            {
                neighbourQuery = neighbourQuery.Where(s => s.acDocType == docType && s.anState > 0 && string.Compare(acKey, s.acKey) == 1 && s.acWorker == worker).OrderByDescending(s => s.acKey);
            }
            else
            if (!isPrevious && hasGranulo)
            {
                neighbourQuery = neighbourQuery.Where(s => s.acDocType == docType && s.anState > 0 && string.Compare(acKey, s.acKey) == -1 && s.acWorker == worker).OrderBy(s => s.acKey);
            }

            return neighbourQuery.FirstOrDefault()?.acKey;
        }

        /// <summary>
        /// Returns the first row the script produces for this key, vehicle and date range, or null
        /// when it produces none.
        /// </summary>
        public VehicleInUse CheckIfVehicleInUse(string acKey, string carRegNo, DateTime? dateStart, DateTime? dateEnd)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIfVehicleInUse");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("@AcKey", acKey)
                .WithParameter("@CarRegNo", carRegNo)
                .WithParameter("@DateStart", dateStart)
                .WithParameter("@DateEnd", dateEnd)
                .ExecuteScript<VehicleInUse>().FirstOrDefault();

        }

        // internal
        private IEnumerable<TravelOrderOtherCostItemValue> GetReportTransportCostsData(string acKey, string sqlResource)
        {
            // Rows with a null or empty acNote are dropped before mapping, so transport entries
            // without a note never reach the report.
            var sql = SqlResourceHelper.GetResourceContent(sqlResource);

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<VHrTrvlOtherCostItemValue>()
                .Where(q => string.IsNullOrEmpty(q.acNote) == false)
                .ToReportTransportCostsResponseModels();
        }

        /// <summary>
        /// Unlike the transport loader, this keeps every row, and type tags each mapped item as
        /// either other costs or overnight stays.
        /// </summary>
        private IEnumerable<TravelOrderOtherCostItemValue> GetReportOtherCosts(string acKey, string sqlResource, TravelOrderCostType type)
        {
            var sql = SqlResourceHelper.GetResourceContent(sqlResource);
            var data = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<VHrTrvlOtherCostItemValue>();

            return data.ToReportCostsResponseModels(type);
        }
    }
}
