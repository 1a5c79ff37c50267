/*
 * Handles travel-order work for the back office by passing each call on to a remote API, either
 * through the typed travel-order and distance clients or through the generic helper with routes
 * built here, and every call carries the current user's token. Most methods return the API result
 * as it comes. A few reshape it: some turn it into dropdown items, one filters employees by the
 * caller's update rights, and one swaps in daily-allowance data from the API under English
 * localization. CopyTravelOrderAsync chains several calls in a fixed order: it reads the source
 * order and its distances, creates a new order, then adds the distances under the new key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Helpers;
using LanreVex.WebClient.PantheonApi.Interfaces;
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class TravelOrdersService : ITravelOrdersService
    {
        private readonly IPantheonApiTravelOrdersClient _pantheonApiTravelOrdersClient;
        /// <summary>
        /// Used only by CopyTravelOrderAsync, to read the source order's distances and to add them
        /// to the copy.
        /// </summary>
        private readonly IPantheonApiTravelOrderDistancesClient _pantheonApiTravelOrderDistancesClient;
        /// <summary>
        /// Generic helper for routes that the typed clients do not expose here; the route strings
        /// are written inline in each method.
        /// </summary>
        private readonly IPantheonApiHelper _pantheonApiHelper;
        /// <summary>
        /// Supplies the caller's worker code and update rights, which only EmployeeDropDownValues
        /// uses to filter employees.
        /// </summary>
        private readonly IAuthInfo _authInfo;

        public TravelOrdersService(IPantheonApiTravelOrdersClient pantheonApiTravelOrdersClient,
            IPantheonApiTravelOrderDistancesClient pantheonApiTravelOrderDistancesClient, IPantheonApiHelper pantheonApiHelper, IAuthInfo authInfo)
        {
            _pantheonApiTravelOrdersClient = pantheonApiTravelOrdersClient;
            _pantheonApiTravelOrderDistancesClient = pantheonApiTravelOrderDistancesClient;
            _pantheonApiHelper = pantheonApiHelper;
            _authInfo = authInfo;
        }

        /// <summary>
        /// Get travel order by acKey
        /// </summary>
        /// <param name="AcKey">Unique identificator</param>
        /// <returns>Travel order</returns>
        public async Task<TravelOrder> GetTravelOrderAsync(string AcKey)
        {
            return await _pantheonApiTravelOrdersClient.GetTravelOrderAsync(CurrentUser.PantheonWebApiToken, AcKey);
        }

        /// <summary>
        /// Get all travel order data combined in a single entity
        /// </summary>
        /// <returns>Travel order all data</returns>
        public async Task<TravelOrderAllDataResponse> GetTravelOrderAllDataAsync(string AcKey)
        {
            return await _pantheonApiTravelOrdersClient.GetTravelOrderAllDataAsync(CurrentUser.PantheonWebApiToken, AcKey);
        }

        /// <summary>
        /// Get entries 
        /// </summary>
        /// <param name="pagedRequest">[Required] Paging parameters to get entries according</param>
        /// <param name="filterModel">Filter parameters</param>
        /// <returns></returns>
        public async Task<DataTablesResponse<TravelOrdersList>> GetTravelOrdersAsync(TravelOrderPagedRequest pagedRequest, TravelOrdersGridFilterModel filterModel)
        {
            var travelOrdersResult = await _pantheonApiTravelOrdersClient.GetTravelOrdersAsync(CurrentUser.PantheonWebApiToken, pagedRequest);
            // The result itself is passed on even when null, but the extra Sum falls back to 0
            // then, so reading Sum cannot throw here.
            return DataTablesHelper.GenerateDataTablesResponse<TravelOrdersList, TravelOrdersList>(travelOrdersResult, filterModel, new { Sum = travelOrdersResult != null ? travelOrdersResult.Sum : 0 });
        }

        /// <summary>
        /// Delete travel order
        /// </summary>
        /// <param name="acKey">Travel order acKey</param>
        public async Task<DeleteResponse> DeleteTravelOrderAsync(string acKey)
        {
            return await _pantheonApiTravelOrdersClient.DeleteTravelOrderAsync(CurrentUser.PantheonWebApiToken, acKey);
        }

        /// <summary>
        /// Copy travel order
        /// </summary>
        /// <param name="acKey">Travel order acKey</param>
        /// <returns>acKey of new </returns>
        public async Task<string> CopyTravelOrderAsync(string acKey)
        {
            //Get travel order to copy
            var travelOrderToCopy = await _pantheonApiTravelOrdersClient.GetTravelOrderAsync(CurrentUser.PantheonWebApiToken, acKey);

            //Get travel order distances to copy
            var distances = await _pantheonApiTravelOrderDistancesClient.GetDistanceAsync(CurrentUser.PantheonWebApiToken, travelOrderToCopy.AcKey);

            // The fetched source object is changed in place and then sent as the new order. Its
            // calculation date is cleared and its date is set to today with a zero time part, so
            // the copy does not carry over the source's dates.
            travelOrderToCopy.DateCalc = null;
            travelOrderToCopy.Date = DateTime.Now.Date;

            //Create travel order
            var newTravelOrder = await _pantheonApiTravelOrdersClient.CreateTravelOrderAsync(CurrentUser.PantheonWebApiToken, travelOrderToCopy);

            //Copy travel order distances
            if (distances != null)
            {
                // Distances with OrdinalNumber 0 are skipped. Each other one gets the new order's
                // key and is posted on its own, awaited in the order returned. An exception on any
                // add stops the loop after the new order already exists.
                foreach (var item in distances)
                {
                    //Skip first
                    if (item.OrdinalNumber != 0)
                    {
                        //Add missing information
                        item.AcKey = newTravelOrder.AcKey;
                        
                        //Copy item
                        await _pantheonApiTravelOrderDistancesClient.AddDistanceAsync(CurrentUser.PantheonWebApiToken, item);
                    }
                }
            }

            // The key comes from the API's create response, not from the source order.
            return newTravelOrder.AcKey;
        }

        public async Task<IEnumerable<Select2Response>> GetNotes(string acKey, string searchTerm = "")
        {
            var items = await _pantheonApiTravelOrdersClient.GetTravelNotes(CurrentUser.PantheonWebApiToken, acKey, searchTerm);
            return items;
        }

        public async Task<IEnumerable<PaDepartment>> GetDepartments()
        {
            return await _pantheonApiTravelOrdersClient.GetDepartments(CurrentUser.PantheonWebApiToken);
        }

        public async Task<decimal> GetFxRate(string currency, DateTime date)
        {
            // The bank for the rate lookup is not passed in; it is read from the system parameters
            // on every call.
            var sysParams = await _pantheonApiHelper.GetAsync<PaSysParams>(CurrentUser.PantheonWebApiToken, "/SysParam/");
            // Replace removes every "M$" in the primary bank code, so "M$X1" becomes "X1"; a null
            // acBankPrimary would throw here.
            var request = new FxRate { Bank = sysParams.acBankPrimary.Replace("M$", ""), Currency = currency, Date = date }; 
            var response = await _pantheonApiHelper.GetAsync<object>(CurrentUser.PantheonWebApiToken, "/v1/travel-orders/expenses/fxRate", request);

            // The response is read as an untyped object and parsed from its string form with the
            // current culture. A value such as "1.0850" parses to 1.0850 under a culture that uses
            // '.' for decimals, and non-numeric text throws FormatException.
            return decimal.Parse(response.ToString());
        }

        public async Task<TravelOrderDeleteResponse> GetDeleteStatus(string acKey)
        {
            var url = string.Format("/v1/travel-orders/delete-status/{0}", acKey);
            return await _pantheonApiHelper.GetAsync<TravelOrderDeleteResponse>(CurrentUser.PantheonWebApiToken, url); 
        }

        public async Task<IEnumerable<TravelOrderOtherCostItemValue>> GetReportCosts(string acKey)
        {
            var url = string.Format("/v1/travel-orders/report-costs/{0}", acKey);
            return await _pantheonApiHelper.GetAsync<IEnumerable<TravelOrderOtherCostItemValue>>(CurrentUser.PantheonWebApiToken, url);
        }

        public async Task<IEnumerable<TravelOrderCostDailyAllow>> GetDailyAllowCost(string acKey)
        {
            var url = $"/v1/travel-orders/daily-allow-cost/{acKey}";
            return await _pantheonApiHelper.GetAsync<IEnumerable<TravelOrderCostDailyAllow>>(CurrentUser.PantheonWebApiToken, url);
        }

        public async Task<IEnumerable<TravelOrderDailyAllow>> GetReportDailyAllowCost(string acKey, IEnumerable<TravelOrderDailyAllow> dailyAllows)
        {
            // Only under English localization is the passed list replaced by items built from the
            // daily-allow-cost endpoint; in every other localization the input is returned
            // unchanged and no call is made.
            if (Localizer.Loc.CurrentLocalization == Localization.Code.EN)
            {
                var prices = await GetDailyAllowCost(acKey);
                var response = new List<TravelOrderDailyAllow>();
                foreach (var price in prices)
                {
                    // Each null amount, count or rate becomes 0 through ?? 0 before conversion, so
                    // a missing price yields Value 0 rather than an exception.
                    var item = new TravelOrderDailyAllow
                    {
                        AcKey = price.acKey,
                        AnNo = price.anNo,
                        DailyAllow = price.acNote,
                        anDailyAllowNo = Convert.ToDecimal(price.anDayAllowNo ?? 0),
                        Value = Convert.ToDecimal(price.anPriceCurrency ?? 0), 
                        Currency = price.acCurrency,
                        anFxRate = Convert.ToDecimal(price.anFXRate ?? 0)
                    };

                    response.Add(item);
                }

                // This reassigns only the local parameter; the caller's collection is left as it
                // was and the new list reaches the caller only through the return value.
                dailyAllows = response;

                return dailyAllows;
            }

            return dailyAllows;
        }

        public async Task<TravelOrder3CC> Get3CCReportData(string acKey)
        {
            var url = $"/v1/travel-orders/report-data/{acKey}";
            return await _pantheonApiHelper.GetAsync<TravelOrder3CC>(CurrentUser.PantheonWebApiToken, url);
        }

        public async Task<TravelOrdersFilterData> GetFilterDropdownData()
        {
            var data = await _pantheonApiHelper.GetAsync<TravelOrdersFilterData>(CurrentUser.PantheonWebApiToken, "/v1/travel-orders/filter-dropdown-data");

            // Only these five properties are carried into the returned object; any other property
            // of the API response stays at its default.
            var newData = new TravelOrdersFilterData()
            {
                DocTypes = data.DocTypes,
                Departments = data.Departments,
                Employees = data.Employees,
                Statuses = data.Statuses,
                Vehicles = data.Vehicles,
            };
            return newData;
        }

        public async Task<TravelOrdersPrintFilterData> GetTravelOrdersPrintFilterData()
        {
            return await _pantheonApiHelper.GetAsync<TravelOrdersPrintFilterData>(CurrentUser.PantheonWebApiToken,
                "/v1/travel-orders/print-filter-data");
        }

        public async Task<IEnumerable<Select2Response>> GetTravelOrdersKeysLookupItems(string searchTerm = "")
        {
            return await _pantheonApiTravelOrdersClient.GetTravelOrdersKeysLookupItems(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<TravelOrder> UpdateTravelOrderHeader(TravelOrder travelOrderHeader)
        {
            // The route key is taken from the header's AcKey, and the whole header is sent as the
            // PUT body.
            return await _pantheonApiHelper.PutAsync<TravelOrder>(CurrentUser.PantheonWebApiToken,
                "/v1/travel-orders/" + travelOrderHeader.AcKey,
                travelOrderHeader);
        }

        public async Task<StatusResponse> AddRequest(TravelOrderApprove request)
        {
            return await _pantheonApiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/travel-orders/add-request", request);
        }

        public async Task<IEnumerable<object>> EmployeeDropDownValues(string docType, string searchTerm = "", string filterBy = "", bool isMobile = false)
        {
            var employees = await _pantheonApiHelper.GetAsync<IEnumerable<EmpLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
            "/v1/travel-orders/employees-lookupitems", new { docType, searchTerm, filterBy });

            // The caller's own worker row is kept only with the "DENARPNSS" update right, and
            // every other worker only with "DENARPOTNAL". So a user holding just the first right
            // sees only themselves. Where and Select are deferred, so these rights are checked per
            // element when the result is enumerated, not when this method returns.
            return employees.Where(e =>{
                if(_authInfo.WorkerCode() == e.AcWorker && _authInfo.CanUpdate("DENARPNSS"))
                    return true;
                else if(_authInfo.WorkerCode() != e.AcWorker && _authInfo.CanUpdate("DENARPOTNAL"))
                    return true;
                else
                    return false;
            })
            .Select(x => new
            {
                Key = x.AcWorker,
                Value = Select2Helper.FormatEmployeeDropdownColumns(isMobile, x)
            });
        }
		
        public async Task<IEnumerable<Select2Response>> StatusDropdownValues(string docType, string searchTerm)
        {
            var statuses = await _pantheonApiTravelOrdersClient.GetStatusDropdownValues(CurrentUser.PantheonWebApiToken, docType, searchTerm);
            // The label joins name and code, so Name "Open" with Status "O" shows as "Open - O",
            // and the key is the bare status code.
            return statuses.Select(x => new Select2Response
            {
                Key = x.Status,
                Value = x.Name + " - " + x.Status
            });
        }

        public async Task<IEnumerable<Select2Response>> ApproversDropdownValues(string searchTerm)
        {
            var approvers = await _pantheonApiTravelOrdersClient.GetApproversDropdownValues(CurrentUser.PantheonWebApiToken, searchTerm);
            // The numeric user id is turned into a string key; the label is the worker text only.
            return approvers.Select(x => new Select2Response
            {
                Key = x.UserId.ToString(),
                Value = x.Worker
            });
        }

        /// <summary>
        /// Get Workers Active Jobs
        /// </summary>
        /// <param name="filterBy">[Optional] Filter by</param>
        /// <param name="searchTerm">[Optional] Filter search term</param>
        /// <returns></returns>
        public async Task<IEnumerable<Select2Response>> WorkersActiveJobsDropdownValues(string searchTerm, string filterBy)
        {
            var activeJobs = await _pantheonApiHelper.GetAsync<IEnumerable<JobLookupItemsResult>>(CurrentUser.PantheonWebApiToken, "/v1/travel-orders/workers-active-jobs", new { searchTerm, filterBy });

            // Key and label are both the job value, so the selected value is the job exactly as
            // shown.
            return activeJobs.Select(x => new Select2Response()
            {
                Key = x.Job,
                Value = x.Job
            });
        }

        public async Task<PaasPrintingErrorResponse> Print(TravelOrdersPrintRequest request)
        {
            return await _pantheonApiTravelOrdersClient.Print(CurrentUser.PantheonWebApiToken, request);
        }
    }
}
