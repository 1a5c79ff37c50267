/*
 * Declares an HTTP proxy in which GET and DELETE take only a url and POST and PUT also take
 * StringContent. Each returns the HttpResponseMessage for the caller to inspect.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IPocProxyService
    {
        Task<HttpResponseMessage> Get(string url);
        Task<HttpResponseMessage> Post(string url, StringContent data);
        Task<HttpResponseMessage> Put(string url, StringContent data);
        Task<HttpResponseMessage> Delete(string url);
    }
}
