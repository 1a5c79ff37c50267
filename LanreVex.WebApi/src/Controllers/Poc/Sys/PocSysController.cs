/*
 * Returns the system parameters the client uses for formatting: decimal places for price, quantity
 * and value, VAT status and primary currency. AutoMapper projects the manager's query into
 * PocSysDto, and the first row is taken.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.Poc.Sys
{
    public class PocSysDto
    {
        public int DefaultDecimalPlacesPrice { get; set; }

        public int DefaultDecimalPlacesQuantity { get; set; }

        public int? DefaultDecimalPlacesValue { get; set; }

        public bool IsVATObligee { get; set; }
        public string PrimCurrency { get; set; }
    }

    [Authorize]
    [Route("api/poc/sys")]
    public class PocSysController
    {
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IMapper _mapper;

        public PocSysController(IVpaSysParamManager vpaSysParamManager, IMapper mapper)
        {
            _vpaSysParamManager = vpaSysParamManager;
            _mapper = mapper;
        }

        [HttpGet]
        public PocSysDto Get()
        {
            // When the parameter source has no rows, FirstOrDefault gives null and the action
            // returns null.
            var vPaSysParam = _mapper.ProjectTo<PocSysDto>(_vpaSysParamManager.Get())
                .FirstOrDefault();
            return vPaSysParam;
        }
    }
}
