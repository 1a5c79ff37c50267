/*
 * Contract for VHeSetPayMet records: three Get overloads (paged, parameterless, and by set,
 * payment type and fiscal group), search, create, update, delete, and a string conversion of a
 * fiscal group.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPaymentMethodManager
    {
        IQueryable<VHeSetPayMet> Get(PagedRequest data);
        /// <summary>
        /// docType is optional and defaults to null; localization uses the Code type from the
        /// statically imported Localization.
        /// </summary>
        IQueryable<VHeSetPayMet> GetFiltered(string search, bool checkFiscalization, Code localization, string docType = null);
        IQueryable<VHeSetPayMet> Get();
        void Update(VHeSetPayMet payMethod, int currectUser);
        IQueryable<VHeSetPayMet> Get(string setOf, string paymentType, string fiscalGroup);
        VHeSetPayMet Create(VHeSetPayMet payMethod);
        bool Delete(string id);
        string GetFiscalGroupCyrillic(string fiscalGroup);
    }
}
