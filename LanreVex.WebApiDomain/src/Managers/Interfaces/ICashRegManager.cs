/*
 * Cash register journal operations: fetch a journal for printing, create one for a document type
 * up to an optional date, read items and payments by key, and delete by key and type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegManager
    {
        JournalForPrint GetJournalForPrint(string ackey);
        string CreateJournal(string docType, DateTime? dateTo, string doctypeTo, int userId);
        IEnumerable<THeCashRegItem> GetItemsByAcKeyAndType(string ackey, string type);
        List<CashRegPayment> GetCashRegPayments(string ackey, string formatedAcKey);
        void Delete(string ackey, string type);
    }
}
