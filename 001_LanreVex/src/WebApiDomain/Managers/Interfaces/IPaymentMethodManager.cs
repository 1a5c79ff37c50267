/*
 * Declares the contract for VHeSetPayMet payment method records. It covers paged listing, filtered
 * and grouped queries, lookup by key, and create, update and delete. The query methods return
 * IQueryable, so callers can add more filters before the query runs.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPaymentMethodManager
    {
        PagedResult<VHeSetPayMet> Get(PagedRequest data);

        /// <summary>
        /// docType defaults to null when the caller leaves it out; the other three arguments are
        /// required.
        /// </summary>
        IQueryable<VHeSetPayMet> GetFiltered(
            string search,
            bool checkFiscalization,
            SELTATIX.Contracts.Enums.Localization.Code localization,
            string docType = null
            );

        VHeSetPayMet GetById(string acPayMethod);

        void Update(VHeSetPayMet payMethod, int currectUser);

        IQueryable<VHeSetPayMet> Get(
            string setOf,
            string paymentType,
            string fiscalGroup
        );

        VHeSetPayMet Create(VHeSetPayMet payMethod);

        bool Delete(
            string id
            );
    }
}
