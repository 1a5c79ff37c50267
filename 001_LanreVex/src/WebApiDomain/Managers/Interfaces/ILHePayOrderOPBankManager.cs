using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Bank accounts used for payment orders.
    /// </summary>
    public interface ILHePayOrderOPBankManager
    {
        /// <summary>
        /// Returns our bank accounts
        /// </summary>
        /// <returns></returns>
        PagedResult<PayOrderBankAccountResponse> GetOurAccounts();

        /// <summary>
        /// Returns buyer's account lookups
        /// </summary>
        /// <returns></returns>
        IEnumerable<PayOrderBankAccountResponse> GetBankAccounts();
    }
}
