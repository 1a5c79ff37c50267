/*
 * Declares paged and search-filtered deferred queries over THeFiscTemplate rows.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalTemplateManager
    {
        IQueryable<THeFiscTemplate> Get(PagedRequest data);
        IQueryable<THeFiscTemplate> GetFiltered(string search);
    }
}
