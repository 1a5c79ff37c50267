/*
 * Declares report reads: all reports, one by string id, active report names for a request, and a
 * report tree for a form in a given language.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaReportsManager
    {
        IQueryable<TPaReports> Get();
        TPaReports GetById(string id);
        List<string> GetActiveReports(ActiveReportsRequest data);
        List<ReportTree> GetReportTreeForForm(string formName, Code lang);
    }
}
