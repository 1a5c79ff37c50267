/*
 * Exposes authenticated HTTP endpoints for listing, searching, reading and updating POA files,
 * each passing its work to the injected file service. Every action wraps its service call in
 * try/catch. On an exception it records the message through LogError, which builds a log record
 * from the caller's claims, and returns a bare 500 with no body. The search actions scope results
 * by the caller's id taken from claims. The update passes data resolved from claims together with
 * the session cache.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.POA
{
    /// <summary>
    /// The authorization attribute on the class applies to every action below, so no action runs
    /// for an unauthenticated request.
    /// </summary>
    [Authorize]
    [Route("api/v2/poa/file")]
    [ApiController]
    public class PoaFileV2Controller : ControllerBase
    {
        private readonly IFileService _fileService;
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<PoaFileV2Controller> _logger;

        public PoaFileV2Controller(IFileService fileService, ISessionCache sessionCache,
            ILogger<PoaFileV2Controller> logger)
        {
            _fileService = fileService;
            _sessionCache = sessionCache;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<PagedResult<PoaFile>> GetFiles([FromQuery] FileFilterRequest request)
        {
            try
            {
                return _fileService.GetFiles(request);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the client sees just the status code.
                LogError("PoaFile.GetFiles", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("search")]
        public ActionResult<List<PoaFileSearchResult>> SearchFiles(
            [FromQuery] string? searchTerm,
            [FromQuery] int length = 50)
        {
            try
            {
                var userId = UserClaimsHelper.Id(User);
                return _fileService.SearchFiles(userId, searchTerm, length);
            }
            catch (Exception ex)
            {
                LogError("PoaFile.SearchFiles", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns POA files matching the specified document IDs.
        /// </summary>
        [HttpPost("by-documents")]
        public ActionResult<List<PoaFileSearchResult>> SearchFilesByDocuments(
            [FromBody] PoaByDocumentsRequest request)
        {
            try
            {
                var userId = UserClaimsHelper.Id(User);
                // A lifted comparison against null is false, so a null request, or a Length of 0
                // or -3, yields 50, while a Length of 20 yields 20.
                var length = request?.Length > 0 ? request.Length : 50;
                // A null request or null DocumentIds becomes an empty collection, so the service
                // never receives null ids.
                return _fileService.SearchFilesByDocumentIds(userId, request?.DocumentIds ?? [], length);
            }
            catch (Exception ex)
            {
                LogError("PoaFile.SearchFilesByDocuments", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("{id}")]
        public ActionResult<PoaFile> GetFileById(int id)
        {
            try
            {
                var file = _fileService.GetFileById(id);
                // A null result from the service maps to 404, while thrown errors map to 500.
                if (file == null)
                {
                    return NotFound();
                }

                return file;
            }
            catch (Exception ex)
            {
                LogError("PoaFile.GetFileById", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public async Task<ActionResult<PoaFile>> UpdateFile(UpdateFileRequest request)
        {
            try
            {
                // The workflow data is resolved from claims and the session cache before the
                // update; a failure there also ends in 500.
                var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
                var result = await _fileService.UpdateFile(wfApiData, request);
                return result;
            }
            catch (Exception ex)
            {
                LogError("PoaFile.UpdateFile", ex.Message);
                return StatusCode(500);
            }
        }

        private void LogError(string action, string message)
        {
            // Area, level and status are fixed for this controller, so only the action, the
            // message and the caller's domain and username vary between entries.
            var log = new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelType.Error,
                Message = message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            };
            _logger.LogError(log);
        }
    }
}
