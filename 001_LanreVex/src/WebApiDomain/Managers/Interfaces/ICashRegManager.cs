/*
 * Declares cash register journal work: loading a journal for print, creating one from a document
 * type and optional end date, reading items and payments, and deletion.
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

        /// <summary>
        /// dateTo is nullable, so callers may leave out the end date; the result comes back as a
        /// string.
        /// </summary>
        string CreateJournal(string docType, DateTime? dateTo, string doctypeTo, int userId);

        IEnumerable<THeCashRegItem> GetItemsByAcKeyAndType(string ackey, string type);

        List<CashRegPayment> GetCashRegPayments(string ackey, string formatedAcKey);
        void Delete(string ackey, string type);
    }
}
