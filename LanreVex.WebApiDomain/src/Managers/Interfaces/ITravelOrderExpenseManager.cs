/*
 * VRwTrvlItemExp expense rows: all rows of a travel order by acKey, the rows of one position by
 * acKey and anNo, or one row by qId, with add, update, delete and a copy operation.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderExpenseManager
    {
        IQueryable<VRwTrvlItemExp> Get(string acKey, int anNo);
        IQueryable<VRwTrvlItemExp> GetAll(string acKey);

        VRwTrvlItemExp Get(int qId);

        SpExecResult Add(TravelOrderExpense expense, int userId);

        SpExecResult Update(TravelOrderExpense expense, int userId);

        /// <summary>
        /// Passing a List&lt;TravelOrderExpense&gt; binds to this batch overload rather than the
        /// single one.
        /// </summary>
        SpExecResult Update(IEnumerable<TravelOrderExpense> expenses, int userId);

        SpExecResult Delete(int qId, int currentUserId);

        void CopyExpense(CopyTravelOrderExpense data);
    }
}
