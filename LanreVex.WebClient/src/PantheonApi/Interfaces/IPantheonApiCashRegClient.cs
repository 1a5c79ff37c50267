/*
 * Declares the asynchronous cash register calls for printing a journal, creating one, reading
 * payments, finding cancelled invoices and deleting by key and type, each taking a token string
 * first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCashRegClient
    {
        Task<JournalForPrintResult> GetJournalForPrint(string token, string acKey);
        Task<string> CreateJournal(string token, CashRegCreate data);
        Task<List<CashRegPayment>> GetCashRegPayments(string token, string acKey);
        Task<List<PaCancelInvoiceData>> GetFilteredCancelInvoicesAsync(string token, string search);
        Task<bool> DeleteCashRegByAcKeyAndType(string token, string ackey, string type);
    }
}
