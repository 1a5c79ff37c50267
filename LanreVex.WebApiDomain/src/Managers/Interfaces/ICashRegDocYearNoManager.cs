/*
 * Queries cash register document year records from a journal list request, either in general or
 * filtered by document type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegDocYearNoManager
    {
        IQueryable<CashRegDocYearDto> Get(CashRegJournalsListRequest data);
        IQueryable<CashRegDocYearDto> GetByDocType(CashRegJournalsListRequest data);
    }
}
