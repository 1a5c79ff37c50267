/*
 * Declares currency queries over VHeSetCurrency and exchange-rate calculations by bank, currency
 * and date.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICurrencyManager
    {
        IQueryable<VHeSetCurrency> Get();
        VHeSetCurrency GetById(string id);
        IQueryable<VHeSetCurrency> GetFiltered(string search);
        decimal GetFxRate(string bank, string currency, DateTime date);
        IQueryable<VHeSetCurrency> GetLookupItems(string? searchTerm);
        /// <summary>
        /// Unlike GetFxRate, this takes a nullable bank and a nullable currency.
        /// </summary>
        decimal GetCurrencyFxRate(string? bank, string? currency, DateTime date);
        decimal GetIdentCurrFXRate(string? bank, string identCurrency, string currency, DateTime date);
        /// <summary>
        /// Returns a materialized list of print calculation rows for an amount to pay in a given
        /// currency on a given date.
        /// </summary>
        List<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(string currency, decimal toPay, DateTime date);
    }
}
