/*
 * Exposes three country searches under api/v2/country that differ only in which ICountryManager
 * filter they call: all countries, localizations or citizenships. Each action takes the manager's
 * query, projects it with AutoMapper into CountryLookupItems and materializes it as a list, or
 * answers 404 when the manager returns null instead of a query.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using LanreVex.WebApiDomain.Managers;

namespace LanreVex.WebApi.Controllers.v2
{
    [Route("api/v2/country")]
    [ApiController, SeltatixAuthorize]
    public class CountryV2Contoller : ControllerBase
    {
        private readonly ICountryManager _countryManager;

        private readonly IMapper _mapper;

        public CountryV2Contoller(
            IOptions<AppSettings> appSettings,
            ICountryManager countryManager,
            IMapper mapper

            )
        {
            _countryManager = countryManager;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("country-lookup")]
        public ActionResult<IEnumerable<CountryLookupItems>> GetCountryLookupItems(string search = "")
        {
            // ProjectTo folds the mapping into the query itself, so only the mapped columns are
            // read when ToList runs; a search matching nothing yields an empty list with 200, not
            // 404.
            IQueryable<VHeSetCountry> countries = _countryManager.GetFiltered(search);
            if (countries != null)
                return _mapper.ProjectTo<CountryLookupItems>(countries).ToList();
            else
                return NotFound();
        }

        [HttpGet]
        [Route("localization-lookup")]
        public ActionResult<IEnumerable<CountryLookupItems>> GetLocalizationLookupItems(string search = "")
        {
            // Same flow as the country lookup, but the query comes from the localization filter.
            IQueryable<VHeSetCountry> countries = _countryManager.GetFilteredLocalizations(search);
            if (countries != null)
                return _mapper.ProjectTo<CountryLookupItems>(countries).ToList();
            else
                return NotFound();
        }

        [HttpGet]
        [Route("citizenship-lookup")]
        public ActionResult<IEnumerable<CountryLookupItems>> GetCitizenshipLookupItems(string search = "")
        {
            // Same flow again, with the query from the citizenship filter.
            IQueryable<VHeSetCountry> countries = _countryManager.GetFilteredCitizenships(search);
            if (countries != null)
                return _mapper.ProjectTo<CountryLookupItems>(countries).ToList();
            else
                return NotFound();
        }
    }
}
