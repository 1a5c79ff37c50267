/*
 * Serves authenticated GET requests for storage records narrowed by an optional route filter,
 * mapping the manager's result to contract objects.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class StorageController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITMnStorageManager _tMnStorageManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public StorageController(IOptions<AppSettings> appSettings, ITMnStorageManager tMnStorageManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            // The options value is read once, when the controller is built for the request.
            _appSettings = appSettings.Value;
            _tMnStorageManager = tMnStorageManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        /// <summary>
        /// The filter segment is optional, so a request to Get/ with nothing after it passes a null
        /// filter to GetFiltered.
        /// </summary>
        [HttpGet("Get/{filter?}")]
        public ActionResult<IEnumerable<Contracts.Storage>> Get(string? filter)
        {
            var storages = _tMnStorageManager.GetFiltered(filter);
            // A null result from the manager gives 404, while an empty collection maps to an empty
            // list and returns 200.
            return storages!=null ? _mapper.Map<List<Contracts.Storage>>(storages) : NotFound();
        }
    }
}
