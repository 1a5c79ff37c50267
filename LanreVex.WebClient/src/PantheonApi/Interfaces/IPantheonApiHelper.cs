/*
 * Declares generic HTTP-verb helpers that take a token and a path and return the reply typed as
 * TResponse. TResponse must be a reference type in every helper.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiHelper
    {
        /// <summary>
        /// The filterModel parameter is optional and defaults to null.
        /// </summary>
        Task<TResponse> GetAsync<TResponse>(string token, string path, object filterModel = null) where TResponse : class;
        /// <summary>
        /// Returns the reply wrapped in PagedResult of TResponse.
        /// </summary>
        Task<PagedResult<TResponse>> GetPagedResponseAsync<TResponse>(string token, string path, object filterModel) where TResponse : class;
        /// <summary>
        /// A POST body is optional, while PUT requires data.
        /// </summary>
        Task<TResponse> PostAsync<TResponse>(string token, string path, object data = null) where TResponse : class;
        Task<TResponse> PutAsync<TResponse>(string token, string path, object data) where TResponse : class;
        Task<TResponse> DeleteAsync<TResponse>(string token, string path) where TResponse : class;
    }
}
