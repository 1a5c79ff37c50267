using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Currency data and exchange rates, each looked up by bank, currency and date.
    /// </summary>
    public interface ICurrencyManager
    {
        IQueryable<VHeSetCurrency> Get();
        VHeSetCurrency GetById(string id);
        IQueryable<VHeSetCurrency> GetFiltered(string search);
        /// <summary>
        /// Same parameters as GetCurrencyFxRate below; the two are declared separately.
        /// </summary>
        decimal GetFxRate(string bank, string currency, DateTime date);
        /// <summary>
        /// Lookup entries matching a search term.
        /// </summary>
        IQueryable<VHeSetCurrency> GetLookupItems(string searchTerm);

        /// <summary>
        /// Gets currency FX rate
        /// </summary>
        /// <param name="currency"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        decimal GetCurrencyFxRate(string bank, string currency, DateTime date);

        /// <summary>
        /// Returns FX rate for identical currency in reporting currency
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="identCurrency"></param>
        /// <param name="currency"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        decimal GetIdentCurrFXRate(string bank, string identCurrency, string currency, DateTime date);

        /// <summary>
        /// Gets currency change print calculation
        /// </summary>
        /// <param name="currency"></param>
        /// <param name="toPay"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        List<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(string currency, decimal toPay, DateTime date);
    }
}
