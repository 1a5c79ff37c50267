/*
 * Declares one async lookup that takes WFApiData, a lookup type and search text, and returns a
 * DocumentMetaDataLookupResult.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IDocumentMetaDataService
    {
        Task<DocumentMetaDataLookupResult> MetaDataLookup(WFApiData auth, string lookupType, string find);
    }
}
