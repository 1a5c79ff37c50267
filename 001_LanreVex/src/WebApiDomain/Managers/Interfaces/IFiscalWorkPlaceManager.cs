/*
 * Declares fiscal workplace handling keyed by the acWorkPlace string: a paged list per company
 * unit, filtered and full queries, and insert and update with the acting user.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalWorkPlaceManager
    {
        PagedResult<THeFiscalWorkPlace> Get(PagedRequestCompanyUnit data);
        THeFiscalWorkPlace GetById(string acWorkPlace);
        IQueryable<THeFiscalWorkPlace> GetFiltered(string search);
        void Insert(THeFiscalWorkPlace workPlace, int userId);
        void Update(THeFiscalWorkPlace workPlace, int userId);
        IQueryable<THeFiscalWorkPlace> GetAll(bool ignoreRegistered);
    }
}
