/*
 * Per-subject ECommerceParam contract: list, pick by docType and type, save, delete by AnQid, and
 * lookup lists.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITMnSetECommerceParameterManager
    {
        IEnumerable<ECommerceParam> Get(string subjectId);
        ECommerceParam Get(string subjectId, string docType, string type);
        TMnSetECommerceParameters Save(ECommerceParam param, int userId);
        void Delete(int anQid);
        IEnumerable<LookupItemResponse> GetPoslDog();
        /// <summary>
        /// Returns untyped objects filtered by a search term, unlike the typed lookup lists beside
        /// it.
        /// </summary>
        IEnumerable<object> GetMnMailBox(string searchTerm);
        IEnumerable<LookupItemResponse> GetPAStoredProc();
    }
}
