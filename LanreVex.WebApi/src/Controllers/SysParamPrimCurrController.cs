/*
 * Exposes one authenticated lookup that returns, as a plain string, the calculation operation the
 * manager resolves for a given date.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SysParamPrimCurrController : ControllerBase
    {
        private readonly ITPaSysParamPrimCurrManager _tPaSysParamPrimCurrManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public SysParamPrimCurrController(
            ITPaSysParamPrimCurrManager tPaSysParamPrimCurrManager,
            IUnitOfWork unitOfWork,
            IMapper mapper
        )
        {
            _tPaSysParamPrimCurrManager = tPaSysParamPrimCurrManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("GetCalcOperation/{date}")]
        public string GetCalcOperation(DateTime date)
        {
            var result = _tPaSysParamPrimCurrManager.GetCalcOperationForDate(date);
            return result;
        }
    }
}
