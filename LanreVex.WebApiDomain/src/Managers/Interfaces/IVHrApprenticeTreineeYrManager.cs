using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Apprentice and trainee year lookups; a year is addressed by an int, not by ac_key.
    /// </summary>
    public interface IVHrApprenticeTreineeYrManager
    {
        /// <summary>
        /// Retrieves apprentice treinee years
        /// </summary>
        /// <param name="searchTerm">Search term</param>
        /// <returns>Queryable of apprentice treinee years</returns>
        IQueryable<VHrApprenticeTreineeYr> GetApprenticeTreineeYrs(string searchTerm);
        
        /// <summary>
        /// Retrieves apprentice treinee year by key
        /// </summary>
        /// <param name="traineeYr">Treinee year</param>
        /// <returns>Apprentice treinee year</returns>
        VHrApprenticeTreineeYr GetByTreineeYr(int traineeYr);
    }
}
