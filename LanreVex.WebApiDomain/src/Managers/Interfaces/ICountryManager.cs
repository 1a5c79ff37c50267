/*
 * Declares queries over the VHeSetCountry view: listing, filtering, single-row lookups by several
 * keys, citizenship lists and an EU check.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICountryManager
    {
        IQueryable<VHeSetCountry> Get();
        IQueryable<VHeSetCountry> GetFiltered(string search);

        /// <summary>
        /// The single-row getters declare non-nullable VHeSetCountry results.
        /// </summary>
        VHeSetCountry GetByISOCode(string isoCode);
        VHeSetCountry GetByPost(string post);

        IQueryable<VHeSetCountry> GetCitizenships();
        IQueryable<VHeSetCountry> GetCitizenshipsByCountry(string country);

        VHeSetCountry GetById(string country);
        VHeSetCountry GetByVATCode(string vatCode);
        bool IsEUISOCode(string vatCode);
        IQueryable<VHeSetCountry> GetFilteredCitizenships(string searchTerm);
        IQueryable<VHeSetCountry> GetFilteredLocalizations(string search);
    }
}
