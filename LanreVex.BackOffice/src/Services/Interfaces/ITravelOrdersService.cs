/*
 * Declares the asynchronous operations for travel orders: reading and paging orders, deleting and
 * copying them, building cost, daily-allowance and report data, updating the header, adding
 * approval requests, and supplying dropdown, lookup and print-filter data plus printing. Every
 * member returns a Task, so implementations are awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using TravelOrder = LanreVex.WebApi.Contracts.TravelOrder;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersService
    {
        #region '-- View Methods --'
        Task<TravelOrder> GetTravelOrderAsync(string AcKey);
        Task<TravelOrderAllDataResponse> GetTravelOrderAllDataAsync(string AcKey);
        /// <summary>
        /// Pairs a paging request with a separate grid filter model, and the result comes back
        /// wrapped for a DataTables grid.
        /// </summary>
        Task<DataTablesResponse<TravelOrdersList>> GetTravelOrdersAsync(TravelOrderPagedRequest pagedRequest, TravelOrdersGridFilterModel filterModel);
        /// <summary>
        /// The search term defaults to an empty string, so callers may omit it.
        /// </summary>
        Task<IEnumerable<Select2Response>> GetNotes(string acKey, string searchTerm = "");
        Task<IEnumerable<PaDepartment>> GetDepartments();
        Task<DeleteResponse> DeleteTravelOrderAsync(string acKey);
        /// <summary>
        /// Yields a string rather than a TravelOrder.
        /// </summary>
        Task<string> CopyTravelOrderAsync(string acKey);
        Task<decimal> GetFxRate(string currency, System.DateTime date);
        #endregion

        /// <summary>
        /// A status query kept apart from DeleteTravelOrderAsync, which performs the deletion.
        /// </summary>
        Task<TravelOrderDeleteResponse> GetDeleteStatus(string acKey);
        Task<IEnumerable<TravelOrderOtherCostItemValue>> GetReportCosts(string acKey);
        Task<IEnumerable<TravelOrderCostDailyAllow>> GetDailyAllowCost(string acKey);
        /// <summary>
        /// Receives the order key together with an existing sequence of daily allowances and
        /// returns a sequence of the same type.
        /// </summary>
        Task<IEnumerable<TravelOrderDailyAllow>> GetReportDailyAllowCost(string acKey, IEnumerable<TravelOrderDailyAllow> dailyAllows);
        Task<TravelOrder3CC> Get3CCReportData(string acKey);
        Task<TravelOrdersFilterData> GetFilterDropdownData();
        Task<TravelOrdersPrintFilterData> GetTravelOrdersPrintFilterData();
        Task<TravelOrder> UpdateTravelOrderHeader(TravelOrder travelOrderHeader);
        Task<StatusResponse> AddRequest(TravelOrderApprove request);

        #region '-- DropDown Values --'
        /// <summary>
        /// Unlike the other dropdown sources this yields plain objects, so callers must know the
        /// element shape; isMobile defaults to false.
        /// </summary>
        Task<IEnumerable<object>> EmployeeDropDownValues(string docType, string searchTerm = "", string filterBy = "", bool isMobile = false);
        Task<IEnumerable<Select2Response>> StatusDropdownValues(string docType, string searchTerm);
        Task<IEnumerable<Select2Response>> ApproversDropdownValues(string searchTerm);
        Task<IEnumerable<Select2Response>> WorkersActiveJobsDropdownValues(string searchTerm, string filterBy);
        #endregion

        /// <summary>
        /// The result type is a printing-error response.
        /// </summary>
        Task<PaasPrintingErrorResponse> Print(TravelOrdersPrintRequest request);
        Task<IEnumerable<Select2Response>> GetTravelOrdersKeysLookupItems(string searchTerm = "");
    }
}
