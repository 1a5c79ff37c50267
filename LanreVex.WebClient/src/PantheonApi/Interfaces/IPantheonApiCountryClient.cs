/*
 * Declares the asynchronous country queries: searches, a full list, citizenship lists and single
 * lookups by ISO code, id or VAT code. Each takes a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCountryClient
    {
        Task<List<PaCountry>> GetCountryAsync(string token, string search);
        Task<List<PaCountry>> GetAsync(string token);
        Task<PaCountry> GetCountryByISOAsync(string token, string isoCode);
        Task<List<PaCountry>> GetCitizenshipsAsync(string token);
        Task<List<PaCountry>> GetCitizenshipsByCountryAsync(string token, string country);
        Task<PaCountry> GetCountryByIdAsync(string token, string id);
        Task<PaCountry> GetCountryByVATCodeAsync(string token, string vatCode);
        /// <summary>
        /// Takes a VAT code string and answers with a bool, not a country.
        /// </summary>
        Task<bool> IsEUISOCodeAsync(string token, string vatCode);
    }
}
