/*
 * Contract for TPaReports: queryable list, lookup by id, active report strings for an
 * ActiveReportsRequest, and a report tree per form name and language.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaReportsManager
    {
        IQueryable<TPaReports> Get();
        TPaReports GetById(string id);
        List<string> GetActiveReports(ActiveReportsRequest data);
        List<ReportTree> GetReportTreeForForm(string formName, SELTATIX.Contracts.Enums.Localization.Code lang);
    }
}
