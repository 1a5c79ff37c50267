/*
 * Syncs a document type's travel expense types with the list a caller sends. Rows missing from the
 * list are removed, rows that match by id are updated, and the rest are added. No method here
 * except Delete calls SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class tHRSetDocTypeTrvlExpManager : BaseManager<tHRSetDocTypeTrvlExp>, ITHRSetDocTypeTrvlExpManager
    {
        public tHRSetDocTypeTrvlExpManager(PantheonDbContext context) : base(context)
        {
        }

        public void EditNewExpenseTypes(IEnumerable<tHRSetDocTypeTrvlExp> expenses)
        {
            // The document type comes from the first element alone; an empty input leaves it null.
            var docType = expenses.Select(q => { return q.AcDocType; }).FirstOrDefault();

            // Nonzero AnQId values mark rows the caller wants to keep.
            var anQIds = expenses.Where(q => { return q.AcDocType == docType && q.AnQId != 0; })
                .Select(q => { return q.AnQId; });

            // remove from db all those expenses that are not sent from controller
            foreach (var expense in DbEntitySet.Where(q => q.AcDocType == docType && !anQIds.Contains(q.AnQId)))
            {
                DbEntitySet.Remove(expense);
            }

            // Every element is updated or added.
            foreach (var expense in expenses)
            {
                // The lookup matches on AnQId alone, not on the document type.
                var expenseInDb = DbEntitySet.Where(s => s.AnQId == expense.AnQId).FirstOrDefault();

                if (expenseInDb != null)
                {
                    expenseInDb.AcActive = expense.AcActive;
                    expenseInDb.AnType = expense.AnType;
                    expenseInDb.AcName = expense.AcName;
                    expenseInDb.AcTrvlNotForPay = expense.AcTrvlNotForPay;
                    // A null AcTrvlET is stored as an empty string, both on update and on insert.
                    expenseInDb.AcTrvlET = expense.AcTrvlET ?? string.Empty;
                    expenseInDb.AcAcctDB = expense.AcAcctDB;

                    DbEntitySet.Update(expenseInDb);
                }
                else
                {
                    // if it does not exist create it
                    expenseInDb = new tHRSetDocTypeTrvlExp
                    {
                        AcDocType = expense.AcDocType,
                        AcActive = expense.AcActive,
                        AnType = expense.AnType,
                        AcName = expense.AcName,
                        AcTrvlNotForPay = expense.AcTrvlNotForPay,
                        AcTrvlET = expense.AcTrvlET ?? string.Empty,
                        AcAcctDB = expense.AcAcctDB
                    };

                    DbEntitySet.Add(expenseInDb);
                }
            }
        }

        /// <summary>
        /// Removes the expense type row with this AnQId and saves at once, since the caller does
        /// not save. Returns false when no row has the id.
        /// </summary>
        public bool Delete(int id)
        {
            var expense = DbEntitySet.FirstOrDefault(q => q.AnQId == id);
            if (expense == null)
            {
                return false;
            }

            DbEntitySet.Remove(expense);
            Context.SaveChanges();
            return true;
        }
    }
}
