/*
 * Exposes endpoints under api/v2/set-item-cpa that read, save and delete item CPA classification
 * rows and search the product classification list. Reads take a manager's Get() query, filter and
 * order it, and AutoMapper projects it to contract types. Writes call the manager and then the
 * shared unit of work's Save. A failure is logged with the user's domain and name, and a not-OK
 * status is returned.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/set-item-cpa")]
    public class SetItemCpaController : ControllerBase
    {
        private readonly ITHeSetItemCpaManager _tHeSetItemCpaManager;
        private readonly ITHeSetClassProdByActManager _tHeSetClassProdByActManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public SetItemCpaController(IMapper mapper,
            IUnitOfWork unitOfWork,
            ILogger<AuthenticationController> logger,
            ITHeSetItemCpaManager tHeSetItemCpaManager,
            ITHeSetClassProdByActManager tHeSetClassProdByActManager)
        {
            this._mapper = mapper;
            this._unitOfWork = unitOfWork;
            this._logger = logger;
            _tHeSetItemCpaManager = tHeSetItemCpaManager;
            _tHeSetClassProdByActManager = tHeSetClassProdByActManager;
        }

        [HttpGet]
        [Route("get-for-doctype")]
        public List<PaSetItemCpa> GetForDocType(string docType)
        {
            // Rows with an empty AcDocType are returned together with those matching docType, so
            // an empty type applies to every document type. Results are ordered by
            // AcClassProdByAct.
            var query = _tHeSetItemCpaManager.Get().Where(x => (x.AcDocType == docType) || (x.AcDocType == string.Empty)).OrderBy(o => o.AcClassProdByAct);
            // ProjectTo applies the mapping to the query rather than to loaded entities, and
            // ToList then materializes the contract objects.
            return _mapper.ProjectTo<PaSetItemCpa>(query).ToList();
        }

        [HttpGet]
        [Route("get-set-item-cpa/{itemId}")]
        public List<PaSetItemCpa> GetSetItemCpa(int itemId)
        {
            var query = _tHeSetItemCpaManager.Get().Where(x => x.AnItemQid == itemId).OrderBy(o => o.AcClassProdByAct);
            return _mapper.ProjectTo<PaSetItemCpa>(query).ToList();
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // The manager's delete is followed by the unit of work's Save. The response is Ok
                // only when both complete without throwing.
                _tHeSetItemCpaManager.Delete(anQid);
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                // On failure the id is logged as the request, and NotOk is returned without
                // exception details, unlike in Save.
                _logger.LogError(new LogModelOut()
                {
                    Action = nameof(Delete),
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = anQid.ToString(),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
            }

            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] PaSetItemCpa model)
        {
            try
            {

                // The contract model is mapped to the domain entity and saved with the caller's
                // user id, which is read from the claims.
                _tHeSetItemCpaManager.Save(_mapper.Map<WebApiDomain.Models.THeSetItemCpa>(model), UserClaimsHelper.Id(User));
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = nameof(Save),
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                // The caller gets the inner exception's text when there is one, otherwise the
                // outer message.
                return StatusResponse.NotOk(ex.InnerException?.ToString() ?? ex.Message);
            }
        }

        [HttpGet]
        [Route("get-clasif-kpd")]
        public List<ClasifKPD> GetClasifKPD(string filter)
        {
            // A null or empty filter returns every row. Otherwise a row matches when its category
            // or name starts with the filter, e.g. "01" matches category "01.11".
            var query = _tHeSetClassProdByActManager.Get()
                .Where(x => string.IsNullOrEmpty(filter) ? true : x.AcCategory.StartsWith(filter) || x.AcName.StartsWith(filter))
                .OrderBy(o => o.AcCategory);
            return _mapper.ProjectTo<ClasifKPD>(query).ToList();
        }
    }
}
