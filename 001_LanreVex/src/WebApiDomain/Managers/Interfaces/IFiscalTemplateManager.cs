/*
 * Declares paged and search-filtered reads of THeFiscTemplate; no write operations are declared.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalTemplateManager
    {
        PagedResult<THeFiscTemplate> Get(PagedRequest data);
        IQueryable<THeFiscTemplate> GetFiltered(string search);
    }
}
