using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI pay-orders Client
	/// </summary>
	public class PantheonApiPayOrdersClient : PantheonApiBaseClient, IPantheonApiPayOrdersClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiPayOrdersClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
		{
		}

		/// <summary>
		/// Get list of pay-orders grouped by bank account
		/// <param name="token"></param>
		/// token
		/// <param name="docType"></param>
		/// Doctype
		/// <param name="data"></param>
		/// Information Paged request
		/// </summary>
		/// <returns>
		/// Paged result
		/// </returns>
		public async Task<PagedResult<PayOrderBankAccountResponse>> GetPayOrdersBankAccountAsync(string token, PagedRequest data, string docType)
		{
			SetToken(token);

			// docType goes unescaped into the path, and the paging suffix is appended directly
			// after it. A null data throws before the request is sent.
			var response = await GetAsync($"{ApiUrl}/v1/pay-orders/accounts/{docType}{data.GenerateProperties()}");

			return await response.Content.ReadAsAsync<PagedResult<PayOrderBankAccountResponse>>();
		}

		/// <summary>
		/// Get list of pay-orders
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information Paged request
		/// </summary>
		/// <returns>
		/// Paged result
		/// </returns>
		public async Task<PagedResult<PayOrderResponse>> GetPayOrdersAsync(string token, PagedRequest data)
		{
			SetToken(token);

			// The suffix from GenerateProperties is appended straight onto "pay-orders", so its
			// leading separator decides the final query string.
			var response = await GetAsync($"{ApiUrl}/v1/pay-orders{data.GenerateProperties()}");

			return await response.Content.ReadAsAsync<PagedResult<PayOrderResponse>>();
		}

		/// <summary>
		/// Change status of pay-order
		/// <param name="token"></param>
		/// token
		/// <param name="statusChange"></param>
		/// Information status change
		/// </summary>
		/// <returns>
		/// The task object representing the asynchronous operation.
		/// </returns>
		public async Task<PayOrderResponse> ChangeStatusAsync(string token, PayOrderChangeStatus statusChange)
		{
			SetToken(token);

			// PUT with a trailing slash on the route. The body is serialized as JSON by the
			// formatting extensions.
			var response = await PutAsJsonAsync($"{ApiUrl}/v1/pay-orders/status/", statusChange);

			return await response.Content.ReadAsAsync<PayOrderResponse>();
		}

		/// <summary>
		/// Validate a list of pay orders for a status change
		/// <param name="token"></param>
		/// token
		/// <param name="listStatusChange"></param>
		/// Information status change
		/// </summary>
		/// <returns>
		/// The task object representing the asynchronous operation.
		/// </returns>
		public async Task<StatusResponse> ChangeListStatusValidateAsync(string token, PayOrderChangeListStatus listStatusChange)
		{
			SetToken(token);

			// Validation is a POST and the actual change is a PUT. Both send the same
			// PayOrderChangeListStatus shape, so one object can be validated and then submitted.
			var response = await PostAsJsonAsync($"{ApiUrl}/v1/pay-orders/list-status-validate/", listStatusChange);

			return await response.Content.ReadAsAsync<StatusResponse>();
		}

		/// <summary>
		/// Change status of a list of pay-order
		/// <param name="token"></param>
		/// token
		/// <param name="listStatusChange"></param>
		/// Information status change
		/// </summary>
		/// <returns>
		/// The task object representing the asynchronous operation.
		/// </returns>
		public async Task<IEnumerable<PayOrderResponse>> ChangeListStatusAsync(string token, PayOrderChangeListStatus listStatusChange)
		{
			SetToken(token);

			// The status code is ignored, so a failed bulk change shows up as a deserialization
			// failure or an unexpected body, not as an error value.
			var response = await PutAsJsonAsync($"{ApiUrl}/v1/pay-orders/list-status/", listStatusChange);

			return await response.Content.ReadAsAsync<IEnumerable<PayOrderResponse>>();
		}

		/// <summary>
		/// Get Bank Accounts
		/// <param name="token"></param>
		/// token
		/// </summary>
		/// <returns>
		/// Bank Accounts
		/// </returns>
		public async Task<IEnumerable<PayOrderBankAccountResponse>> GetBankAccountsAsync(string token)
		{
			SetToken(token);

			// Bank accounts are returned as a flat list without paging, unlike the grouped
			// endpoint above.
			var response = await GetAsync($"{ApiUrl}/v1/pay-orders/bank-accounts/");

			return await response.Content.ReadAsAsync<IEnumerable<PayOrderBankAccountResponse>>();
		}

		/// <summary>
		/// Change bank of pay-order
		/// <param name="token"></param>
		/// token
		/// <param name="changeBank"></param>
		/// Change Bank Accounts
		/// </summary>
		/// <returns>
		/// Changed pay-order
		/// </returns>
		public async Task<PayOrderResponse> ChangeBankAsync(string token, PayOrderChangeBank changeBank)
		{
			SetToken(token);

			// Returns the single changed pay order. Failed calls are not detected here.
			var response = await PutAsJsonAsync($"{ApiUrl}/v1/pay-orders/bank/", changeBank);

			return await response.Content.ReadAsAsync<PayOrderResponse>();
		}

		/// <summary>
		/// Get vehicle by VIN or CustomItemId
		/// <param name="token"></param>
		/// token
		/// <param name="key">Item Id</param>
		/// Vehicle with the requested VIN or CustomItemId
		/// </summary>
		/// <returns>
		/// Vehicle
		/// </returns>
		public async Task<Vehicle> GetVehicleAsync(string token, string key)
		{
			SetToken(token);

			// The key may be a VIN or an item id. It is placed in the path as given, so the server
			// tells the two apart.
			var response = await GetAsync($"{ApiUrl}/v1/vehicles/{key}");

			return await response.Content.ReadAsAsync<Vehicle>();
		}

		/// <summary>
		/// Get DocTypes
		/// <param name="token"></param>
		/// token
		/// <param name="setOf"></param>
		/// DocType SetOf
		/// <param name="type"></param>
		/// DocType Type
		/// </summary>
		/// <returns>
		/// Document type lookup items
		/// </returns>
		public async Task<IEnumerable<LookupItemResponse>> GetDocTypesAsync(string token, string setOf, string type)
		{
			SetToken(token);

			// Both parts are raw path segments, and an empty setOf or type produces an empty
			// segment ("//").
			var response = await GetAsync($"{ApiUrl}/DocumentType/{setOf}/{type}/lookup-items");

			return await response.Content.ReadAsAsync<IEnumerable<LookupItemResponse>>();
		}
	}
}
