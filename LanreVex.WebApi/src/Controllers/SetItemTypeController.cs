/*
 * Serves set item type records to authorized callers, mapping manager results to PaSetItemType
 * with AutoMapper; the read endpoints answer 404 when the manager returns null. Create and Update
 * pass the change through the manager and then call IUnitOfWork.Save, and any exception from
 * either step is returned as a 400 carrying its message. Remove reports the outcome of the
 * manager's Delete inside a DeleteResponse body, logging any exception instead of returning an
 * error status.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetItemTypeController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ISetItemTypeManager _setItemTypeManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;

        public SetItemTypeController(Microsoft.Extensions.Options.IOptions<AppSettings> appSettings,
            ISetItemTypeManager setItemTypeManager, IMapper mapper,
            IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _setItemTypeManager = setItemTypeManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
        }

        /// <summary>
        /// Returns every set item type as a list, or 404 if the manager yields null rather than an
        /// empty set.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<PaSetItemType>> Get()
        {
            var setItemTypes = _setItemTypeManager.Get();
            if (setItemTypes != null)
                return _mapper.Map<List<PaSetItemType>>(setItemTypes);
            return NotFound();
        }

        /// <summary>
        /// This is a POST so that the PagedRequest with its paging settings can arrive in the
        /// request body.
        /// </summary>
        [HttpPost]
        [Route("GetGridData")]
        public PagedResult<PaSetItemType> GetGridData(PagedRequest data)
        {
            // Items is used twice: Count runs over every match so TotalItems reports the full
            // total, while Paginate cuts out only the requested page before ProjectTo maps it.
            var Items = _setItemTypeManager.Get(data);
           
            var result = new PagedResult<PaSetItemType>
            {
                TotalItems = Items.Count(),
                Items = _mapper.ProjectTo<PaSetItemType>(Items.Paginate(data))
            };
            return result;
            
        }

        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaSetItemType>> GetFiltered(string search = "")
        {
            // When the optional route segment is left out, search stays the empty-string default
            // and is passed to the manager unchanged.
            var SetItemTypes = _setItemTypeManager.GetFiltered(search);

            if (SetItemTypes != null)
                return _mapper.Map<List<PaSetItemType>>(SetItemTypes);
            return NotFound();
        }

        [HttpPost]
        [Route("Create")]
        public ActionResult<PaSetItemType> Create(PaSetItemType paSetItem)
        {
            try { 
                // The new entity is persisted only by the Save call that follows; if Create or
                // Save throws, the exception message goes back as a 400.
                var SetItemType = _setItemTypeManager.Create(_mapper.Map<THeSetItemType>(paSetItem));
                _unitOfWork.Save();
                return _mapper.Map<PaSetItemType>(SetItemType);
            }
             catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("Update")]
        public ActionResult<PaSetItemType> Update(PaSetItemType paSetItem)
        {
            try
            {
                // Only Name and Type are copied onto the loaded entity, so any other field in the
                // request is ignored; if GetById returns null, the assignment throws and the catch
                // turns it into a 400.
                var SetItemType = _setItemTypeManager.GetById(paSetItem.Id);
                SetItemType.AcName = paSetItem.Name;
                SetItemType.AcType = paSetItem.Type;

                // The caller's id, read from the claims on User, goes to the manager together with
                // the changed entity.
                SetItemType = _setItemTypeManager.Update(SetItemType, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                // The entity returned by Update, not the incoming request, is what gets mapped
                // back to the caller.
                return _mapper.Map<PaSetItemType>(SetItemType);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }
       


        /// <summary>
        /// Looks up one record by its string id from the route and answers 404 when the manager
        /// returns null.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaSetItemType> Get(string id)
        {
            var setItemType = _setItemTypeManager.GetById(id);
            if (setItemType != null)
                return _mapper.Map<PaSetItemType>(setItemType);
            return NotFound();
        }

        [HttpGet]
        [Route("GetGoods")]
        public ActionResult<IEnumerable<PaSetItemType>> GetGoods()
        {
            // Returns the manager's goods subset, mapped the same way as the full list.
            var setItemTypes = _setItemTypeManager.GetGoods();
            if (setItemTypes != null)
                return _mapper.Map<List<PaSetItemType>>(setItemTypes);
            return NotFound();
        }

        [HttpPost]
        [Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            var response = new DeleteResponse();
            try
            {
                response.IsDeleted = _setItemTypeManager.Delete(model.Id);
            }
            catch (Exception ex)
            {
                // The error is logged as a structured LogModelOut holding the caller's domain and
                // username from claims and the requested id.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Remove",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = model.Id,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                // The inner exception's message is preferred when there is one; otherwise the
                // outer message is used.
                response.Error = ex.InnerException?.Message ?? ex.Message;
                // Failure is reported inside the response body with IsDeleted false, so the caller
                // still receives a normal result and has to check that flag.
                response.IsDeleted = false;
            }
            return response;
        }
    }
}
