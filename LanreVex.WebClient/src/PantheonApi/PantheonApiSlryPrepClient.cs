using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI Salary Prep Client
	/// </summary>
	public class PantheonApiSlryPrepClient : PantheonApiBaseClient, IPantheonApiSlryPrepClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		/// <param name="provider"></param>
		public PantheonApiSlryPrepClient(IApiUrlProvider provider) : base(provider)
		{
		}

		/// <summary>
		/// Get all Salary Prep
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information Paged request
		/// <returns>
		/// A Paged<Contract<PaSlryPrep>> entry
		/// </returns>
		/// </summary>
		public async Task<PagedResult<PaSlryPrep>> GetByWorkerAsync(string token, PagedRequest data)
		{
			SetToken(token);

            // Worker paging is sent as a POST body, not as the query suffix used by the other
            // paged calls.
            var response = await PostAsJsonAsync($"{ApiUrl}/SalaryPrep/GetByWorker", data);

			return await response.Content.ReadAsAsync<PagedResult<PaSlryPrep>>();
		}
	}

}
