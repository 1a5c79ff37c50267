/*
 * Declares installment payments per move document key: list them, create them in bulk from a
 * request, read and update one by qid, and delete by key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IInstallmentsManager
    {
        IQueryable<THeMoveInstPay> GetMoveInstallments(string acKey);
        bool CreateMoveInstallments(WebApi.Contracts.InstallmentsCreateRequest model);
        THeMoveInstPay GetInstallment(int AnQId);
        void UpdateInstallment(THeMoveInstPay model);
        void DeleteMoveInstallments(string acKey);
    }
}
