/*
 * Routes work-order operation registration requests to the injected IThfWoExRegOperManager. The
 * actions cover listing registered operations, fetching and saving records, confirming and
 * deleting, and handling the scrap and hold-up entries tied to a work ID. Most actions pass the
 * body and the caller's Id claim straight through. They return either an AutoMapper-converted
 * contract or the manager's own response object unchanged. Only the scrap and hold-up list reads
 * catch exceptions, log them as LogModelOut and answer 404; in every other action an exception
 * leaves the action uncaught. The two save actions map the contract to a domain entity first and
 * clear one related object on it before saving.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using NLog.Filters;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
	[Authorize]
	[ApiController]
	[Route("api/[controller]")]
	public class WorkOrderRegOperController : Controller
	{
		private readonly IThfWoExRegOperManager _woExOperRegManager;
		private readonly IMapper _mapper;
		private readonly ILogger<AuthenticationController> _logger;

		public WorkOrderRegOperController(IThfWoExRegOperManager woExOperRegManager, IMapper mapper, ILogger<AuthenticationController> logger)
		{
			_woExOperRegManager = woExOperRegManager;
			_mapper = mapper;
			_logger = logger;
		}

		[HttpPost]
		[Route("GetWoExRegOperItems")]
		public IEnumerable<PaWoExRegOper> GetWoExRegOperItems(WorkOrderListRequest data)
		{
			// PrepareSort is called with AdTimeIns on the request before it reaches the manager,
			// so the query runs with whatever sort settings that call leaves on data.
			data.PrepareSort("AdTimeIns");
			return _mapper.Map<IEnumerable<PaWoExRegOper>>(_woExOperRegManager.GetWoExRegOperItems(data));
		}

		[HttpPost]
		[Route("GetWoExRegOperAct")]
		public PaWoExRegOper GetWoExRegOperAct(PaWoExRegOper data)
		{
			// The manager's result is mapped back into the same contract type the body arrived in.
			return _mapper.Map<PaWoExRegOper>(_woExOperRegManager.GetWoExRegOperAct(data, UserClaimsHelper.Id(this.User)));
		}

		[HttpPost]
		[Route("DeleteOperWork")]
		public WorkOrderItemCreateResponse DeleteOperWork(PaWoExRegOper data)
		{
			// The manager's WorkOrderItemCreateResponse is returned as is, with no mapping and no
			// try/catch.
			return _woExOperRegManager.DeleteOperWork(data, UserClaimsHelper.Id(this.User));
		}

		[HttpPost]
		[Route("DeleteWOExRegOperExp")]
		public GenericResponse DeleteWOExRegOperExp(PaWoExRegOper data)
		{
			return _woExOperRegManager.DeleteWOExRegOperExp(data, UserClaimsHelper.Id(this.User));
		}

		[HttpPost]
		[Route("SaveWOExRegOperExp")]
		public PaWoExRegOperExp SaveWoExRegOperExp(PaWoExRegOper data)
		{
			// The body is a PaWoExRegOper, but the reply is a PaWoExRegOperExp mapped from what
			// the manager returns.
			return _mapper.Map<PaWoExRegOperExp>(_woExOperRegManager.SaveWOExRegOperExp(data, UserClaimsHelper.Id(this.User)));
		}

		[HttpGet]
		[Route("GetWoExRegOperWorkers")]
		public IEnumerable<Contracts.WorkersListResponse> GetWoExRegOperWorkers()
		{
			// This action takes no input and no user identity, and returns the manager's list
			// unmapped.
			return _woExOperRegManager.GetWoExRegOperWorkers();
		}

		[HttpPost]
		[Route("ConfirmWoExRegOperExpTransfer")]
		public WorkOrderItemCreateResponse ConfirmWoExRegOperExpTransfer(PaWoExRegOper data)
		{
			return _woExOperRegManager.ConfirmWoExRegOperExpTransfer(data, UserClaimsHelper.Id(this.User));
		}

		[HttpPost]
		[Route("ConfirmWoExOperation")]
		public WorkOrderItemCreateResponse ConfirmWoExOperation(PaWoExRegOper data)
		{
			return _woExOperRegManager.ConfirmWoExOperation(data, UserClaimsHelper.Id(this.User));
		}
		
		[HttpGet]
		[Route("GetWoExRegOperExpScraps/{workID}")]
		public ActionResult<List<PaWoExRegOperExpScrap>> GetWoExRegOperExpScraps(int workID)
		{
			try
			{
				// A null from the manager is returned as a null value rather than an empty list,
				// and only workID is logged on failure.
				var items = _woExOperRegManager.GetWoExRegOperExpScraps(workID);
				if (items != null)
					return _mapper.Map<List<PaWoExRegOperExpScrap>>(items);
				else return null;
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderRegOperController.GetWoExRegOperExpScraps",
					Area = 1,
					Domain = UserClaimsHelper.Domain(this.User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(workID),
					Status = 0,
					UserName = UserClaimsHelper.Username(this.User)
				});
				// Any exception, whatever its cause, reaches the client as 404.
				return NotFound();
			}
		}
		
		[HttpGet]
		[Route("GetWoExRegOperExpHoldUps/{workID}")]
		public ActionResult<List<PaWoExRegOperExpHoldUp>> GetWoExRegOperExpHoldUps(int workID)
		{
			try
			{
				var items = _woExOperRegManager.GetWoExRegOperExpHoldUps(workID);
				if (items != null)
					return _mapper.Map<List<PaWoExRegOperExpHoldUp>>(items);
				else return null;
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderRegOperController.GetWoExRegOperExpHoldUps",
					Area = 1,
					Domain = UserClaimsHelper.Domain(this.User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(workID),
					Status = 0,
					UserName = UserClaimsHelper.Username(this.User)
				});
				return NotFound();
			}
		}
		
		[HttpPost]
		[Route("SaveWoExRegOperScrap")]
		public PaWoExRegOperExpScrap SaveWoExRegOperScrap(PaWoExRegOperExpScrap data)
		{
			THfWoexRegOperExpScrap mappedData = _mapper.Map<THfWoexRegOperExpScrap>(data);
			// THfSetScrap is cleared after mapping, so the manager receives the scrap record
			// without that related object, whatever the client sent in it.
			mappedData.THfSetScrap = null;
			return _mapper.Map<PaWoExRegOperExpScrap>(_woExOperRegManager.SaveWoExRegOperScrap(mappedData, UserClaimsHelper.Id(this.User)));
		}
		
		[HttpPost]
		[Route("DeleteWoExRegOperScrap")]
		public WorkOrderItemCreateResponse DeleteWoExRegOperScrap(PaWoExRegOperExpScrap data)
		{
			// Unlike the save, the delete hands the contract object itself to the manager with no
			// mapping.
			return _woExOperRegManager.DeleteWoExRegOperScrap(data, UserClaimsHelper.Id(this.User));
		}
		
		[HttpPost]
		[Route("SaveWoExRegOperHoldUp")]
		public PaWoExRegOperExpHoldUp SaveWoExRegOperHoldUp(PaWoExRegOperExpHoldUp data)
		{
			THfWoexRegOperExpHoldUp mappedData = _mapper.Map<THfWoexRegOperExpHoldUp>(data);
			// SetHoldUp is cleared just as THfSetScrap is in the scrap save, so the hold-up goes
			// to the manager without that related object.
			mappedData.SetHoldUp = null;
			return _mapper.Map<PaWoExRegOperExpHoldUp>(_woExOperRegManager.SaveWoExRegOperHoldUp(mappedData, UserClaimsHelper.Id(this.User)));
		}
		
		[HttpPost]
		[Route("DeleteWoExRegOperHoldUp")]
		public WorkOrderItemCreateResponse DeleteWoExRegOperHoldUp(PaWoExRegOperExpHoldUp data)
		{
			// The manager's response object is returned unchanged, and an exception here is not
			// caught.
			return _woExOperRegManager.DeleteWoExRegOperHoldUp(data, UserClaimsHelper.Id(this.User));
		}
	}
}
