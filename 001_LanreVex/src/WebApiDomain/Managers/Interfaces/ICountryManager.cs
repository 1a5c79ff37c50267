/*
 * Declares read-only queries over VHeSetCountry: all rows, filtered rows, citizenships, and single
 * rows looked up by ISO code, post, id or VAT code.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICountryManager
    {
        IQueryable<VHeSetCountry> Get();
        IQueryable<VHeSetCountry> GetFiltered(string search);

        VHeSetCountry GetByISOCode(string isoCode);

        VHeSetCountry GetByPost(string post);

        IQueryable<VHeSetCountry> GetCitizenships();

        IQueryable<VHeSetCountry> GetCitizenshipsByCountry(string country);

        VHeSetCountry GetById(string country);

        VHeSetCountry GetByVATCode(string vatCode);

        /// <summary>
        /// Its parameter is named vatCode, and the result is a yes-or-no answer.
        /// </summary>
        bool IsEUISOCode(string vatCode);
    }
}
