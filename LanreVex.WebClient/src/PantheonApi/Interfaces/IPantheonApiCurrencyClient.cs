/*
 * Declares the asynchronous currency queries for search, list, lookup by id and exchange rate
 * calculations, each taking a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCurrencyClient
    {
        Task<List<PaCurrency>> GetCurrencyAsync(string token, string search);
        Task<List<PaCurrency>> GetAsync(string token);
        Task<PaCurrency> GetByIdAsync(string token, string id);
        /// <summary>
        /// Both rate calls take the same GetCurrencyFxRate request and return a non-nullable
        /// decimal.
        /// </summary>
        Task<decimal> GetFxRate(string token, GetCurrencyFxRate data);
        Task<decimal> GetIdentFxRate(string token, GetCurrencyFxRate data);

        Task<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(
            string token, GetCurrencyFxRate data);
    }
}
