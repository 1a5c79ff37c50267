/*
 * Accepts a LogModel through PUT, maps it with AutoMapper to LogModelOut and writes it through the
 * injected logger, returning no content. Unlike the other controllers here, it carries no
 * Authorize attribute.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class LogController : ControllerBase
    {
        private readonly ILogger<LogController> _logger;
        private readonly IMapper _mapper;

        public LogController(ILogger<LogController> logger, IMapper mapper)
        {
            _logger = logger;
            _mapper = mapper;
        }

        [HttpPut]
        public void Log(LogModel model)
        {
            _logger.Log(_mapper.Map<LogModelOut>(model));
        }
    }
}
