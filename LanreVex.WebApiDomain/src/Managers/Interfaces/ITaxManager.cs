/*
 * Reads, creates, updates and deletes THeSetTax rates keyed by string id. Also offers a
 * fiscal-code update and a check across tax rates.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITaxManager
    {
        /// <summary>
        /// search defaults to an empty string, so Get(true) and Get(true, "") call the same
        /// overload.
        /// </summary>
        IQueryable<THeSetTax> Get(bool showAll, string search = "");
        
        /// <summary>
        /// Overload driven by a TaxesListRequest rather than a flag and search string.
        /// </summary>
        IQueryable<THeSetTax> Get(TaxesListRequest data);
        
        IQueryable<THeSetTax> GetFiltered(string search);
        
        THeSetTax GetById(string id);
        
        THeSetTax Create(THeSetTax tax);
        
        void Update(THeSetTax tax, int userId);

        /// <summary>
        /// Takes both codes as strings and returns nothing.
        /// </summary>
        void UpdateFiscalCode(string fiscalCode, string vatCode);

        bool CheckTaxForMultipleTaxRate();

        /// <summary>
        /// Returns bool, giving the caller a result for the delete.
        /// </summary>
        bool Delete(string id);        
    }
}
