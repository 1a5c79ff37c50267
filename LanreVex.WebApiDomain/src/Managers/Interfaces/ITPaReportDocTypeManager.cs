/*
 * Queries TPaReportDocType rows belonging to one report code.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITPaReportDocTypeManager
{
    IQueryable<TPaReportDocType> GetByReport(string report);
}
