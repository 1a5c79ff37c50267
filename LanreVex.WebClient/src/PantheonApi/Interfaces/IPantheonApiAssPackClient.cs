/*
 * Packaging queries: a paged list filtered by an AssPackPagedRequest, plus an Arso report and its
 * paged packaging rows, both driven by an ArsoReportRequest.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiAssPackClient
    {
        Task<PagedResult<PaPackaging>> GetAsync(string token, AssPackPagedRequest data);
        Task<ArsoReportResponse> GetArsoReportAsync(string token, ArsoReportRequest data);
        Task<PagedResult<PaPackaging>> GetArsoAsync(string token, ArsoReportRequest data);
    }
}
