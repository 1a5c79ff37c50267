/*
 * Contract for THeSetTax: listing, paging, search, lookup by id, create, update, a fiscal code
 * update per VAT code, a multiple-rate check, and bool delete.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITaxManager
    {
        IQueryable<THeSetTax> Get(bool showAll);
        PagedResult<THeSetTax> Get(TaxesListRequest data);
        IQueryable<THeSetTax>  GetFiltered(string search);
        THeSetTax GetById(string id);
        THeSetTax Create(THeSetTax tax);
        void Update(THeSetTax tax, int userId);
        void UpdateFiscalCode(string fiscalCode, string vatCode);
        bool CheckTaxForMultipleTaxRate();
        bool Delete(string id);
    }
}
