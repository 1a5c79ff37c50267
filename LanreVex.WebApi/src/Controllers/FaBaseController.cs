/*
 * Serves one authorized lookup: a company vehicle found by registration number through the vehicle
 * base manager, mapped onto the PaFaBase contract with AutoMapper. App settings and the unit of
 * work are captured at construction, but only the manager and mapper take part in the request.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class FaBaseController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IVHeFaBaseManager _vHeFaBaseManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        
        /// <summary>
        /// Dependencies arrive through ASP.NET Core dependency injection, and appSettings.Value is
        /// read once here.
        /// </summary>
        public FaBaseController(IOptions<AppSettings> appSettings, IVHeFaBaseManager vHeFaBaseManager, ITheSubjectManager theSubjectManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _vHeFaBaseManager = vHeFaBaseManager;            
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        [Route("GetCompanyVehicleByRegistrationNumber/{registrationNumber}")]
        public ActionResult<Contracts.PaFaBase> GetCompanyVehicleByRegistrationNumber(string registrationNumber)
        {
            // The manager's result goes to the mapper as is, with no separate not-found branch in
            // this action.
            var result = _vHeFaBaseManager.GetCompanyVehicleByRegistrationNumber(registrationNumber);
            return _mapper.Map<Contracts.PaFaBase>(result);
            
        }


    }
}
