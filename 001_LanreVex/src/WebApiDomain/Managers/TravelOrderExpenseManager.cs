/*
 * Saves the expenses of a travel order through stored procedures and reads them from the
 * VRwTrvlItemExp view. The batch Update sorts a posted list by its Deleted flag and QId into
 * deletions, inserts and updates. It calls Delete, Add and the single Update in that order and
 * stops at the first status other than "T". Add and Update both parse the price text into
 * PriceCurrency first, which changes the passed expense object. Reads order rows by AnQid.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderExpenseManager : BaseManager<VRwTrvlItemExp>, ITravelOrderExpenseManager
    {
        #region Constructor

        public TravelOrderExpenseManager(PantheonDbContext context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts one expense under the document key and leg number ExpenseAnNo through
        /// pRW_TrvlItemExpInsert. The two boolean flags go through SqlDataConverter.ToString before
        /// they are sent. It returns the first result row, or null.
        /// </summary>
        public SpExecResult Add(TravelOrderExpense expense, int userId)
        {
            // Convert from string to decimal
            expense.PriceCurrency = CastingHelper.StringToDecimalDb(expense.PriceCurrencyString);

            return SpCall.WithContext(Context)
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
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Same parameters as Add, plus CostNo, which together with the key and ExpenseAnNo selects
        /// the expense row to change through pRW_TrvlItemExpUpdate.
        /// </summary>
        public SpExecResult Update(TravelOrderExpense expense, int userId)
        {
            // Convert from string to decimal
            expense.PriceCurrency = CastingHelper.StringToDecimalDb(expense.PriceCurrencyString);


            return SpCall.WithContext(Context)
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
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// An empty list, or one whose first expense has a null or empty key, returns
        /// SpExecResult.Empty without touching the database. In the distance manager, an empty list
        /// gives a "T" status instead. The list is enumerated once per filter and loop.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderExpense> expenses, int currentUserId)
        {
            if (string.IsNullOrEmpty(expenses.FirstOrDefault()?.AcKey))
            {
                return SpExecResult.Empty;
            }

            // Only expenses that already have a QId can be deleted; the QId alone identifies the
            // row.
            var deleted = expenses.Where(x => x.Deleted == true && x.QId != 0);
            // QId 0 marks an unsaved expense; a deleted one with QId 0 is neither deleted nor
            // inserted.
            var placeholders = expenses.Where(x => x.QId == 0 && x.Deleted != true);
            // Expenses with a QId whose Deleted flag is false are rewritten in full through the
            // single-expense Update.
            var updated = expenses.Where(x => x.Deleted == false && x.QId != 0);

            // Deletes run first; the first per-call result that is not "T" is returned.
            foreach (var delete in deleted)
            {
                // A null result is taken as success, and processing continues.
                var result = Delete(delete.QId, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var placeholder in placeholders)
            {
                var result = Add(placeholder, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (var update in updated)
            {
                var result = Update(update, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            // Reached only when every call returned "T" or null.
            return new SpExecResult { Status = "T" };

        }

        /// <summary>
        /// Deletes an expense by its QId alone. The key, leg number and cost number are sent as
        /// empty or zero, so the procedure has to locate the row from nQId. It returns the first
        /// result row, or null.
        /// </summary>
        public SpExecResult Delete(int qId, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("SELTATIX_TrvlItemExpDelete")
                .WithParameter("cKey", string.Empty)
                .WithParameter("nNo", 0)
                .WithParameter("nCostNo", 0)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("nQId", (int)qId)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        private SpExecResult DeleteAll(string acKey, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("WholeDocument", SqlParamBool.False)
                .WithParameter("ItemsOnly", SqlParamBool.False)
                .WithParameter("DailyAllowsOnly", SqlParamBool.False)
                .WithParameter("ExpensesOnly", SqlParamBool.True)
                .WithParameter("AttachmentsOnly", SqlParamBool.False)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Returns a deferred query over the expenses of one leg of a document, ordered by AnQid.
        /// </summary>
        public IQueryable<VRwTrvlItemExp> Get(string acKey, int anNo)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey && q.AnNo == anNo).OrderBy(o => o.AnQid);
        }

        /// <summary>
        /// Returns a deferred query over every expense of the document across all its legs, ordered
        /// by AnQid.
        /// </summary>
        public IQueryable<VRwTrvlItemExp> GetAll(string acKey)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o => o.AnQid);
        }

        /// <summary>
        /// Returns the expense with that QId, or null when there is none.
        /// </summary>
        public VRwTrvlItemExp Get(int qId)
        {
            return DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
        }

        #endregion
    }
}
