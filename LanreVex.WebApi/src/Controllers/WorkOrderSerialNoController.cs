/*
 * Exposes HTTP endpoints for serial numbers held at work-order level, rather than per item. The
 * endpoints use PaWoExSerialNo contracts, mapped to the domain THfWoexSerialNo model for the
 * injected ITHfWOExSerialNoManager. One read looks records up by key, type and serial-number
 * work-order type. Three writes update a record, delete one, or delete all, each passing the
 * caller's Id claim. Every action catches exceptions, logs a LogModelOut with the caller's domain
 * and user name, and answers with a bare status code: 404 for the read and 400 for the writes.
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
	[Authorize]
	[ApiController]
	[Route("api/[controller]")]
	public class WorkOrderSerialNoController : ControllerBase
	{
		private readonly ITHfWOExSerialNoManager _workOrderSerialNoManager;
		private readonly IMapper _mapper;
		private readonly ILogger<AuthenticationController> _logger;
		public WorkOrderSerialNoController(ITHfWOExSerialNoManager workOrderSerialNoManager, ILogger<AuthenticationController> logger, IMapper mapper)
		{
			_workOrderSerialNoManager = workOrderSerialNoManager;
			_mapper = mapper;
			_logger = logger;
		}

		[HttpGet]
		[Route("GetByAcKeyAndTypeAndSNWOType/{acKey}/{acType}/{acSNWOType}")]
		public ActionResult<List<PaWoExSerialNo>> GetByAcKeyAndNo(string acKey, string acType, string acSNWOType)
		{
			try
			{
				var items = _workOrderSerialNoManager.Get(acKey, acType, acSNWOType);
				// A null from the manager is returned as a null value rather than an empty list.
				if (items != null)
					return _mapper.Map<List<PaWoExSerialNo>>(items);
				else return null;
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderSerialNo.GetByAcKeyAndIdent",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(acKey),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				return NotFound();
			}
		}

		[HttpPost]
		[Route("WoExUpdateSerialNo")]
		public ActionResult WoExUpdateSerialNo(PaWoExSerialNo serialNo)
		{
			try
			{
				var woExSerialNo = _mapper.Map<LanreVex.WebApiDomain.Models.THfWoexSerialNo>(serialNo);
				// The mapped record goes to the manager together with the caller's Id claim.
				var result = _workOrderSerialNoManager.WoExUpdateSerialNo(woExSerialNo, UserClaimsHelper.Id(User));
				// A false result is answered with 400, as it is from the item-level add.
				return result == true ? Ok() : (ActionResult)BadRequest();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderSerialNo.WoExUpdateSerialNo",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(serialNo),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// Exceptions are answered with 400; the details are only logged.
				return BadRequest();
			}
		}

		[HttpPost]
		[Route("DeleteWoExSerialNo")]
		public ActionResult DeleteWoExSerialNo(PaWoExSerialNo serialNo)
		{
			try
			{
				var woExSerialNo = _mapper.Map<LanreVex.WebApiDomain.Models.THfWoexSerialNo>(serialNo);
				// Ok follows any call that returns without throwing, whatever result holds.
				var result = _workOrderSerialNoManager.DeleteWoExSerialNo(woExSerialNo, UserClaimsHelper.Id(User));
				return Ok();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderSerialNo.DeleteWoExSerialNo",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(serialNo),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// Failures answer 400 here, where the item-level delete answers 404.
				return BadRequest();
			}
		}

		[HttpPost]
		[Route("DeleteAllWoExSerialNo")]
		public ActionResult DeleteAllWoExSerialNo(PaWoExSerialNo serialNo)
		{
			try
			{
				var woExSerialNo = _mapper.Map<LanreVex.WebApiDomain.Models.THfWoexSerialNo>(serialNo);
				// The whole mapped record is passed rather than separate key fields, so the
				// manager decides which of its fields select the rows. Any call that returns
				// without throwing answers 200.
				var result = _workOrderSerialNoManager.DeleteAllWoExSerialNo(woExSerialNo, UserClaimsHelper.Id(User));
				return Ok();
			}
			catch (Exception ex)
			{
				_logger.LogError(new LogModelOut
				{
					Action = "WorkOrderSerialNo.DeleteAllWoExSerialNo",
					Area = 1,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = 4,
					Message = ex.Message,
					Request = JsonConvert.SerializeObject(serialNo),
					Status = 0,
					UserName = UserClaimsHelper.Username(User)
				});
				// As in the other writes, the exception details go only to the log entry, and the
				// client sees a 400 with no body.
				return BadRequest();
			}
		}
	}
}
