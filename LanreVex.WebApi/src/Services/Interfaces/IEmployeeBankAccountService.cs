/*
 * Declares bank account management per worker: listing, create, update, delete by worker, account
 * type and number, payment reference templates, and saving a whole list for one worker.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEmployeeBankAccountService
    {
        IEnumerable<EmployeeBankAccount> GetByWorker(string worker);
        EmployeeBankAccount Create(EmployeeBankAccount model, int userId);
        EmployeeBankAccount Update(EmployeeBankAccount model, int userId);
        StatusResponse Delete(string worker, string accountType, int no);
        IEnumerable<PaSetPayRefTemplate> GetPayRefTemplates();
        List<EmployeeBankAccount> SaveBankAccounts(string worker, List<EmployeeBankAccount> models, int userId);
    }
}
