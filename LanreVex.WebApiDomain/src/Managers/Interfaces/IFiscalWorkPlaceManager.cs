/*
 * Declares THeFiscalWorkPlace listing from company-unit paged requests, lookup by string key,
 * filtering, insert, update, delete and neighbour navigation.
 */
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalWorkPlaceManager
    {
        IQueryable<THeFiscalWorkPlace> Get(PagedRequestCompanyUnit data);
        THeFiscalWorkPlace GetById(string acWorkPlace);
        IQueryable<THeFiscalWorkPlace> GetFiltered(string search);
        
        void Insert(THeFiscalWorkPlace workPlace, int userId); 
        void Update(THeFiscalWorkPlace workPlace, int userId);
        
        bool Delete(string id);

        IQueryable<THeFiscalWorkPlace> GetAll(bool ignoreRegistered);
        IQueryable<THeFiscalWorkPlace> GetV2(PagedRequestCompanyUnit data);
        /// <summary>
        /// The only asynchronous member here. It keys on the integer QId rather than the string
        /// workplace id.
        /// </summary>
        Task<THeFiscalWorkPlace> GetNeighbourAsync(int anQid, bool isPrevious);
    }
}
