/*
 * Loads a debt-structure report by running a stored SQL script with the request values as
 * parameters. It then keeps only the rows that match a free-text keyword and maps them to response
 * models. The caller's type string, the calculation date and the five period-day bounds go
 * straight to the script, while empty filters are replaced by defaults first.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class DebtStructureManager : BaseManager<PDeGLDebtStructureResult>, IDebtStructureManager
    {
        public DebtStructureManager(PantheonDbContext context) : base(context)
        {
        }
        /// <summary>
        /// A row is kept when the keywords are empty, when its subject contains them ignoring case,
        /// or when the due amount, the total or any of the five period amounts, turned to text,
        /// starts with the numeric form of the keywords.
        /// </summary>
        public IEnumerable<DebtStructureResponse> GetDebts(DebtStructuresSearch debtRequest, string type)
        {
            // Trimming makes a keyword of only spaces empty, so it filters nothing; a null keyword
            // stays null.
            debtRequest.Keywords = debtRequest.Keywords?.Trim();
            // Numeric matching is skipped when this is null or empty, which leaves only the
            // subject test.
            var keywordsNumber = debtRequest.Keywords.ToNumberFormat();
            var dbScript = SqlResourceHelper.GetResourceContent("Accounting.GetDebts");
            // Only the date part of CalcDate is sent and DueType is fixed at 1. A missing status,
            // account pair or subject falls back to "0", empty and "%", and document type ids are
            // joined with semicolons.
            var debtResults = SpCall.WithContext(Context)
                     .WithSql(dbScript)
                     .WithParameter("CalcDate", debtRequest.CalcDate.Date)
                     .WithParameter("DueType", 1)
                     .WithParameter("Type", type)
                     .WithParameter("Status", debtRequest.Status.DefaultIfEmpty("0"))
                     .WithParameter("Account", debtRequest.Account.DefaultIfEmpty(string.Empty))
                     .WithParameter("Account2", debtRequest.Account2.DefaultIfEmpty(string.Empty))
                     .WithParameter("SubjectId", debtRequest.SubjectId.DefaultIfEmpty("%"))
                     .WithParameter("DocumentTypeIds", debtRequest.DocumentTypeIds.ToSqlString(';'))
                     .WithParameter("Period1Days", debtRequest.Period1Days)
                     .WithParameter("Period2Days", debtRequest.Period2Days)
                     .WithParameter("Period3Days", debtRequest.Period3Days)
                     .WithParameter("Period4Days", debtRequest.Period4Days)
                     .WithParameter("Period5Days", debtRequest.Period5Days)
                     .ExecuteScript<PDeGLDebtStructureResult>()
                     .Where(q => string.IsNullOrEmpty(debtRequest.Keywords)
                              || q.AcSubject.Contains(debtRequest.Keywords, System.StringComparison.OrdinalIgnoreCase)
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Due.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.PeriodSumAmt.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Period1Amt.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Period2Amt.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Period3Amt.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Period4Amt.ToStringNumber().StartsWith(keywordsNumber))
                              || (!string.IsNullOrEmpty(keywordsNumber) && q.Period5Amt.ToStringNumber().StartsWith(keywordsNumber))
                     ).ToResponseModels();
            return debtResults;
        }
    }
}
