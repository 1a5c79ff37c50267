/*
 * Returns the tax list for the signed-in user as basic DTOs. The manager is asked for taxes with a
 * flag that is true only when the user's localization claim equals the HR code, and AutoMapper
 * projects that query before ToList runs it.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Helpers;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.Poc.Tax
{
    [Authorize]
    [ApiController]
    [Route("api/poc/tax")]
    public class PocTaxController : PocBaseController
    {
        private readonly ITaxManager _taxManager;
        private readonly IMapper _mapper;

        public PocTaxController(ITaxManager taxManager
            , IMapper mapper)
        {
            _taxManager = taxManager;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("list")]
        public List<Contracts.v2.Tax.TaxBasicDto> TaxList()
        {
            var taxList = _taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.HR);

            return _mapper.ProjectTo<Contracts.v2.Tax.TaxBasicDto>(taxList).ToList();
        }
    }

    /// <summary>
    /// Holds a VAT code, rate and name; the list endpoint projects to the contracts type of the
    /// same name, not to this class.
    /// </summary>
    public class TaxBasicDto
    {
        public string VatCode { get; set; }
        public decimal Vat { get; set; }
        public string Name { get; set; }
    }
}
