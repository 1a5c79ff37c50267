/*
 * Reads and writes a single parameter record through ITpxParamManager for authenticated users
 * under api/TpxParam. Get maps the record to its contract; UpdateParallelPaymentType loads it,
 * sets two fields and saves.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class TpxParamController : ControllerBase
    {
        private readonly ITpxParamManager _tpxParamManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public TpxParamController(ITpxParamManager tpxParamManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _tpxParamManager = tpxParamManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet]
        public Contracts.PaTpxParams Get()
        {
            return _mapper.Map<Contracts.PaTpxParams>(_tpxParamManager.Get());
        }

        [HttpPost("[action]/{parallelPaymentType}")]
        public void UpdateParallelPaymentType(string parallelPaymentType)
        {
            // When no record exists a new one is created, so the first update also creates it.
            TPxSetParam tpxSetParam = _tpxParamManager.Get();
            if (tpxSetParam == null)
                tpxSetParam = new TPxSetParam();
            tpxSetParam.AcPayMetInParallelCurr = parallelPaymentType;
            // The parallel currency is the literal "HRK" only for users whose localization claim
            // is HR and empty for all others, rewritten on every call.
            tpxSetParam.AcParallelCurr = UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.HR ? "HRK" : string.Empty;
            _tpxParamManager.Update(tpxSetParam, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
        }
    }
}
