using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI Set Pay Reference Template Client
	/// </summary>
	public class PantheonApiSetPayRefTemplateClient : PantheonApiBaseClient, IPantheonApiSetPayRefTemplateClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiSetPayRefTemplateClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
		{
		}

		/// <summary>
		/// Get all Set Pay Reference Template
		/// <param name="token"></param>
		/// token
		/// <returns>
		/// A List<Contract<PaSetPayRefTemplate>> entry
		/// </returns>
		/// </summary>
		public async Task<List<PaSetPayRefTemplate>> GetAsync(string token)
		{
			SetToken(token);

			// base.GetAsync is called explicitly because this class declares its own
			// GetAsync(string) with the same signature, which would otherwise call itself.
			var response = await base.GetAsync($"{ApiUrl}/SetPayRefTemplate");

			return await response.Content.ReadAsAsync<List<PaSetPayRefTemplate>>();
		}
	}
}
