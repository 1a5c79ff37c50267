/*
 * Declares THeMoveInstPay installments keyed by an AcKey string: listing, bulk creation that
 * reports success as a bool, fetching and updating one by QId, and deletion.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IInstallmentsManager
    {
        IQueryable<THeMoveInstPay> GetMoveInstallments(string acKey);
        bool CreateMoveInstallments(InstallmentsCreateRequest model);
        THeMoveInstPay GetInstallment(int AnQId);
        void UpdateInstallment(THeMoveInstPay model);
        void DeleteMoveInstallments(string acKey);
    }
}
