/*
 * Serves per-user granule settings and a search over the values allowed for one granule setting.
 * The search reads that setting's document-type filter and asks the lookup manager for matching
 * document types. It can narrow them by name, then projects the query to DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/granule-settings")]
    public class GranuleSettingsController : ControllerBase
    {
        private readonly ITPaSetGranuleManager _setGranuleManager;
        private readonly IGranulesManager _granulesManager;
        private readonly ISetDocTypeLookupManager _setDocTypeLookupManager;
        private readonly IMapper _mapper;

        public GranuleSettingsController(ITPaSetGranuleManager setGranuleManager, IGranulesManager granulesManager,
            ISetDocTypeLookupManager setDocTypeLookupManager, IMapper mapper)
        {
            _setGranuleManager = setGranuleManager;
            _setDocTypeLookupManager = setDocTypeLookupManager;
            _granulesManager = granulesManager;
            _mapper = mapper;
        }

        /// <summary>
        /// userId is optional in the query string and is passed as null when absent.
        /// </summary>
        [HttpGet()]
        public ActionResult<List<UserGranuleSettings>> Get(int? userId = null) => _granulesManager.GetUserGranuleSettings(userId);

        [HttpGet]
        [Route("find-setting-value")]
        public ActionResult<List<GranuleValueSearchResultDto>> FindGranuleSettingValue(int qid,
            string searchTerm = "")
        {
            // FirstOrDefault takes the filter of the first setting whose AnQid matches; no match
            // leaves it null.
            var docTypeFilter = _setGranuleManager.Get().Where(x => x.AnQid == qid).Select(x => x.AcDocTypeFilter)
                .FirstOrDefault();
            // A missing or empty filter ends the search with a null result, and no document types
            // are queried.
            if (string.IsNullOrEmpty(docTypeFilter))
                return null;

            var docTypesIQueryable = _setDocTypeLookupManager.GetWithDocTypeFilter(docTypeFilter);
            // An empty search term keeps every document type the filter allows; otherwise names
            // must contain the term.
            if (!string.IsNullOrEmpty(searchTerm))
                docTypesIQueryable = docTypesIQueryable.Where(x => x.AcName.Contains(searchTerm));

            // ProjectTo adds the mapping to the query, so the filter, the name check and the
            // projection all run together when ToList executes.
            return _mapper.ProjectTo<GranuleValueSearchResultDto>(docTypesIQueryable).ToList();
        }
    }
}
