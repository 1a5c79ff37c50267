/*
 * Returns debts for a calculation date, aged into five day-period buckets. GetDebts loads an SQL
 * script from resources and runs it with the search's settings. It then filters the returned rows
 * in memory by keyword and maps the rows that remain to response models.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
  /// <summary>
  /// Rows of type PDeGLDebtStructureResult come back from the script and are only read here, never
  /// saved.
  /// </summary>
  public class DebtStructureManager : BaseManager<PDeGLDebtStructureResult>, IDebtStructureManager
  {
    public DebtStructureManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// The search object is changed in place: the caller sees its Keywords trimmed after the call.
    /// </summary>
    public IEnumerable<DebtStructureResponse> GetDebts(DebtStructuresSearch debtRequest, string type)
    {
      // Keywords are trimmed once here so the same trimmed text is used for both the text and the
      // numeric match.
      debtRequest.Keywords = debtRequest.Keywords?.Trim();
      // This runs even when Keywords is null, because the trim above passes null through.
      var keywordsNumber = debtRequest.Keywords.ToNumberFormat();

      // The script must declare parameters with the same names as those bound below, or the call
      // fails.
      var sql = SqlResourceHelper.GetResourceContent("Accounting.GetDebts");
      // DueType is always 1. An empty Status is sent as "0" and an empty SubjectId as "%". The
      // keyword filter runs after AsEnumerable, so every row the script returns is loaded before
      // matching. A row is kept if its subject contains the keywords, ignoring case: "north"
      // matches "North Depot". It is also kept if the numeric form of the keywords starts the
      // number text of Due, PeriodSumAmt or any period amount.
      return SpCall.WithContext(Context)
                  .WithSql(sql)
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
                  .AsEnumerable()
                  .Where(q => string.IsNullOrEmpty(debtRequest.Keywords) ||
                              q.AcSubject.Contains(debtRequest.Keywords, StringComparison.OrdinalIgnoreCase) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Due.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.PeriodSumAmt.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Period1Amt.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Period2Amt.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Period3Amt.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Period4Amt.ToStringNumber().StartsWith(keywordsNumber) ||
                              !string.IsNullOrEmpty(keywordsNumber) && q.Period5Amt.ToStringNumber().StartsWith(keywordsNumber))
                  .ToResponseModels();
    }
  }
}
