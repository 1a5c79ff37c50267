/*
 * Serves read-only GET endpoints under api/v2/set-resources that fetch resources, worker
 * resources, maintenance lookups and fixed assets from the injected resources manager for
 * authorized callers. The search endpoints filter the manager's results in memory with a
 * case-sensitive substring match on the key (or inventory number) and the name, then sort by that
 * key. The maintenance and fixed-asset endpoints catch any exception, log it through LogError with
 * the caller's identity, and answer with a bare 500. The class keeps no state beyond the injected
 * services, and its endpoints can be called in any order.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v2/set-resources")]
    public class SetResourcesV2Controller : ControllerBase
    {
        private readonly IThfSetResursManager _resourcesManager;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public SetResourcesV2Controller(IThfSetResursManager resourcesManager, IMapper mapper, ILogger<AuthenticationController> logger)
        {
            _resourcesManager = resourcesManager;
            _mapper = mapper;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaSetResurs>> Get() 
        {
            // A null result from the manager becomes a 404. An empty collection is not null, so it
            // returns 200 with an empty list.
            var data = _resourcesManager.Get();
            if (data != null)
            {
                return _mapper.Map<List<PaSetResurs>>(data);
            }
            return NotFound();

        }

        /// <summary>
        /// Both route segments are optional and bind in order. A single trailing segment therefore
        /// binds to worker, so a search cannot be sent without a worker segment.
        /// </summary>
        [HttpGet("get-workers-resources/{worker?}/{search?}")]
        public ActionResult<IEnumerable<SetResursLookup>> GetWorkersResources(string? worker ="", string? search="")
        {
            // string.Contains is ordinal and case-sensitive. For example, search "AB" keeps AcKey
            // "XAB1" but drops "xab1". A null or empty search keeps every row.
            var source = _resourcesManager.GetWorkersResources(worker).Where(x => string.IsNullOrEmpty(search) || x.AcKey.Contains(search) || x.Name.Contains(search)).OrderBy(x => x.AcKey).ToList();
            return Ok(source);
        }

        [HttpGet("get-resurs-lookup/{search?}")]
        public ActionResult<List<SetResursLookup>> GetSetResursLookup(string? search)
        {
            // There is no try/catch here, so manager exceptions go to the ASP.NET Core pipeline.
            // The List converts implicitly to a 200 result.
            var source = _resourcesManager.GetSetResursLookup().Where(x => string.IsNullOrEmpty(search) || x.AcKey.Contains(search) || x.Name.Contains(search)).OrderBy(x => x.AcKey).ToList();
            return source;
        }

        /// <summary>
        /// With [ApiController], a non-numeric resourceQId fails model binding and is answered with
        /// an automatic 400 before this method runs.
        /// </summary>
        [HttpGet("get-resource-maintenance-type-lookup/{resourceQId}")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetResourceMaintenanceTypeLookup(int resourceQId)
        {
            try
            {
                var source = _resourcesManager.GetResourceMaintenanceTypeLookup(resourceQId);
                return Ok(source);
            }
            catch(Exception e)
            {
                // Only e.Message is logged. The client gets a 500 with no body and no details.
                LogError("WorkOrdersV2.GetResourceMaintenanceTypeLookup", e.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("get-resource-maintenance-lookup/{resMaintTypeQId}")]
        public ActionResult<IEnumerable<ResourceMaintenanceLookup>> GetResourceMaintenanceLookup(int resMaintTypeQId)
        {
            try
            {
                var source = _resourcesManager.GetResourceMaintenanceLookup(resMaintTypeQId);
                return Ok(source);
            }
            catch (Exception e)
            {
                LogError("WorkOrdersV2.GetResourceMaintenanceTypeLookup", e.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("get-tools-lookup/{search?}")]
        public ActionResult<IEnumerable<FixedAssetLookup>> GetToolsLookup(string? search)
        {
            try
            {
                // The isTool flag is the only difference from GetFixedAssetsLookup below, which
                // passes false. The filter and sort work like the other searches but use InventNum
                // as the key.
                var source = _resourcesManager.GetFixedAssetsLookup(isTool: true).Where(x => string.IsNullOrEmpty(search) || x.InventNum.Contains(search) || x.Name.Contains(search)).OrderBy(x => x.InventNum);
                return Ok(source);
            }
            catch (Exception e)
            {
                LogError("WorkOrdersV2.GetToolsLookup", e.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("get-fixed-assets-lookup/{search?}")]
        public ActionResult<IEnumerable<FixedAssetLookup>> GetFixedAssetsLookup(string? search)
        {
            try
            {
                var source = _resourcesManager.GetFixedAssetsLookup(isTool: false).Where(x => string.IsNullOrEmpty(search) || x.InventNum.Contains(search) || x.Name.Contains(search)).OrderBy(x => x.InventNum);
                return Ok(source);
            }
            catch (Exception e)
            {
                LogError("WorkOrdersV2.GetFixedAssetsLookup", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Builds one structured log entry from the current request's user claims, with fixed
        /// LogLevel, Area and Status values. The message is cut to its first 1000 characters, so a
        /// 1500-character message keeps characters 0 to 999.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut()
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Area = 1,
                Status = 0,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Action = action
            });
        }
    }
}
