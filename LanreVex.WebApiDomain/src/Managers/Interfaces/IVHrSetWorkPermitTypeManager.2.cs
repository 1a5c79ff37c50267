using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Manager for work permit types and names
    /// </summary>
    public interface IVHrSetWorkPermitTypeManager
    {
        /// <summary>
        /// Return type is not nullable, but the type and name pair may still match nothing.
        /// </summary>
        VHrSetWorkPermitType GetByTypeAndName(string type, string name);

        /// <summary>
        /// Flat work permit types
        /// </summary>
        /// <param name="searchTerm">Search term</param>
        /// <returns>Work permit types</returns>
        IQueryable<VHrSetWorkPermitType> GetWorkPermitTypes(string searchTerm);

        /// <summary>
        /// Flat the work permit names by type
        /// </summary>
        /// <param name="type">Type of permit</param>
        /// <returns>Work permit names</returns>
        IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type);
    }
}
