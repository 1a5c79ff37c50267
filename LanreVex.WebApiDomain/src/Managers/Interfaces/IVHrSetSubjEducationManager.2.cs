using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Subject education, looked up by id, search term, performer, functional knowledge and type.
    /// Get materializes every row, while the other queries stay deferred. GetSubjectEducation
    /// returns null when nothing matches the three keys. The combined lookup allows only the listed
    /// types, plus an optional search.
    /// </summary>
    public interface IVHrSetSubjEducationManager
    {
        /// <summary>
        /// Get all employee education
        /// </summary>
        /// <returns>List of employee educations</returns>
        List<VHrSetSubjEducation> Get();

        /// <summary>
        /// Get employee education by id
        /// </summary>
        /// <param name="id">Employee education ID</param>
        /// <returns>Employee education</returns>
        VHrSetSubjEducation GetById(int id);

        /// <summary>
        /// Gets education lookup items
        /// </summary>   
        /// <param name="searchTerm">Search term</param>
        /// <returns>List of VHrSetSubjEducationLookupItem</returns>
        IQueryable<VHrSetSubjEducation> GetEducations(string searchTerm = "");

        /// <summary>
        /// Retrieves subject education by functional knowladge, performer and type
        /// </summary>
        /// <param name="funcKnow">Functional knowladge</param>
        /// <param name="performer">Worker</param>
        /// <param name="type">Type</param>
        /// <returns>Subject education, which can be null</returns>
        VHrSetSubjEducation? GetSubjectEducation(string funcKnow, string performer, string type);
        
        /// <summary>
        /// Retrieves education by performer
        /// </summary>
        /// <param name="performer">Performer</param>
        /// <returns>VHrSetSubjEducation data</returns>
        IQueryable<VHrSetSubjEducation> GetByPerformer(string performer);

        /// <summary>
        /// Gets education lookup items with performer and name
        /// </summary>
        /// <param name="performer">Performer</param>
        /// <param name="functionalKnowledge">Functional knowledge</param>
        /// <param name="allowedTypes">Allowed types</param>
        /// <param name="search">Search</param>
        /// <returns>List of VHrSetSubjEducation</returns>
        IQueryable<VHrSetSubjEducation> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, List<string> allowedTypes, string search = "");
    }
}
