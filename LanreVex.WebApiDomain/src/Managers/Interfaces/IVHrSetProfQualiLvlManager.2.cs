using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Professional qualification levels for education, returned as a deferred query narrowed by
    /// the search term.
    /// </summary>
    public interface IVHrSetProfQualiLvlManager
    {
        /// <summary>
        /// Gets education professional qualification lookup items
        /// </summary>
        /// <param name="searchTerm">Search term</param>
        /// <returns>List of VHrSetProfQualiLvlLookupItem</returns>
        IQueryable<VHrSetProfQualiLvl> GetEducationProfQualiLevels(string searchTerm);
    }
}
