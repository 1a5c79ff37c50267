/*
 * Stores the expense rows attached to a travel order position. Single Add, Update and Delete calls
 * each run one stored procedure through SpCall and return its first SpExecResult row. The batch
 * Update splits incoming rows by their Deleted flag and QId, then sends them to Delete, Add or
 * Update in that order, and stops at the first result whose Status is not "T". Reads query the
 * VRwTrvlItemExp set. CopyExpense passes a source and a target order position to a procedure.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderExpenseManager : BaseManager<VRwTrvlItemExp>, ITravelOrderExpenseManager
    {
        // Constructor
        public TravelOrderExpenseManager(PantheonDbContext context)
          : base(context)
        {
        }

        // Methods

        // Add/Edit/Delete

        public SpExecResult Add(TravelOrderExpense expense, int userId)
        {
            // PriceCurrency is overwritten from PriceCurrencyString on every call, so a value set
            // directly on PriceCurrency is discarded. NotInCurrency and NotForPayment are
            // converted with SqlDataConverter.ToString.
            expense.PriceCurrency = CastingHelper.StringToDecimalDb(expense.PriceCurrencyString);
            SpExecResult newItem = SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlItemExpInsert")
                .WithParameter("cKey", expense.AcKey)
                .WithParameter("nNo", expense.ExpenseAnNo)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", userId)
                .WithParameter("nType", expense.CostType)
                .WithParameter("cNote", expense.Note)
                .WithParameter("nPriceCurrency", expense.PriceCurrency)
                .WithParameter("cCurrency", expense.Currency)
                .WithParameter("nFxRate", expense.FxRate)
                .WithParameter("dDateCost", expense.DateCost)
                .WithParameter("cNotInCurrency", SqlDataConverter.ToString(expense.NotInCurrency))
                .WithParameter("cNotForPayment", SqlDataConverter.ToString(expense.NotForPayment))
                .WithParameter("cAcctDB", expense.AcctDB)
                .WithParameter("cIrek", expense.Irek)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return newItem;
        }

        public SpExecResult Update(TravelOrderExpense expense, int userId)
        {
            // Uses the same conversions as Add and also sends CostNo. Returns the first result
            // row, or null when there is none.
            expense.PriceCurrency = CastingHelper.StringToDecimalDb(expense.PriceCurrencyString);
            SpExecResult updatedItem = SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlItemExpUpdate")
                .WithParameter("cKey", expense.AcKey)
                .WithParameter("nNo", expense.ExpenseAnNo)
                .WithParameter("nCostNo", expense.CostNo)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", userId)
                .WithParameter("nType", expense.CostType)
                .WithParameter("cNote", expense.Note)
                .WithParameter("nPriceCurrency", expense.PriceCurrency)
                .WithParameter("cCurrency", expense.Currency)
                .WithParameter("nFxRate", expense.FxRate)
                .WithParameter("dDateCost", expense.DateCost)
                .WithParameter("cNotInCurrency", SqlDataConverter.ToString(expense.NotInCurrency))
                .WithParameter("cNotForPayment", SqlDataConverter.ToString(expense.NotForPayment))
                .WithParameter("cAcctDB", expense.AcctDB)
                .WithParameter("cIrek", expense.Irek)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return updatedItem;
        }

        public SpExecResult Update(IEnumerable<TravelOrderExpense> expenses, int currentUserId)
        {
            // A sequence that is empty, or whose first row has no AcKey, returns
            // SpExecResult.Empty without touching any row.
            if (string.IsNullOrEmpty(expenses.FirstOrDefault()?.AcKey))
            {
                return SpExecResult.Empty;
            }

            // A non-zero QId marks a row that is already stored. For example, rows (QId 4,
            // Deleted), (QId 0, not Deleted) and (QId 9, not Deleted) give Delete(4), then one
            // Add, then Update(9).
            var deleted = expenses.Where(x => x.Deleted && x.QId != 0);

            // A row with QId 0 that is also flagged Deleted was never stored, so it is neither
            // deleted nor inserted.
            var added = expenses.Where(x => !x.Deleted && x.QId == 0);

            // Stored rows that are not flagged Deleted are sent again in full as updates, whether
            // or not they changed.
            var items = expenses.Where(x => !x.Deleted && x.QId != 0);

            // Deletes run before inserts and updates; the first result that is not "T" is
            // returned.
            foreach (var item in deleted)
            {
                var result = Delete(item.QId, currentUserId);
                // A null result counts as success. Calls made before a failure are not undone by
                // this method.
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var item in added)
            {
                var result = Add(item, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var item in items)
            {
                var result = Update(item, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            return new SpExecResult() { Status = "T" };
        }

        public SpExecResult Delete(int qId, int currentUserId)
        {
            // Only the QId identifies the expense; the key is sent as an empty string and both
            // numbers as zero.
            SpExecResult deleteItem = SpCall.WithContext(Context)
                .WithSpName("SELTATIX_TrvlItemExpDelete")
                .WithParameter("cKey", string.Empty)
                .WithParameter("nNo", 0)
                .WithParameter("nCostNo", 0)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("nQId", qId)
                .Execute<SpExecResult>()
                .FirstOrDefault();

            return deleteItem;
        }

        // Get

        public IQueryable<VRwTrvlItemExp> Get(string acKey, int anNo)
        {
            // A deferred query of one position's expenses in ascending QId order.
            return DbEntitySet.Where(q => q.AcKey == acKey && q.AnNo == anNo).OrderBy(o => o.AnQid);
        }

        public IQueryable<VRwTrvlItemExp> GetAll(string acKey)
        {
            // Uses the same QId ordering, across every position of the order.
            return DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o => o.AnQid);
        }

        public VRwTrvlItemExp Get(int qId)
        {
            // Returns null when no expense has that QId.
            return DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
        }

        public void CopyExpense(CopyTravelOrderExpense data)
        {
            // Sends the target order and position and the source order and position to the copy
            // procedure. No result is read.
            SpCall.WithContext(Context)
                .WithParameter("@cKeyTo", data.ToTravelOrder)
                     .WithParameter("@nNOTo", data.ToPosition)
                     .WithParameter("@cKeyFrom", data.FromTravelOrder)
                     .WithParameter("@nNOFrom", data.FromPosition)
                     .WithSpName("pHR_TrvlItemExpCopy")
                     .ExecuteCommand();
        }
    }
}
