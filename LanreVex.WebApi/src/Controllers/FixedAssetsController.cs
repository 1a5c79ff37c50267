/*
 * Exposes fixed-asset reads, saves, deletion, an in-use check and a subtype lookup over HTTP,
 * passing each request to the injected managers. A save is validated first. It then adds or
 * updates depending on whether an inventory number was posted, commits through the unit of work,
 * and reads the stored asset back for the response. A failed removal is reported inside a
 * DeleteResponse body rather than as an error status, and the exception is logged with the
 * caller's domain and user name from claims.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using Microsoft.Extensions.Logging;
using FixedAsset = LanreVex.WebApi.Contracts.FixedAsset;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/fixed-assets")]
    public class FixedAssetsController : PantheonController
    {
        private readonly ITHeFaManager _fixedAssetsManager;
        private readonly ITHeSetFatypesManager _tHeSetFatypesManager;
        private readonly ITHeFadeprecItemManager _tHeFadeprecItemManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IMapper _mapper;

        public FixedAssetsController(IUnitOfWork unitOfWork, ITHeFaManager fixedAssetsManager,
            ITHeFadeprecItemManager tHeFadeprecItemManager, ITHeSetFatypesManager tHeSetFatypesManager,
            IMapper mapper, ILogger<AuthenticationController> logger)
        {
            _unitOfWork = unitOfWork;
            _fixedAssetsManager = fixedAssetsManager;
            _tHeFadeprecItemManager = tHeFadeprecItemManager;
            _tHeSetFatypesManager = tHeSetFatypesManager;
            _logger = logger;
            _mapper = mapper;
        }

        //api/v1/fixed-assets?query
        [HttpGet]
        public ActionResult<PagedResult<FixedAsset>> GetFixedAssets([FromQuery] FixedAssetSearchModel search)
        {
            // The manager's paged result converts implicitly into the ActionResult and is sent as
            // the response body.
            return _fixedAssetsManager.GetFixedAssets(search);
        }

        [HttpGet("{inventNumber}")]
        public ActionResult<FixedAsset> GetFixedAsset(string inventNumber)
        {
            return _fixedAssetsManager.GetFixedAsset(inventNumber);
        }

        //api/v1/fixed-assets/GetFixedAssetStatusTypes/{search?}
        [HttpGet]
        [Route("GetFixedAssetStatusTypes/{search?}")]
        public ActionResult<List<FixedAssetStatusType>> GetFixedAssetStatusTypes(string search = "")
        {
            var fiscalPeriod = _tHeSetFatypesManager.GetFiltered(search);
            // Only a null result becomes 404; an empty match still maps to an empty list and
            // returns it.
            if (fiscalPeriod != null)
            {
                return _mapper.Map<List<FixedAssetStatusType>>(fiscalPeriod);
            }
            return NotFound();
        }

        //api/v1/fixed-assets
        [HttpPost]
        public ActionResult<FixedAsset> SaveFixedAsset(FixedAsset fixedAsset)
        {
            var validationResult = _fixedAssetsManager.ValidateModel(fixedAsset);
            // Any validation messages stop the request with 422 before anything is added, updated
            // or saved.
            if (validationResult.IsNonEmpty())
                return UnprocessableEntity(validationResult);

            THeFa fixedAssets;

            // A null or empty inventory number makes this an add, and any other value an update.
            // Both calls receive the caller's user id taken from claims.
            if (string.IsNullOrEmpty(fixedAsset.InventNum))
                fixedAssets = _fixedAssetsManager.Add(fixedAsset, UserClaimsHelper.Id(User));
            else
                fixedAssets = _fixedAssetsManager.Update(fixedAsset, UserClaimsHelper.Id(User));
            // Returning here skips the unit-of-work save, so a null from Add or Update commits
            // nothing.
            if (fixedAssets == null)
                return NotFound();
            _unitOfWork.Save();

            // The response is read back through the manager by the stored entity's inventory
            // number rather than echoing the posted body.
            return _fixedAssetsManager.GetFixedAsset(fixedAssets.AcInventNum);
        }

        
        [HttpPost, Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            var result = new DeleteResponse();
            try
            {
                var deleted = _fixedAssetsManager.Delete(model.Id);
                result.IsDeleted = deleted;
            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = model.Id,
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                // The inner exception's message is used when there is one, otherwise the outer
                // message. The call still answers normally, with IsDeleted false.
                result.Error = ex.InnerException?.Message ?? ex.Message;
                result.IsDeleted = false;
            }

            return result;
        }

        [HttpPost, Route("IsFixedAssetInUse")]
        public ActionResult<StatusResponse> IsFixedAssetInUse(GetByIdRequest model)
        {
            // Any non-null record found for the id with type "O" sets Status to true; no record
            // sets it to false.
            var fatherSelected = _tHeFadeprecItemManager.GetByInventNumAndType(model.Id, "O");
            return new StatusResponse { Status = fatherSelected != null ? true : false };
        }
         
        [HttpGet("lookup-items/subtypes")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSubtypes()
        {
            // ToList materialises the subtypes here, so the response carries a concrete list.
            return _fixedAssetsManager.GetSubtypes().ToList();
        }

    }
}
