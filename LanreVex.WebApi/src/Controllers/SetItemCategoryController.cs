/*
 * Exposes item categories under api/SetItemCategory through ISetItemCategoryManager and
 * AutoMapper. Read endpoints take a THeSetItemCateg query from the manager and map it to
 * PaSetItemCategory, answering 404 when the manager gives null. Create and Update call the manager
 * first and then _unitOfWork.Save; any exception in either becomes a 400 carrying the exception
 * message. Remove returns a DeleteResponse in every case, and reports failure in its body rather
 * than through the HTTP status.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using NLog.Targets.Wrappers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetItemCategoryController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ISetItemCategoryManager _setItemCategoryManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;

        public SetItemCategoryController(IOptions<AppSettings> appSettings, ISetItemCategoryManager setItemCategoryManager,
            IMapper mapper, IUnitOfWork unitOfWork,
            ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _setItemCategoryManager = setItemCategoryManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaSetItemCategory>> Get()
        {
            IQueryable<THeSetItemCateg> assignees = _setItemCategoryManager.Get();

            if (assignees != null)
            {
                // Mapping to List enumerates the query once; an empty result is a 200 with an
                // empty array.
                return _mapper.Map<List<PaSetItemCategory>>(assignees);
            }
            return NotFound();
        }

        /// <summary>
        /// Because this is a POST, the paging and classification filter arrive in the request body.
        /// </summary>
        [HttpPost]
        [Route("GetGridData")]        
        public PagedResult<PaSetItemCategory> GetGridData(PagedClassificationRequest data)
        {
            IQueryable<THeSetItemCateg> paSetItemCateg = _setItemCategoryManager.GetClassifications(data);

            // The count is taken before Paginate, so TotalItems covers every matching row while
            // Items holds only what Paginate keeps.
            return new PagedResult<PaSetItemCategory>
            {
                TotalItems = paSetItemCateg.Count(),
                Items = _mapper.ProjectTo<PaSetItemCategory>(paSetItemCateg.Paginate(data))
            };
        }

        /// <summary>
        /// The search segment is optional; without it the parameter's default value reaches the
        /// manager.
        /// </summary>
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaSetItemCategory>> GetFiltered(string search = "")
        {
            IQueryable<THeSetItemCateg> categories = _setItemCategoryManager.GetFiltered(search);

            if (categories != null)
            {
                return _mapper.Map<List<PaSetItemCategory>>(categories);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("CheckIfCategoryExists/{category}")]
        public ActionResult<bool> CheckIfCategoryExists(string category)
        {
            // The manager's bool is returned directly as a 200 body, whether or not the category
            // exists.
            return _setItemCategoryManager.CheckIfCategoryExists(category);
        }

        [HttpPost]
        [Route("Create")]
        public ActionResult<PaSetItemCategory> Create(PaSetItemCategory paSetItem)
        {
            try
            {
                // The incoming contract is mapped to an entity before the manager's Create sees
                // it.
                THeSetItemCateg paSetItemCategory = _setItemCategoryManager.Create(_mapper.Map<THeSetItemCateg>(paSetItem));
                // This runs before _unitOfWork.Save, so the entity, and the response mapped from
                // it, carry an empty string instead of null in AcSetOfItem.
                paSetItemCategory.AcSetOfItem = paSetItemCategory.AcSetOfItem != null ? paSetItemCategory.AcSetOfItem : string.Empty;

                _unitOfWork.Save();

                return _mapper.Map<PaSetItemCategory>(paSetItemCategory);
            }
            catch (Exception ex)
            {
                // Any failure, mapping included, returns 400 with the exception message, and
                // nothing is logged.
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("Update")]
        public ActionResult<PaSetItemCategory> Update(PaSetItemCategory paSetItem)
        {
            try
            {
                // The stored entity is loaded and only Name, Type and IsActive are copied onto it,
                // so its other fields keep their stored values. If GetById returns null, the
                // assignments throw, and the catch turns that into a 400.
                THeSetItemCateg paSetItemCategory = _setItemCategoryManager.GetById(paSetItem.Id);

                paSetItemCategory.AcName = paSetItem.Name;
                paSetItemCategory.AcType = paSetItem.Type;
                // The boolean from the contract is converted to the entity's flag form by
                // BooleanHelper.
                paSetItemCategory.AcActive = BooleanHelper.BooleanToFlag(paSetItem.IsActive);
                // The caller's id, read from the user's claims, goes to the manager with the
                // changed entity.
                paSetItemCategory = _setItemCategoryManager.Update(paSetItemCategory, UserClaimsHelper.Id(User));
                _unitOfWork.Save();

                return _mapper.Map<PaSetItemCategory>(paSetItemCategory);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("GetById/{id}")]
        public ActionResult<PaSetItemCategory> GetById(string id)
        {
            THeSetItemCateg categories = _setItemCategoryManager.GetById(id);

            if (categories != null)
            {
                return _mapper.Map<PaSetItemCategory>(categories);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetIdentPrimaryClassification")]
        public ActionResult<IEnumerable<PaSetItemCategory>> GetIdentPrimaryClassification()
        {
            IQueryable<THeSetItemCateg> categories = _setItemCategoryManager.GetIdentPrimaryClassification();

            if (categories != null)
            {
                return _mapper.Map<List<PaSetItemCategory>>(categories);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetIdentSecondaryClassification")]
        public ActionResult<IEnumerable<PaSetItemCategory>> GetIdentSecondaryClassification()
        {
            IQueryable<THeSetItemCateg> categories = _setItemCategoryManager.GetIdentSecondaryClassification();

            if (categories != null)
            {
                return _mapper.Map<List<PaSetItemCategory>>(categories);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            // The response object is created up front, so the success path and the failure path
            // return the same shape with status 200.
            var resp = new DeleteResponse();

            try
            {
                resp.IsDeleted = _setItemCategoryManager.Delete(model.Id);
            }
            catch (Exception ex)
            {
                // The error is logged as a LogModelOut carrying the caller's domain and username
                // from claims and the requested id.
                _logger.LogError(new LogModelOut { Action = "Remove", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevel.Error, Message = ex.Message,
                    Request = model.Id, Status = (int)LogStatusType.New, UserName = UserClaimsHelper.Username(User)});
                // The inner exception's message is used when there is one; otherwise the outer
                // message is used.
                resp.Error = ex.InnerException?.Message ?? ex.Message;
                resp.IsDeleted = false;
            }
            return resp;
        }
    }
}
