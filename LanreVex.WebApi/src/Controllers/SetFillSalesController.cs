/*
 * Returns one fill-sales settings record to authenticated callers on GET api/SetFillSales. The
 * manager's Get takes no input and yields a single entity, which AutoMapper converts to
 * PaFillSales. A null entity becomes 404.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using NLog.Targets.Wrappers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetFillSalesController : ControllerBase
    {
        private readonly ITHeSetFillSalesManager _tHeSetFillSalesManager;
        private readonly IMapper _mapper;

        public SetFillSalesController(
            ITHeSetFillSalesManager tHeSetFillSalesManager,
            IMapper mapper)
        {
            _tHeSetFillSalesManager = tHeSetFillSalesManager;
            _mapper = mapper;
        }


        [HttpGet]
        public ActionResult<PaFillSales> Get()
        {
            var item = _tHeSetFillSalesManager.Get();

            if (item != null)
            {
                // The mapped PaFillSales converts implicitly to ActionResult, which makes a 200
                // response with it as the body.
                return _mapper.Map<PaFillSales>(item);
            }
            return NotFound();
        }
    }
}
