/*
 * Serves read-only endpoints for the resources attached to work order items, behind the same
 * authorization. The two GetWorkOrderItemResources actions share a name but differ by verb. The
 * GET form looks up by key and position number and projects to PaWoExItemResources, and the POST
 * form takes a list request and projects to WorkOrderOperation.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class WorkOrderItemResourcesController : ControllerBase
    {
        private readonly IWorkOrderItemResourceManager _workOrderItemResourceManager;
        private readonly IMapper _mapper;

        public WorkOrderItemResourcesController(IWorkOrderItemResourceManager workOrderItemResourceManager, IMapper mapper)
        {
            _workOrderItemResourceManager = workOrderItemResourceManager;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("GetWorkOrderItemResources/{acKey}/{anNo}")]
        public PagedResult<PaWoExItemResources> GetWorkOrderItemResources(string acKey, int anNo)
        {
            return new PagedResult<PaWoExItemResources>
            {
                Items = _mapper.ProjectTo<PaWoExItemResources>(_workOrderItemResourceManager.GetWorkOrderItemResources(acKey, anNo)),
            };
        }

        [HttpPost]
        [Route("GetWorkOrderItemResources")]
        public PagedResult<WorkOrderOperation> GetWorkOrderItemResources(WorkOrderListRequest data)
        {
            // The ProjectTo extension with the mapper's configuration provider builds the mapping
            // into the manager's query, as IMapper.ProjectTo does in the GET overload.
            var result = _workOrderItemResourceManager.GetWorkOrderItemResources(data).ProjectTo<WorkOrderOperation>(_mapper.ConfigurationProvider);
            return new PagedResult<WorkOrderOperation>
            {
                Items = result,
            };
        }

        /// <summary>
        /// An unknown qId makes FirstOrDefault return null, and the method then returns null, so
        /// the client gets an empty result.
        /// </summary>
        [HttpGet]
        [Route("GetResourceIdByQId/{qId:int}")]
        public string GetResourceIdByQId(int qId)
        {
            return _workOrderItemResourceManager.Get().Where(x => x.AnQid == qId).FirstOrDefault()?.AcResursId;
        }
    }
}
