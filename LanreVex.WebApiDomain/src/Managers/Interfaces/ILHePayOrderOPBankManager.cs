/*
 * Declares two listings of PayOrderBankAccountResponse bank accounts, one paged and one plain.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ILHePayOrderOPBankManager
    {
        PagedResult<PayOrderBankAccountResponse> GetOurAccounts();
        IEnumerable<PayOrderBankAccountResponse> GetBankAccounts();
    }
}
