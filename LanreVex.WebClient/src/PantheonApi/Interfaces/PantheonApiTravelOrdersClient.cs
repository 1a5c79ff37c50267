/*
 * HTTP client for travel order endpoints, most of them under {ApiUrl}/v1/travel-orders: lists,
 * single orders, totals, distances, defaults, lookups, printing, attachments and deletion. Each
 * method first hands the token to the base client through SetToken, then sends one GET, POST or
 * DELETE and turns the response body into the result type. Most methods read the body without
 * checking the status. Three return null on a failed status, and deletion maps failures to a
 * DeleteResponse. Values are pasted into paths and query strings; only the search terms in three
 * methods are escaped.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebClient.Helpers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public class PantheonApiTravelOrdersClient : PantheonApiBaseClient, IPantheonApiTravelOrdersClient
    {
        /// <summary>
        /// Only passes the URL provider to the base class; this class keeps no fields of its own.
        /// </summary>
        public PantheonApiTravelOrdersClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// The account key goes into the query string as it is, without escaping.
        /// An empty search term is still sent, as an empty parameter.
        /// </summary>
        public async Task<IEnumerable<Select2Response>> GetTravelNotes(string token, string acKey, string searchTerm = "")
        {
            SetToken(token);
            // A null search term becomes an empty string before escaping, so null and the default
            // give the same URL.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/notes?acKey={acKey}&searchTerm={System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return await response.Content.ReadAsAsync<IEnumerable<Select2Response>>();
        }

        public async Task<IEnumerable<PaDepartment>> GetDepartments(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/departments");
            return await response.Content.ReadAsAsync<IEnumerable<PaDepartment>>();
        }

        public async Task<TravelOrder> CreateTravelOrderAsync(string token, TravelOrder travelOrder)
        {
            SetToken(token);
            // Posts the order as JSON and reads back the TravelOrder in the response body without
            // checking the status.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders", travelOrder);
            return await response.Content.ReadAsAsync<TravelOrder>();
        }

        public async Task<TravelOrder> GetTravelOrderAsync(string token, string key)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/{key}");
            return await response.Content.ReadAsAsync<TravelOrder>();
        }

        public async Task<TravelOrderAllDataResponse> GetTravelOrderAllDataAsync(string token, string key)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/all-data/{key}");
            return await response.Content.ReadAsAsync<TravelOrderAllDataResponse>();
        }

        public async Task<TravelOrderTotalsResponse> GetTravelOrderTotalsAsync(string token, string key)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/total-data/{key}");
            return await response.Content.ReadAsAsync<TravelOrderTotalsResponse>();
        }


        public async Task<PagedResult<TravelOrdersList>> GetTravelOrdersAsync(string token, TravelOrderPagedRequest data)
        {
            SetToken(token);
            // GenerateProperties turns the request into a string that is appended right after the
            // path; no ? or / is added here.
            var props = PropertyHelper.GenerateProperties(data);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders" + props);
            return await response.Content.ReadAsAsync<PagedResult<TravelOrdersList>>();
        }

        public async Task<DeleteResponse> DeleteTravelOrderAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await DeleteAsync($"{ApiUrl}/v1/travel-orders/{acKey}");
            if (!response.IsSuccessStatusCode)
            {
                // The error body is read as text, and only its wording decides the error code.
                var errText = response.Content.ReadAsStringAsync().Result;
                // An error that names the table dbo.tMN_LinkMnemoTrvl is reported as
                // TrvlOrderLinkedDoc, so callers can tell it apart from other failures.
                if (errText.Contains("dbo.tMN_LinkMnemoTrvl"))
                {
                    return new DeleteResponse()
                    {
                        IsDeleted = false,
                        Error = "TrvlOrderLinkedDoc"
                    };
                }
                // Any other failed status gets the generic NotSpecified code.
                return new DeleteResponse()
                {
                    IsDeleted = false,
                    Error = "NotSpecified"
                };
            }
            return new DeleteResponse()
            {
                IsDeleted = true
            };
        }

        public async Task<TravelOrderDistance> GetDistanceWithAddress(string token, string acKey, int ordinalNumber)
        {
            SetToken(token);
            // acKey and ordinalNumber become path segments: key K and number 2 give
            // .../getDistanceWithAddress/K/2.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/getDistanceWithAddress/{acKey}/{ordinalNumber}");
            return await response.Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<decimal> GetDistanceExpensesTotal(string token, string acKey, int ordinalNumber)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/getDistanceExpensesTotal/{acKey}/{ordinalNumber}");
            // The body is read as a bare decimal for that key and ordinal number.
            return await response.Content.ReadAsAsync<decimal>();
        }

        public async Task<TravelOrder> GetHeaderDefaultByDocType(string token, string docType, string workerCode = "")
        {
            SetToken(token);
            // docType and workerCode go in unescaped, and the default empty workerCode sends
            // workerCode= with no value. A failed status yields null instead of a TravelOrder.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/header-default-data?docType={docType}&workerCode={workerCode}");
            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TravelOrder>() : null;
        }

        public async Task<TravelOrderAllData> GetTravelOrder(string token, string key)
        {
            SetToken(token);
            // UrlCombine trims spaces and slashes from each part, so the key " K1/ " becomes K1
            // and the address is {ApiUrl}/v1/travel-orders/all-data/K1. This is the same endpoint
            // as GetTravelOrderAllDataAsync, but the body is read as TravelOrderAllData, and a
            // failed status gives null.
            var response = await GetAsync(new Uri(UrlHelper.UrlCombine(ApiUrl, "/v1/travel-orders/all-data/", key)));
            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TravelOrderAllData>() : null;
        }

        public async Task<string> SaveAttachments(string token, string url, List<TravelOrderAttachment> attachments)
        {
            SetToken(token);
            // url is joined after ApiUrl and a slash exactly as given, so a leading slash in url
            // yields a double slash. The body is returned as plain text without checking the
            // status.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/{url}", attachments);
            return response.Content.ReadAsStringAsync().Result;
        }

        public async Task<TravelOrder> GetDefaultHeaderUser(string token, string worker)
        {
            SetToken(token);
            // worker becomes a path segment; a failed status gives null.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/default-header-user/{worker}");
            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TravelOrder>() : null;
        }

        public async Task<IEnumerable<StatusLookupItems>> GetStatusDropdownValues(string token, string docType, string searchTerm)
        {
            SetToken(token);
            // Both values are path segments. An empty or null search term leaves a trailing slash,
            // as in .../statuses-lookupitems/{docType}/.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/statuses-lookupitems/{docType}/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return await response.Content.ReadAsAsync<IEnumerable<StatusLookupItems>>();
        }

        public async Task<IEnumerable<ApproversLookupItems>> GetApproversDropdownValues(string token, string searchTerm)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/approvers-lookupitems/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return await response.Content.ReadAsAsync<IEnumerable<ApproversLookupItems>>();
        }

        public async Task<PaasPrintingErrorResponse> Print(string token, TravelOrdersPrintRequest request)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/Print/", request);
            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<IEnumerable<Select2Response>> GetTravelOrdersKeysLookupItems(string token, string searchTerm)
        {
            SetToken(token);
            // The search term goes into the path as given, without the escaping used by the other
            // lookups.
            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/keys-lookup-items/{searchTerm}");
            return await response.Content.ReadAsAsync<IEnumerable<Select2Response>>();
        }
    }
}
