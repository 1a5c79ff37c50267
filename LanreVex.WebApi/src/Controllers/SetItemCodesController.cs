/*
 * Manages the item codes linked to an item under api/SetItemCodes through
 * ITHeSetItemExtItemSubjManager. Reads map manager results to SetItemCode through AutoMapper, or
 * answer 404 when the manager returns null. Delete and Save call the manager and then
 * _unitOfWork.Save. On any exception they log a LogModelOut with the caller's domain and username
 * from claims, then return StatusResponse.NotOk instead of an HTTP error, so callers must check
 * the body.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using NLog.Targets.Wrappers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Hosting;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetItemCodesController : ControllerBase
    {
        private readonly ITHeSetItemExtItemSubjManager _tHeSetItemExtItemSubjManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public SetItemCodesController(
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ILogger<AuthenticationController> logger,
            ITHeSetItemExtItemSubjManager tHeSetItemExtItemSubjManager
            )
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _tHeSetItemExtItemSubjManager = tHeSetItemExtItemSubjManager;
        }

        /// <summary>
        /// The item identifier comes in the POST body as GetByIdRequest.Id.
        /// </summary>
        [HttpPost]
        [Route("GetCodes")]
        public ActionResult<List<SetItemCode>> GetCodes(GetByIdRequest model)
        {
            var categories = _tHeSetItemExtItemSubjManager.GetByIdent(model.Id);

            if (categories != null)
            {
                // ToList loads the results before mapping, so the mapper works on objects in
                // memory rather than on the query.
                return _mapper.Map<List<SetItemCode>>(categories.ToList());
            }
            return NotFound();
        }

        /// <summary>
        /// anQid is bound from the route as an int; with [ApiController], a non-numeric value is
        /// rejected with 400 before the action runs.
        /// </summary>
        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                _tHeSetItemExtItemSubjManager.Delete(anQid);
                // The removal is committed here; if the manager or the save throws, the catch logs
                // the error and execution falls through to NotOk.
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Delete",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = anQid.ToString(),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
            }
            // This line is reached only after the catch has run, because the try block returns on
            // success.
            return StatusResponse.NotOk();
        }

        /// <summary>
        /// With no route template, this handles POST to api/SetItemCodes itself. The contract goes
        /// to the manager unmapped, together with the caller's id from claims.
        /// </summary>
        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody]SetItemCode model)
        {
            try
            {
                _tHeSetItemExtItemSubjManager.Save(model, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                // The whole request model is serialised with Json.NET into the log's Request
                // field, so the failed input can be seen in full.
                _logger.LogError(new LogModelOut
                {
                    Action = "Save",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
            }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        [Route("GetByCode")]
        public ActionResult<SetItemCode> GetByCode(GetByIdRequest model)
        {
            // The code being looked up travels in GetByIdRequest.Id, the same field that carries
            // the item id in GetCodes.
            var request = _tHeSetItemExtItemSubjManager.GetByCode(model.Id);

            if (request != null)
            {
                return _mapper.Map<SetItemCode>(request);
            }
            return NotFound();
        }
    }
}
