using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Cash register journal listings that use the cash-register-specific paged result type.
    /// </summary>
    public interface ICashRegDocYearNoManager
    {
        /// <summary>
        /// Gets paged collection of cash register journals entered
        /// </summary>
        /// <param name="data">Paged request</param>
        /// <returns></returns>
        PagedResultCashReg<CashRegDocYearDto> Get(CashRegJournalsListRequest data);

        /// <summary>
        /// Gets paged collection of cash register journals entered filtered by document type
        /// </summary>
        /// <param name="data">Paged request</param>
        /// <returns></returns>
        PagedResultCashReg<CashRegDocYearDto> GetByDocType(CashRegJournalsListRequest data);
    }
}
