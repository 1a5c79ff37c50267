using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// eCommerce parameters, each keyed by subject, document type and type.
/// </summary>
public interface ITMnSetECommerceParameterManager
{
    /// <summary>
    /// Get all eCommerce parameters grouped by subject
    /// </summary>
    /// <returns>IEnumerable of eCommerce parameters</returns>
    IEnumerable<ECommerceParam> Get(string subjectId);

    /// <summary>
    /// Get eCommerce parameter by id
    /// </summary>
    /// <param name="subjectId">Subject id</param>
    /// <param name="docType">Doc type</param>
    /// <param name="type">Type</param>
    /// <returns>ECommerce parameter by id</returns>
    ECommerceParam Get(string subjectId, string docType, string type);

    /// <summary>
    /// Save eCommerce parameter
    /// </summary>
    /// <param name="param">Parameter</param>
    /// <param name="userId">Stamp user</param>
    /// <returns>Saved eCommerce parameter</returns>
    TMnSetECommerceParameters Save(ECommerceParam param, int userId);

    /// <summary>
    /// Delete eCommerce parameter by id
    /// </summary>
    /// <param name="anQid">Id of eCommerce parameter</param>
    void Delete(int anQid);

    /// <summary>
    /// Get lookup items for subject with POSL and DOG type
    /// </summary>
    IEnumerable<LookupItemResponse> GetPoslDog();

    /// <summary>
    /// Get anQid for lookup item
    /// </summary>
    /// <param name="searchTerm">Lookup item to search</param>
    /// <returns>List of anQid</returns>
    IQueryable<AnQidResult> GetMnMailBox(string searchTerm);

    /// <summary>
    /// Get lookup items for subject with PA type
    /// </summary>
    IEnumerable<LookupItemResponse> GetPAStoredProc();
}
