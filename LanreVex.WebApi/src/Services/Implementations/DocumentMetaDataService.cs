/*
 * Answers a document metadata lookup. It fetches the lookup definition through a per-domain cache,
 * and the remote document client is called only when the cache has no entry. The definition is
 * then copied into the domain model GetMetaData and run by the document manager, with an optional
 * search filter. The manager's result rows are wrapped in a response that also carries the
 * definition's name, display value and result field.
 */
using LanreVex.WebApi.Cache.DocMetaData;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Services.Implementations
{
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
            // The cache key is the caller's domain plus the lookup type. The factory delegate
            // calls the remote client only when that pair has no cached entry, so later calls for
            // the same pair skip the remote request.
            var wfMetaData = await _IDocMetaDataCache.GetOrCreateAsync(
                auth.Domain, lookupType, () => _pAASApiDocumentClient.GetMetaData(auth, lookupType));

            var mappedMetaData = new GetMetaData(wfMetaData.Name, wfMetaData.SearchFields, wfMetaData.KeyFields, wfMetaData.ResultField,
                wfMetaData.DisplayValue, wfMetaData.FreeEntryModes, wfMetaData.HiddenButtons, wfMetaData.Source, wfMetaData.Sql, wfMetaData.DatasetName, wfMetaData.FieldsGDPR, wfMetaData.Guid);

            var criteriaParams = new List<MetaDataCriteriaHelper.CriteriaParam>();
            // A null or empty find term adds no criteria, so the manager gets an empty list.
            // Otherwise one Like condition is built over the definition's search fields, with find
            // passed as a parameter value rather than placed into the SQL text.
            if (!string.IsNullOrEmpty(find))
            {
                criteriaParams.Add(new MetaDataCriteriaHelper.CriteriaParam(mappedMetaData.SearchFields, MetaDataCriteriaHelper.CriteriaOperator.Like, find, MetaDataCriteriaHelper.CriteriaParamType.Parameter));
            }
            var managerResult = _documentManager.MetaDataLookup(mappedMetaData, criteriaParams);

            var result = new DocumentMetaDataLookupResult
            {
                Name = wfMetaData.Name,
                DisplayValue = wfMetaData.DisplayValue,
                ResultField = wfMetaData.ResultField
            };

            // Only each row's Properties are copied. Items is added to directly, so the result
            // type must create that collection itself.
            foreach (var item in managerResult.Results)
            {
                result.Items.Add(new DocumentMetaDataLookupItem
                {
                    Properties = item.Properties
                });
            }
            return result;
        }
    }
}
