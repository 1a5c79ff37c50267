/*
 * Serves endpoints for travel daily-wage codes, their dated price values and dated mileage rates,
 * and imports daily-wage data through a workflow codebook client. Reads go through manager objects
 * and are mapped to contract types with AutoMapper. Writes call a manager and then the shared unit
 * of work's Save. Values are keyed by code plus date, and mileage by date alone, so the
 * date-changing updates check the target date, delete the old row and re-add it. Both imports
 * store a temporary form template under a GUID name, run the client against it, then remove it.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers
{
	[Route("api/v1/daily-wages")]
	public class DailyWagesController : ControllerBase
	{
		/// <summary>
		/// Per-date price rows of a daily-wage code, looked up by code and date.
		/// </summary>
		private readonly ITHrSetTrvlDaManager _tHrSetTrvlDaManager;
		private readonly IMapper _mapper;
		/// <summary>
		/// Mileage rows, addressed by date alone in GetById, UpdateMileage and DeleteMileage.
		/// </summary>
		private readonly ITHrSetTrvlKmManager _tHrSetTrvlKmManager;
		/// <summary>
		/// Daily-wage header rows, looked up by code.
		/// </summary>
		private readonly ITHrSetTrvlManager _tHrSetTrvlManager;
		/// <summary>
		/// Holds the temporary form templates that the two import endpoints create and remove.
		/// </summary>
		private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
		private readonly IWFApiCodebookClient _codebookClient;
		/// <summary>
		/// Manager calls only stage changes, so each write endpoint calls Save afterward to persist
		/// them.
		/// </summary>
		private readonly IUnitOfWork _unitOfWork;
		private readonly ILogger<AuthenticationController> _logger;
		/// <summary>
		/// Combined with the user's claims to build the credentials passed to the workflow client.
		/// </summary>
		private readonly ISessionCache _sessionCache;

		public DailyWagesController(
			ITHrSetTrvlDaManager tHrSetTrvlDaManager,
			IMapper mapper,
			ITHrSetTrvlKmManager tHrSetTrvlKmManager,
			ITHrSetTrvlManager tHrSetTrvlManager,
			ITPaUserTemplateManager tPaUserTemplateManager,
			IWFApiCodebookClient codebookClient,
			IUnitOfWork unitOfWork,
			ILogger<AuthenticationController> logger,
			ISessionCache sessionCache)
		{
			_tHrSetTrvlDaManager = tHrSetTrvlDaManager;
			_tHrSetTrvlKmManager = tHrSetTrvlKmManager;
			_tHrSetTrvlManager = tHrSetTrvlManager;
			_tPaUserTemplateManager = tPaUserTemplateManager;
			_codebookClient = codebookClient;
			_mapper = mapper;
			_unitOfWork = unitOfWork;
			_logger = logger;
			_sessionCache = sessionCache;
		}

		[HttpGet]
		[Route("get-all-daily-wages")]
		public ActionResult<PagedResult<DailyWage>> GetDailyWages([FromQuery] PagedRequest pagedRequest)
		{
			// The manager pages the headers, and the keyword filter below runs afterwards in
			// memory. TotalItems therefore counts the filtered rows of this page only.
			var dailyWages = _tHrSetTrvlManager.GetDailyWages(pagedRequest).ToList();
			if (dailyWages != null)
			{
				var dailyWagesDto = _mapper.Map<IEnumerable<DailyWage>>(dailyWages.AsQueryable());
				foreach (var dailyWageDto in dailyWagesDto)
				{
					// A header without a value row keeps the PriceTo, PriceAbove, Currency and
					// Date the mapper gave it.
					var dailyAllow = _tHrSetTrvlDaManager.GetLastDailyWageValue(dailyWageDto.DailyAllow);
					if (dailyAllow != null)
					{
						dailyWageDto.PriceTo = dailyAllow.anPriceTo;
						dailyWageDto.PriceAbove = dailyAllow.anPriceAbove;
						dailyWageDto.Currency = dailyAllow.acCurrency;
						dailyWageDto.Date = dailyAllow.adDate;
					}
				}
				// Code, name and currency match case-insensitively. Prices match as their ToString
				// text, so keyword "50" hits a PriceTo of 150. Dates match as dd.MM.yyyy text.
				// Rows with an empty code are dropped even when no keyword is given.
				dailyWagesDto = dailyWagesDto.Where(x => string.IsNullOrEmpty(pagedRequest.Keywords) || x.DailyAllow.ToLower().Contains(pagedRequest.Keywords.ToLower()) || x.Name.ToLower().Contains(pagedRequest.Keywords.ToLower()) ||
				x.PriceTo.ToString().Contains(pagedRequest.Keywords.ToLower()) || x.PriceAbove.ToString().Contains(pagedRequest.Keywords.ToLower()) ||
				(x.Currency != null && x.Currency.ToLower().Contains(pagedRequest.Keywords.ToLower())) || (x.Date.HasValue && x.Date.Value.ToString("dd.MM.yyyy").Contains(pagedRequest.Keywords.ToLower()))).Where(x => !string.IsNullOrEmpty(x.DailyAllow));
				var result = new PagedResult<DailyWage>
				{
					TotalItems = dailyWagesDto.Count(),
					Items = dailyWagesDto,
				};
				return result;
			}
			return NoContent();
		}

		[HttpGet]
		[Route("get-daily-wage-by-code/{dailyWageCode}")]
		public ActionResult<DailyWageDetails> GetDailyWageByCode(string dailyWageCode)
		{
			// The values are fetched even when the header is missing; a missing header yields 404.
			var dailyWageDto = _mapper.Map<DailyWage>(_tHrSetTrvlManager.GetByCode(dailyWageCode));
			var dailyWageValues = _mapper.Map<List<DailyWageValue>>(_tHrSetTrvlDaManager.GetDailyWageValues(dailyWageCode));
			if (dailyWageDto != null)
			{
				var dailyWageDetails = new DailyWageDetails
				{
					DailyAllow = dailyWageDto.DailyAllow,
					Name = dailyWageDto.Name,
					DailyWages = dailyWageValues
				};
				return dailyWageDetails;
			}
			else
			{
				return NotFound();
			}
		}

		[HttpPost]
		[Route("add-daily-wage")]
		public ActionResult<StatusResponse> AddDailyWage([FromBody] DailyWageDetails dailyWage)
		{
			// An existing code is rejected with NotOk carrying that code.
			var dailyWageDomain = _tHrSetTrvlManager.GetByCode(dailyWage.DailyAllow);
			if (dailyWageDomain != null)
			{
				return StatusResponse.NotOk(dailyWage.DailyAllow);
			}
			var userId = UserClaimsHelper.Id(User);
			// The header is saved first, then only the first entry of DailyWages is stored as its
			// initial value, with a second Save.
			_tHrSetTrvlManager.AddDailyWage(dailyWage, userId);
			_unitOfWork.Save();
			if (dailyWage.DailyWages != null)
			{
				_tHrSetTrvlDaManager.AddDailyWageValue(dailyWage.DailyWages.FirstOrDefault(), userId);
				_unitOfWork.Save();
			}
			return StatusResponse.Ok();
		}

		[HttpPut("update-daily-wage")]
		public ActionResult<StatusResponse> UpdateDailyWage([FromBody] DailyWageDetails dailyWage)
		{
			// Save runs whatever the manager returns; the returned object decides Ok or NotOk.
			var dailyWageDomain = _tHrSetTrvlManager.UpdateDailyAllow(dailyWage, UserClaimsHelper.Id(User));
			_unitOfWork.Save();
			if (dailyWageDomain != null)
				return StatusResponse.Ok();
			return StatusResponse.NotOk();
		}

		[HttpDelete]
		[Route("delete-daily-wage/{dailyWageCode}")]
		public ActionResult<DailyWage> DeleteDailyWage(string dailyWageCode)
		{
			// The GET action serves as an existence check: its NotFound result leaves Value null,
			// which becomes 400 here.
			var dailyWage = GetDailyWageByCode(dailyWageCode);
			if (dailyWage.Value != null) 
			{
				var dailyWageDomain = _tHrSetTrvlManager.DeleteDailyWage(dailyWageCode);
				_unitOfWork.Save();
				var dailyWageDto = _mapper.Map<DailyWage>(dailyWageDomain);
				return dailyWageDto;
			}
			return BadRequest();
		}

		[HttpGet]
		[Route("get-daily-wage-values")]
		public ActionResult<IEnumerable<DailyWageValue>> GetDailyWageValues(string acDailyAllow)
		{
			// The code arrives as the query string parameter acDailyAllow.
			var dailyWagesDomain = _tHrSetTrvlDaManager.GetDailyWageValues(acDailyAllow);
			if (dailyWagesDomain != null)
			{
				var dailyWagesDto = _mapper.Map<List<DailyWageValue>>(dailyWagesDomain);
				return dailyWagesDto;
			}
			return NoContent();
		}

		[HttpPost]
		[Route("add-daily-wage-value")]
		public ActionResult<StatusResponse> AddDailyWageValue([FromBody] DailyWageValue dailyWageValue)
		{
			// A row with the same code and date already exists, so NotOk carries that date as
			// dd.MM.yyyy for the caller to show.
			var dailyWageDomain = _tHrSetTrvlDaManager.GetById(dailyWageValue.DailyAllow, dailyWageValue.Date);
			if (dailyWageDomain != null)
			{
				return StatusResponse.NotOk(dailyWageDomain.adDate.Value.ToString("dd.MM.yyyy"));
			}
			var dailyWage = _tHrSetTrvlDaManager.AddDailyWageValue(dailyWageValue, UserClaimsHelper.Id(User));
			_unitOfWork.Save();
			if (dailyWage != null)
				return StatusResponse.Ok();
			return StatusResponse.NotOk();
		}

		[HttpPut]
		[Route("update-daily-wage-value")]
		public ActionResult<StatusResponse> UpdateDailyWageValue([FromBody] UpdateDailyWageValue model)
		{
			// model.Date is the row's current date and model.DailyWageValue.Date the wanted one.
			// When they are equal, the row is edited in place.
			if (model.Date.Equals(model.DailyWageValue.Date))
			{
				var dailyWageValues = _tHrSetTrvlDaManager.UpdateDailyWageValue(model.DailyWageValue, UserClaimsHelper.Id(User));
				_unitOfWork.Save();
				if (dailyWageValues != null)
					return StatusResponse.Ok();
			}
			else
			{
				// Moving a row to another date first checks that the new date is free for this
				// code.
				var dailyWageValueDomain = _tHrSetTrvlDaManager.GetById(model.DailyWageValue.DailyAllow, model.DailyWageValue.Date);
				if (dailyWageValueDomain != null)
				{
					return StatusResponse.NotOk(dailyWageValueDomain.adDate.Value.ToString("dd.MM.yyyy"));
				}
				// Deletes the row at the old date and adds it at the new one, so both steps commit
				// in the single Save below.
				_tHrSetTrvlDaManager.DeleteDailyWageValue(model.DailyWageValue.DailyAllow, model.Date);
				_tHrSetTrvlDaManager.AddDailyWageValue(model.DailyWageValue, UserClaimsHelper.Id(User));
				_unitOfWork.Save();
				return StatusResponse.Ok();
			}
			// Reached only when the in-place update returned null.
			return StatusResponse.NotOk();
		}

		[HttpPost]
		[Route("delete-daily-wage-value")]
		public ActionResult<DailyWageValue> DeleteDailyWageValue([FromBody] DeleteDailyWageValue model)
		{
			// Returns the removed row mapped to the contract; a null result from the manager
			// becomes 400.
			var dailyWageDomainModel = _tHrSetTrvlDaManager.DeleteDailyWageValue(model.DailyAllow, model.Date);
			_unitOfWork.Save();
			if (dailyWageDomainModel != null)
			{
				var dailyWageDto = _mapper.Map<DailyWageValue>(dailyWageDomainModel);
				return dailyWageDto;
			}
			return BadRequest();
		}

		[HttpGet]
		[Route("get-mileage")]
		public ActionResult<List<Mileage>> GetMileage()
		{
			// A null list yields 404, while an empty list is returned as is.
			var mileageDomain = _tHrSetTrvlKmManager.GetMilage();
			if (mileageDomain != null)
			{
				var mileageDto = _mapper.Map<List<Mileage>>(mileageDomain);
				return mileageDto;
			}
			return NotFound();
		}

		[HttpPost]
		[Route("add-mileage")]
		public ActionResult<StatusResponse> AddMileage([FromBody] Mileage mileage)
		{
			// Mileage is unique per date, so an existing row for that date blocks the add.
			var mileageDomain = _tHrSetTrvlKmManager.GetById(mileage.Date);
			if (mileageDomain != null)
			{
				return StatusResponse.NotOk(mileage.Date.Value.ToString("dd.MM.yyyy"));
			}
			// The manager takes the entity type, so the contract is mapped first.
			var mileageMap = _mapper.Map<THrSetTrvlKm>(mileage);
			var milage = _tHrSetTrvlKmManager.AddMileage(mileageMap, UserClaimsHelper.Id(User));
			_unitOfWork.Save();
			if (milage != null)
				return StatusResponse.Ok();
			return StatusResponse.NotOk();
		}

		[HttpPut("update-mileage")]
		public ActionResult<StatusResponse> UpdateMileage([FromBody] UpdateMileage model)
		{
			// Same pattern as the value update, but the in-place branch hands the manager the
			// original date together with the new data.
			if (model.Date.Equals(model.Mileage.Date))
			{
				var mileage = _tHrSetTrvlKmManager.UpdateMileage(model.Date, model.Mileage, UserClaimsHelper.Id(User));
				_unitOfWork.Save();
				if (mileage != null)
					return StatusResponse.Ok();
			}
			else
			{
				var mileageValueDomain = _tHrSetTrvlKmManager.GetById(model.Mileage.Date);
				if (mileageValueDomain != null)
				{
					return StatusResponse.NotOk(model.Mileage.Date.Value.ToString("dd.MM.yyyy"));
				}
				// Removes the row at the old date and adds the mapped one at the new date,
				// committed by one Save.
				_tHrSetTrvlKmManager.DeleteMileage(model.Date);
				var mileageMap = _mapper.Map<THrSetTrvlKm>(model.Mileage);
				_tHrSetTrvlKmManager.AddMileage(mileageMap, UserClaimsHelper.Id(User));
				_unitOfWork.Save();
				return StatusResponse.Ok();
			}
			return StatusResponse.NotOk();
		}

		[HttpPost]
		[Route("delete-mileage")]
		public ActionResult<Mileage> DeleteMileage([FromBody] DeleteMileage model)
		{
			// Returns the removed row; a null result from the manager becomes 400.
			var mileageDomainModel = _tHrSetTrvlKmManager.DeleteMileage(model.Date);
			_unitOfWork.Save();
			if (mileageDomainModel != null)
			{
				var mileageDto = _mapper.Map<Mileage>(mileageDomainModel);
				return mileageDto;
			}
			return BadRequest();
		}

		[HttpGet]
		[Route("get-import-daily-wages/{inputType}/{localization}")]
		public async Task<ActionResult<List<ImportDailyWageData>>> GetImportDailyWages(int inputType, string localization)
		{
			try
			{
				// The stored XML is patched: inputType sets ItemIndex of fTypeInput, and
				// localization sets Text of facLocalization, with null becoming an empty string.
				var xml = XmlHelper.GetXml("GetImportDailyWages");
				xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", inputType.ToString());
				xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", localization ?? string.Empty);

				// The request names only the template, so the template is stored under a fresh
				// GUID and saved before the client call.
				var templateName = Guid.NewGuid().ToString();
				var createTemplateModel = new TPaUserTemplate
				{
					AcFormName = "CodeBooksSetTrvl",
					AcName = templateName,
					AnUserId = UserClaimsHelper.Id(User),
					AcActive = "T",
					AcPublicUse = "F",
					AcDlDefault = "F",
					AcDashBoard = "F",
					AcGraph = "F",
					AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString(),
				};
				_tPaUserTemplateManager.Create(createTemplateModel);
				_unitOfWork.Save();

				// The client runs form TCodeBooksSetTrvl on the saved template and returns the
				// dataset as ImportDailyWage items.
				var workFlowData = await _codebookClient.GetCodeBookImportDataset<ImportDailyWage>(UserClaimsHelper.WFApiData(User, _sessionCache),
				new WFApi.Contracts.GetImportCodebookDataRequest
				{
					FormClassName = "TCodeBooksSetTrvl",
					FormTemplateName = templateName,
					PrepareForm = true,
					PrintEngine = false,
					ReportKey = "bTransferFromWS"
				});

				// The temporary template is removed and saved once the client call has completed.
				_tPaUserTemplateManager.Remove(createTemplateModel);
				_unitOfWork.Save();

				// A null dataset gives a null result, just as an exception does.
				if (workFlowData == null)
					return null;

				return _mapper.Map<List<ImportDailyWageData>>(workFlowData);
			}
			catch (Exception ex)
			{
				// Logs the message with inputType and localization serialized as JSON; the caller
				// then receives null, not an error status.
				_logger.LogError(new LogModelOut
				{
					Action = nameof(GetImportDailyWages),
					Area = (int)LogAreaType.API,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = (int)LogLevel.Error,
					Message = ex.Message,
					Request = Newtonsoft.Json.JsonConvert.SerializeObject(new { inputType, localization }),
					Status = (int)LogStatusType.Failed,
					UserName = UserClaimsHelper.Username(User)
				});

				return null;
			}
		}

		[HttpPost]
		[Route("import-daily-wages")]
		public async Task<bool> ImportDailyWages([FromBody] ImportDailyWagesRequest data)
		{
			try
			{

				// Builds the same template as GetImportDailyWages, plus an optional date field.
				var xml = XmlHelper.GetXml("GetImportDailyWages");
				xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", data.InputType.ToString());
				xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", data.Localization ?? string.Empty);
				// Only the date part is used, written "dd. MM. yyyy" with spaces, unlike the
				// dd.MM.yyyy used elsewhere here.
				if (data.Date.HasValue)
					xml = XmlHelper.ChangeXML(xml, "facDate", "EditValue", data.Date.Value.Date.ToString("dd. MM. yyyy"));

				var templateName = Guid.NewGuid().ToString();
				var createTemplateModel = new TPaUserTemplate
				{
					AcFormName = "CodeBooksSetTrvl",
					AcName = templateName,
					AnUserId = UserClaimsHelper.Id(User),
					AcActive = "T",
					AcPublicUse = "F",
					AcDlDefault = "F",
					AcDashBoard = "F",
					AcGraph = "F",
					AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString(),
				};
				_tPaUserTemplateManager.Create(createTemplateModel);
				_unitOfWork.Save();

				// Adds the second report key and sends the submitted items, mapped to
				// ImportDailyWage and cast to ImportCodebook for the client.
				var result = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.GetImportCodebookDataRequest
				{
					FormClassName = "TCodeBooksSetTrvl",
					FormTemplateName = templateName,
					PrepareForm = true,
					PrintEngine = false,
					ReportKey = "bTransferFromWS",
					ReportKey2 = "bVirtualToSQL"
				}, _mapper.Map<List<ImportDailyWage>>(data.CodebookItems).ConvertAll(x => (ImportCodebook)x));

				_tPaUserTemplateManager.Remove(createTemplateModel);
				_unitOfWork.Save();

				// The client's boolean is returned as is.
				return result;
			}
			catch (Exception ex)
			{
				// Logs the whole request as JSON and reports failure as false.
				_logger.LogError(new LogModelOut
				{
					Action = nameof(ImportDailyWages),
					Area = (int)LogAreaType.API,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = (int)LogLevel.Error,
					Message = ex.Message,
					Request = Newtonsoft.Json.JsonConvert.SerializeObject(data),
					Status = (int)LogStatusType.Failed,
					UserName = UserClaimsHelper.Username(User)
				});

				return false;
			}
		}
	}
}
