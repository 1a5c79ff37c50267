/*
 * Exposes HTTP endpoints that read, add and delete serial numbers attached to work-order items,
 * handing each request to the injected item-serial-number manager. Request and response bodies are
 * PaWoExItemSerialNo contracts, and AutoMapper converts them to and from the domain
 * THfWoexItemSerialNo model where the manager needs one. Every action wraps its work in try/catch.
 * On failure it writes a LogModelOut entry with the caller's domain and user name from the claims,
 * and answers with a bare status code instead of the exception.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
	/// <summary>
	/// All actions require an authenticated caller, whose User claims UserClaimsHelper reads for
	/// the log entries and the user Id.
	/// </summary>
	[Authorize]
	[ApiController]
	[Route("api/[controller]")]
	public class WorkOrderItemSerialNoController : ControllerBase
	{
		private readonly ITHfWOExItemSerialNoManager _workOrderItemSerialNoManager;
		private readonly IMapper _mapper;
		private readonly ILogger<AuthenticationController> _logger;
		public WorkOrderItemSerialNoController(ITHfWOExItemSerialNoManager workOrderItemSerialNoManager, ILogger<AuthenticationController> logger, IMapper mapper)
		{
			_workOrderItemSerialNoManager = workOrderItemSerialNoManager;
			_mapper = mapper;
			_logger = logger;
		}

		[HttpGet]
		[Route("GetByAcKeyAndNoAndType/{acKey}/{anNo}/{acType}/{acSNWOType}")]
		public ActionResult<List<PaWoExItemSerialNo>> GetByAcKeyAndNoAndType(string acKey, int anNo, string acType, string acSNWOType)
		{
			try
			{
				// If anNo is not an integer, [ApiController] model validation answers 400 before
				// this body runs. A null from the manager is returned as a null value rather than
				// an empty list.
				var items = _workOrderItemSerialNoManager.Get(acKey, anNo, acType, acSNWOType);
				if (items != null)
					return _mapper.Map<List<PaWoExItemSerialNo>>(items);
				else return null;
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderItemSerialNo.GetByAcKeyAndNoAndType",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(acKey),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// Any exception, not only a missing record, reaches the client as 404.
				return NotFound();
			}
		}

		[HttpPost]
		[Route("AddWoExItemSerialNo")]
		public ActionResult AddWoExItemSerialNo(PaWoExItemSerialNo serialNo)
		{
			try
			{
				var woExItemSerialNo = _mapper.Map<LanreVex.WebApiDomain.Models.THfWoexItemSerialNo>(serialNo);
				// The mapped record goes along with the signed-in user's Id claim, and a false
				// result from the manager becomes 400.
				var result = _workOrderItemSerialNoManager.AddWoExItemSerialNo(woExItemSerialNo, UserClaimsHelper.Id(User));
				if (result == false)
					return BadRequest();
				else return Ok();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderItemSerialNo.AddWoExSerialNo",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(serialNo),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// A thrown exception is also answered with 400 and no body.
				return BadRequest();
			}
		}
		
		[HttpPost]
		[Route("DeleteIssuedByAcKeyAndSerialNo")]
		public ActionResult DeleteIssuedByAcKeyAndSerialNo(PaWoExItemSerialNo data)
		{
			try
			{
				// The row is picked by AcKey, AnNo, Type and SerialNo taken straight from the
				// body, with no mapping. Nothing from the call is inspected, so any call that
				// returns without throwing answers 200.
				_workOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(data.AcKey, data.AnNo, data.Type, data.SerialNo);
				return Ok();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderitemSerialNo.DeleteIssuedByAcKeyAndSerialNo",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(data),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// Failures here answer 404, where the add action answers 400.
				return NotFound();
			}
		}
		
		[HttpPost]
		[Route("DeleteAllIssuedByAcKey")]
		public ActionResult DeleteAllIssuedByAcKey(PaWoExItemSerialNo data)
		{
			try
			{
				// Only AcKey, AnNo and Type are passed on; any SerialNo in the body is not used.
				_workOrderItemSerialNoManager.DeleteAllWoExItemSerialNo(data.AcKey, data.AnNo, data.Type);
				return Ok();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderitemSerialNo.DeleteAllIssuedByAcKey",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(data),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				return NotFound();
			}
		}
	}
}
