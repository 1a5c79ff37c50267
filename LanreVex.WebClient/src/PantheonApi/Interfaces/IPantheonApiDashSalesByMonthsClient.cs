/*
 * Declares an async call that takes a token string and returns a sequence of
 * PaDashboardSalesByMonths rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashSalesByMonthsClient
    {
        Task<IEnumerable<PaDashboardSalesByMonths>> GetSalesByMonthsAsync(string token);
    }
}
