/*
 * Declares create, read, update and removal of THeSetAssPack records, plus paged packaging lists
 * and ARSO reports.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IAssPackManager
    {
        /// <summary>
        /// Returns a query rather than one entity, so callers pick or enumerate the match.
        /// </summary>
        IQueryable<THeSetAssPack> GetById(string id);
        THeSetAssPack Update(THeSetAssPack model, int userId);
        THeSetAssPack Create(THeSetAssPack model);
        PagedResult<PaPackaging> Get(AssPackPagedRequest data);
        /// <summary>
        /// Removal takes both id and packaging, unlike GetById, which takes id alone.
        /// </summary>
        void Remove(string id, string packaging);
        ArsoReportResponse GetArsoReport(ArsoReportRequest data);
        PagedResult<PaPackaging> GetArso(ArsoReportRequest data);
    }
}
