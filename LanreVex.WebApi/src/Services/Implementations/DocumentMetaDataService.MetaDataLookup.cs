/*
 * Answers a metadata lookup by taking the lookup definition for the caller's domain and lookup
 * type from a cache, with the document client as the source when the cache is filled, then running
 * the lookup through the document manager. An optional search text becomes one LIKE criterion on
 * the definition's search fields. Each result row's properties are copied into the returned list,
 * together with the definition's name, display value and result field.
 */
using LanreVex.WebApi.Cache.DocMetaData;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Services.Implementations;
public class DocumentMetaDataService : IDocumentMetaDataService
{
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
    private readonly ITmnDocumentManager _documentManager;
    private readonly IDocMetaDataCache _IDocMetaDataCache;

    public DocumentMetaDataService(IPAASApiDocumentClient pAASApiDocumentClient, ITmnDocumentManager documentManager, IDocMetaDataCache DocMetaDataCache)
    {
        _pAASApiDocumentClient = pAASApiDocumentClient;
        _documentManager = documentManager;
        _IDocMetaDataCache = DocMetaDataCache;
    }

    public async Task<DocumentMetaDataLookupResult> MetaDataLookup(WFApiData auth, string lookupType, string find)
    {
        // The cache is keyed by auth.Domain and lookupType; the factory calls the remote client
        // with the same auth and lookup type.
        var cached = await _IDocMetaDataCache.GetOrCreateAsync(domain: auth.Domain, metadata: lookupType, factory: () => _pAASApiDocumentClient.GetMetaData(auth, lookupType));

        // Copies every cached definition field into the GetMetaData object that the document
        // manager expects.
        var response = new GetMetaData(cached.Name, cached.SearchFields, cached.KeyFields, cached.ResultField, cached.DisplayValue, cached.FreeEntryModes, cached.HiddenButtons, cached.Source, cached.Sql, cached.DatasetName, cached.FieldsGDPR, cached.Guid);

        var criteriaParams = new List<CriteriaParam>();
        // With an empty or null find no criterion is added, so the lookup runs without a search
        // filter.
        if (!string.IsNullOrEmpty(find))
            criteriaParams.Add(new CriteriaParam(response.SearchFields, CriteriaOperator.LIKE, find, CriteriaParamType.STRING, CriteriaLogicOperator.AND));

        var result = _documentManager.MetaDataLookup(response, criteriaParams);

        var listResponse = new DocumentMetaDataLookupResult
        {
            Name = cached.Name,
            DisplayValue = cached.DisplayValue,
            ResultField = cached.ResultField
        };

        // Items keep the order of result.Results; an empty result gives an empty Items list while
        // the header fields stay filled.
        foreach (var properties in result.Results)
        {
            listResponse.Items.Add(new DocumentMetaDataLookupItem { Properties = properties.Properties });
        }

        return listResponse;
    }
}
