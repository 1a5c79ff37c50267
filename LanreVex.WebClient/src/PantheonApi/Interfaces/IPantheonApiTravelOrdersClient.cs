/*
 * Declares the client contract for travel orders. It covers lookups for notes, departments,
 * statuses, approvers and keys; creating, reading, listing, deleting and printing orders; totals
 * and distance figures; and default headers by document type or worker. All members take a token
 * string first, and SaveAttachments also takes a url.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.TravelOrders;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTravelOrdersClient
   {
      /// <summary>
      /// The searchTerm and workerCode defaults are empty strings; because they sit on the
      /// interface, callers using this type get "" when they leave them out, whatever an
      /// implementation declares.
      /// </summary>
      Task<IEnumerable<Select2Response>> GetTravelNotes(string token, string acKey, string searchTerm = "");
      Task<IEnumerable<PaDepartment>> GetDepartments(string token);
      Task<TravelOrder> CreateTravelOrderAsync(string token, TravelOrder travelOrder);
      /// <summary>
      /// Three reads by key return different shapes: TravelOrder here, TravelOrderAllDataResponse
      /// from the next member, and TravelOrderAllData from GetTravelOrder.
      /// </summary>
      Task<TravelOrder> GetTravelOrderAsync(string token, string key);
      Task<TravelOrderAllDataResponse> GetTravelOrderAllDataAsync(string token, string key);
      Task<PagedResult<TravelOrdersList>> GetTravelOrdersAsync(string token, TravelOrderPagedRequest pagedRequest);
      Task<DeleteResponse> DeleteTravelOrderAsync(string token, string acKey);
      Task<TravelOrderTotalsResponse> GetTravelOrderTotalsAsync(string token, string key);
      Task<TravelOrderDistance> GetDistanceWithAddress(string token, string acKey, int ordinalNumber);
      Task<decimal> GetDistanceExpensesTotal(string token, string acKey, int ordinalNumber);
      Task<TravelOrder> GetHeaderDefaultByDocType(string token, string docType, string workerCode = "");
      Task<TravelOrderAllData> GetTravelOrder(string token, string key);
      Task<string> SaveAttachments(string token, string url, List<TravelOrderAttachment> attachments);
      Task<TravelOrder> GetDefaultHeaderUser(string token, string worker);
      Task<IEnumerable<StatusLookupItems>> GetStatusDropdownValues(string token, string docType, string searchTerm);       
      Task<IEnumerable<ApproversLookupItems>> GetApproversDropdownValues(string token, string searchTerm);
      Task<PaasPrintingErrorResponse> Print(string token, TravelOrdersPrintRequest request);
      Task<IEnumerable<Select2Response>> GetTravelOrdersKeysLookupItems(string token, string searchTerm);
   }
}
