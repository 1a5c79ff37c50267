/*
 * Manages packaging assignment records. It can query by id, create, update with the acting user,
 * remove by id and packaging, list packaging for a paged request, and build the Arso report in
 * full and paged forms.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IAssPackManager
 {
  IQueryable<THeSetAssPack> GetById(string id);
  THeSetAssPack Update(THeSetAssPack model, int userId);
  THeSetAssPack Create(THeSetAssPack model);
  IEnumerable<PaPackaging> Get(AssPackPagedRequest data);
  void Remove(string id, string packaging);
  ArsoReportResponse GetArsoReport(ArsoReportRequest data);
  PagedResult<PaPackaging> GetArso(ArsoReportRequest data);
 }
}
