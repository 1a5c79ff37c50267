/*
 * Fronts the file service for authorized callers. A query-string filter returns a paged list of
 * files, and an update request is forwarded together with data built from the caller's claims and
 * the session cache. Both actions catch any exception and write a structured error entry through
 * the private LogError helper. That helper tags the entry with the API area, error level, and the
 * caller's domain and username. The actions then return null or a 500 status.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using NodaTime;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FileController : ControllerBase
    {
        private readonly IFileService _fileService;
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<AuthenticationController> _logger;

        public FileController(IFileService fileService,
            ISessionCache sessionCache,
            ILogger<AuthenticationController> logger)
        {
            _fileService = fileService;
            _sessionCache = sessionCache;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<PagedResult<Contracts.PoaFile>> GetFiles(
            [FromQuery] Contracts.FileFilterRequest request)
        {
            try
            {                
                // On an exception the listing action logs the message and returns null instead of
                // an error status.
                return _fileService.GetFiles(request);
            }
            catch (Exception e)
            {
                LogError("File.GetClassificationFiles", e.Message);
                return null;
            }             
        }

        [HttpPost("update-file")]
        public async Task<ActionResult<Contracts.PoaFile>> UpdateFile(Contracts.UpdateFileRequest request)
        {
            try
            {
                // UserClaimsHelper.WFApiData combines the current User with the session cache to
                // build the caller context that is passed to the service along with the request.
                return await _fileService.UpdateFile(UserClaimsHelper.WFApiData(User, _sessionCache), request);
            }
            catch (Exception e)
            {
                LogError("File.UpdateFileContent", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        private void LogError(string action, string message)
        {
            // The enum values are cast to int, so the log entry carries numeric area, level and
            // status codes.
            _logger.LogError(new LogModelOut()
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelType.Error,
                Message = message,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
