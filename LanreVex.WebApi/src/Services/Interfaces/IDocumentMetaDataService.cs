/*
 * Declares an async metadata lookup that takes WFApiData as auth, a lookup type and a find string,
 * and returns a DocumentMetaDataLookupResult.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IDocumentMetaDataService
    {
        Task<DocumentMetaDataLookupResult> MetaDataLookup(WFApiData auth, string lookupType, string find);
    }
}
