/*
 * Serves read-only country lookups under the authorized api/Country route. Each action asks
 * ICountryManager for country entities and maps them to Contracts.PaCountry through AutoMapper. A
 * single or list lookup that comes back null is answered with 404. An empty list is not null, so
 * it returns 200. Get() maps inside the database query with ProjectTo. GetFilteredISOCode builds
 * results that carry only the ISO code, and IsEUISOCode returns the manager's bool unchanged.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CountryController : ControllerBase
    {
        private readonly AppSettings _appSettings;

        private readonly ICountryManager _countryManager;

        private readonly IMapper _mapper;

        /// <summary>
        /// Creates a new instance of the CountryController.
        /// </summary>
        public CountryController(IOptions<AppSettings> appSettings, ICountryManager countryManager, IMapper mapper)
        {
            // The options value is read once here, when the controller is built for the request.
            _appSettings = appSettings.Value;
            _countryManager = countryManager;
            _mapper = mapper;
        }

        /// <summary>
        /// Gets all the Country.
        /// </summary>
        [HttpGet]
        [Route("Get")]
        public ActionResult<IEnumerable<Contracts.PaCountry>> Get()
        {
            // AsNoTracking stops EF Core tracking entities that are only read. ProjectTo turns the
            // AutoMapper map into the SQL select, so only mapped columns are fetched. ToList runs
            // the query, and an empty table yields an empty list with 200, never 404.
            return _countryManager.Get().AsNoTracking().ProjectTo<Contracts.PaCountry>(_mapper.ConfigurationProvider).ToList();
        }

        /// <summary>
        /// Gets Country by the identifier.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public ActionResult<Contracts.PaCountry> Get(string id)
        {
            var entity = _countryManager.GetById(id);
            if (entity != null)
            {
                // The mapped DTO converts implicitly to ActionResult and is returned as 200.
                return _mapper.Map<Contracts.PaCountry>(entity);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Gets filtered configured country.
        /// </summary>
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<Contracts.PaCountry>> GetFiltered(string search = "")
        {
            // With the optional {search?} segment omitted, search is the empty string, not null.
            var countries = _countryManager.GetFiltered(search);
            // Only a null result gives 404; a search that matches nothing returns 200 with an
            // empty list, provided the manager returns an empty collection.
            if (countries != null)
            {
                // Unlike Get(), these entities are already loaded, so mapping happens in memory.
                return _mapper.Map<List<Contracts.PaCountry>>(countries);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Gets the Country by the ISO code.
        /// </summary>
        [HttpGet]
        [Route("GetByISO/{isoCode}")]
        public ActionResult<Contracts.PaCountry> GetByISO(string isoCode)
        {
            // The ISO code from the route is passed on unchanged; any case handling is left to the
            // manager.
            var entity = _countryManager.GetByISOCode(isoCode);
            if (entity != null)
            {
                return _mapper.Map<Contracts.PaCountry>(entity);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Gets the Country by the postal code.
        /// </summary>
        [HttpGet]
        [Route("GetByPost/{post}")]
        public ActionResult<Contracts.PaCountry> GetByPost(string post)
        {
            // The postal code is passed on unchanged, and the manager decides which country it
            // belongs to.
            var entity = _countryManager.GetByPost(post);
            if (entity != null)
            {
                return _mapper.Map<Contracts.PaCountry>(entity);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Gets the IntCitizen Countries.
        /// </summary>
        [HttpGet]
        [Route("GetCitizenships")]
        public ActionResult<IEnumerable<Contracts.PaCountry>> GetCitizenships()
        {
            // A null list gives 404, while an empty list is returned as 200.
            var countries = _countryManager.GetCitizenships();
            if (countries != null)
            {
                return _mapper.Map<List<Contracts.PaCountry>>(countries);
            }
            else
            {
                return NotFound();
            }
        }


        /// <summary>
        /// Gets the IntCitizen Countries.
        /// </summary>
        [HttpGet]
        [Route("GetCitizenshipsByCountry/{country}")]
        public ActionResult<IEnumerable<Contracts.PaCountry>> GetCitizenshipsByCountry(string country)
        {
            // The country segment is passed as given; a null from the manager gives 404.
            var countries = _countryManager.GetCitizenshipsByCountry(country);
            if (countries != null)
            {
                return _mapper.Map<List<Contracts.PaCountry>>(countries);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Gets the Country by the VAT code.
        /// </summary>
        [HttpGet]
        [Route("GetByVATCode/{vatCode}")]
        public ActionResult<Contracts.PaCountry> GetByVATCode(string vatCode)
        {
            // A VAT code that matches no country gives 404 with an empty body.
            var entity = _countryManager.GetByVATCode(vatCode);
            if (entity != null)
            {
                return _mapper.Map<Contracts.PaCountry>(entity);
            }
            else
            {
                return NotFound();
            }
        }

        /// <summary>
        /// Checks if ISO code is in EU.
        /// </summary>
        [HttpGet]
        [Route("IsEUISOCode/{vatCode}")]
        public ActionResult<bool> IsEUISOCode(string vatCode)
        {
            // The route segment named vatCode is passed straight to IsEUISOCode. The bool is
            // returned as 200 for both results, with no null check and no 404.
            return _countryManager.IsEUISOCode(vatCode);
        }

        /// <summary>
        /// Gets filtered configured country.
        /// </summary>
        [HttpGet("FilterISOCode/{search?}")]
        public ActionResult<IEnumerable<Contracts.PaCountry>> GetFilteredISOCode(string search = "")
        {
            // This uses the same manager filter as GetFiltered, so both endpoints match the same
            // countries for the same search.
            var countries = _countryManager.GetFiltered(search);
            if (countries != null)
            {
                // Only AcIsocode is copied into a new DTO without AutoMapper, so every other
                // PaCountry property keeps its default value.
                return countries.Select(ent => new Contracts.PaCountry { ISOCode = ent.AcIsocode })
                    .ToList();
            }
            else
            {
                return NotFound();
            }
        }
    }
}
