using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI Document Type Payment Change Client
	/// </summary>
	public class PantheonApiDocTypePrChClient : PantheonApiBaseClient, IPantheonApiDocTypePrChClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiDocTypePrChClient(IApiUrlProvider provider) : base(provider)
		{
		}

		/// <summary>
		/// Get all Document Types with Payment Change
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information Paged request
		/// <returns>
		/// A Paged<Contract<PaSetDocTypePrCh>> entry
		/// </returns>
		/// </summary>
		public async Task<PagedResult<PaSetDocTypePrCh>> GetAsync(string token, PagedRequest data)
		{
			SetToken(token);

			// The paging suffix is appended right after the resource name, with no separator added
			// here.
			var response = await GetAsync($"{ApiUrl}/SetDocTypePrCh{data.GenerateProperties()}");

			return await response.Content.ReadAsAsync<PagedResult<PaSetDocTypePrCh>>();
		}
	}
}
