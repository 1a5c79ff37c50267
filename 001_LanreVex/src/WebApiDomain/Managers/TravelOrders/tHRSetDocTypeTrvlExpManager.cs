/*
 * Brings the stored expense types of one document type in line with a submitted list. Rows of that
 * document type whose id is not in the list are removed first. Then each item either updates the
 * row with its id or is added as a new row. Changes are staged on the set only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class tHRSetDocTypeTrvlExpManager : BaseManager<tHRSetDocTypeTrvlExp>, ITHRSetDocTypeTrvlExpManager
    {
        public tHRSetDocTypeTrvlExpManager(PantheonDbContext context) : base(context)
        {
        }

        public void EditNewExpenseTypes(IEnumerable<tHRSetDocTypeTrvlExp> expenses)
        {
            // The document type comes from the first item. Items with another document type do not
            // protect any rows from removal, but they are still upserted below.
            var docType = expenses.Select(q => q.AcDocType).FirstOrDefault();
            // Items with AnQId 0 are new, so only nonzero ids keep their existing rows.
            var anQIds = expenses.Where(q => q.AcDocType == docType && q.AnQId != 0).Select(q => q.AnQId);
            foreach (var entity in DbEntitySet.Where(q => q.AcDocType == docType && !anQIds.Contains(q.AnQId)))
            {
                DbEntitySet.Remove(entity);
            }
            // Every element is updated or added.
            foreach (var expense in expenses)
            {
                // The match uses the id alone. An existing row's AcDocType is never changed; only
                // the six copied fields are.
                var entity = DbEntitySet.Where(s => s.AnQId == expense.AnQId).FirstOrDefault();

                if (entity != null)
                {
                    entity.AcActive = expense.AcActive;
                    entity.AnType = expense.AnType;
                    entity.AcName = expense.AcName;
                    entity.AcTrvlNotForPay = expense.AcTrvlNotForPay;
                    entity.AcTrvlET = expense.AcTrvlET;
                    entity.AcAcctDB = expense.AcAcctDB;
                    DbEntitySet.Update(entity);
                }
                else
                {
                    // No AnQId is set on a new row, so its key is left to the store.
                    entity = new tHRSetDocTypeTrvlExp()
                    {
                        AcDocType = expense.AcDocType,
                        AcActive = expense.AcActive,
                        AnType = expense.AnType,
                        AcName = expense.AcName,
                        AcTrvlNotForPay = expense.AcTrvlNotForPay,
                        AcTrvlET = expense.AcTrvlET,
                        AcAcctDB = expense.AcAcctDB
                    };
                    DbEntitySet.Add(entity);
                }
            }
        }
    }
}
