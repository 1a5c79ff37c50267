/*
 * Serves user lookups, mailbox configuration and per-user settings to authorized callers. User
 * queries go through the user manager and are mapped to contract types with AutoMapper. Mailbox
 * calls pass the caller's claims and the session cache to the mailbox client on every request.
 * Settings are kept as XML text holding an Items root of Item elements, each keyed by an Id
 * attribute. New setting rows are committed through the unit of work, while existing rows are
 * updated through the setting manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using System.Xml.Linq;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
	[Authorize]
	[ApiController]
	[Route("api/[controller]")]
	public class UserController : ControllerBase
	{
		private readonly ISysUserManager _userManager;
		private readonly IWFApiMailboxClient _mailboxClient;
		private readonly ITPaUserSettingManager _tPaUserSettingManager;
		private readonly IMapper _mapper;
		private readonly ISessionCache _sessionCache;
		private readonly IUnitOfWork _unitOfWork;

		public UserController(ISysUserManager userManager,
			IWFApiMailboxClient mailboxClient,
			ITPaUserSettingManager tPaUserSettingManager,
			IMapper mapper,
			ISessionCache sessionCache,
			IUnitOfWork unitOfWork)
		{
			_userManager = userManager;
			_mailboxClient = mailboxClient;
			_tPaUserSettingManager = tPaUserSettingManager;
			_mapper = mapper;
			_sessionCache = sessionCache;
			_unitOfWork = unitOfWork;
		}

		[HttpPost]
		[Route("GetUsers")]
		public ActionResult<List<PaSysUser>> GetUsers(SearchRequest data)
		{
			// AsNoTracking keeps EF Core from tracking the loaded users, since they are only read
			// and mapped.
			var list = _userManager.GetUsers(data.Search).AsNoTracking();

			return Ok(_mapper.Map<List<PaSysUser>>(list));
		}

		[HttpPost]
		[Route("GetAllUsers")]
		public ActionResult<List<PaSysUser>> GetAllUsers(SearchRequest data)
		{
			var list = _userManager.GetAllUsers(data.Search);

			return Ok(_mapper.Map<List<PaSysUser>>(list));
		}

		[HttpGet]
		[Route("GetSysUserById/{id}")]
		public ActionResult<PaSysUser> GetSysUserById(int id)
		{
			var user = _userManager.GetUserById(id);

			if (user != null)
			{
				return _mapper.Map<PaSysUser>(user);
			}
			else
			{
				return NotFound();
			}
		}

		[HttpGet]
		[Route("IsDoubleCurr")]
		public ActionResult<string> IsDoubleCurr()
		{
			return _userManager.IsDoubleCurr();
		}

		[HttpGet]
		[Route("GetMailData/{service}/{forCompany?}")]
		public async Task<ActionResult<PaUserMailData>> GetMailData(string service, bool forCompany = false)
		{
			// The sender address and name always come from the "info" service, with the same
			// forCompany flag as the requested service.
			var senderData = await _mailboxClient.GetMailData(UserClaimsHelper.WFApiData(User, _sessionCache), "info", forCompany);

			var data = await _mailboxClient.GetMailData(UserClaimsHelper.WFApiData(User, _sessionCache), service, forCompany);

			// The sender fields are copied only when both calls returned data; otherwise the
			// requested service's data is mapped as returned, which may be null.
			if (data != null && senderData != null)
            {
				data.sender = senderData.sender;
				data.senderName = senderData.senderName;
            }

			return _mapper.Map<PaUserMailData>(data);
		}

		[HttpPost]
		[Route("PostMailData")]
		public async Task<ActionResult<PostMailDataResponse>> PostMailData(PaUserMailData data)
		{
			var mailData = _mapper.Map<UserMailData>(data);
			// The sender fields are saved first under the "info" service, with ForCompany always
			// true whatever the request says.
			var senderData = new UserMailData()
			{
				service = "info",
				sender = mailData.sender,
				senderName = mailData.senderName,
				ForCompany = true
			};

			var responseSenderData = await _mailboxClient.PostMailData(UserClaimsHelper.WFApiData(User, _sessionCache), senderData);
			// The requested service is posted only when the sender save returned a response with
			// an empty Error; otherwise that first response, null included, is returned as is.
			if (responseSenderData != null)
            {
				if (string.IsNullOrEmpty(responseSenderData.Error))
                {
					var response = await _mailboxClient.PostMailData(UserClaimsHelper.WFApiData(User, _sessionCache), mailData);
					return response;
				}
				else
                {
					return responseSenderData;
                }
			}
			else
            {
				return responseSenderData;
			}

			
		}

		[HttpGet]
		[Route("TestConnection/{service}/{forCompany?}")]
		public async Task<ActionResult<TestConnectionResult>> TestConnection(string service, bool forCompany = false)
		{
			var data = await _mailboxClient.TestConnection(UserClaimsHelper.WFApiData(User, _sessionCache), service, forCompany);


			return data;
		}

		[HttpGet]
		[Route("GetOrderSettingsForUser/{docType}")]
		public ActionResult<string> GetOrderSettingsForUser(string docType)
		{
			// Order settings always come from the caller's "Narocila" row; for example, docType
			// "100" selects the Item whose Id is "OrderCreateDocWiz100".
			var data = _tPaUserSettingManager.GetSettingsByUserIdAndAcKey(UserClaimsHelper.Username(User), "Narocila");

			if (data != null)
			{
				var xData = XDocument.Parse(data.AxData);

				var valueNode = xData.Descendants("Items").Elements("Item").Where(n => n.Attribute("Id").Value == "OrderCreateDocWiz" + docType).FirstOrDefault();

				if (valueNode != null)
				{
					return valueNode.Value.ToString();
				}
			}

			// A missing settings row and a missing Item both give 404.
			return NotFound();
		}

		[HttpPost]
		[Route("SaveUserSetting")]
		public ActionResult SaveUserSetting(UserSetting setting)
		{
			try
			{

				// Rows are looked up by the caller's username and the requested AcKey, so callers
				// write only their own settings.
				var userSetting = _tPaUserSettingManager.GetSettingsByUserIdAndAcKey(UserClaimsHelper.Username(User), setting.AcKey);

				// With no row yet, a new XML document holding just this one Item is built, and
				// both the insert and change stamps take the current time and caller.
				if (userSetting == null)
				{
					var itemNode = new XElement("Item", new XAttribute("Id", setting.Id));

					itemNode.Value = setting.Value;

					var xData = new XDocument(new XElement("Items", itemNode));

					userSetting = _tPaUserSettingManager.Create(new TPaUserSetting()
					{
						AcUserId = UserClaimsHelper.Username(User),
						AcType = setting.Type,
						AcKey = setting.AcKey,
						AcKey1 = string.Empty,
						AdTimeIns = DateTime.Now,
						AnUserIns = UserClaimsHelper.Id(User),
						AdTimeChg = DateTime.Now,
						AnUserChg = UserClaimsHelper.Id(User),
						AxData = xData.ToString()
					});

					// The save is needed here to commit the created row; the update branch relies
					// on the manager alone.
					_unitOfWork.Save();
				}
				else
				{
					if (setting != null)
					{
						// When the request carries no AnQid, the existing row's AnQid is used, so
						// the manager updates that row instead of adding another.
						if (!setting.AnQid.HasValue)
						{
							setting.AnQid = userSetting.AnQid;
						}
					}

					_tPaUserSettingManager.SaveUserSetting(setting);
				}
				
				return Ok();
			}
			catch
			{
				return NotFound();
			}
		}

		[HttpGet]
		[Route("GetSettingsForUser/{acKey}/{id}/{userId?}")]
		public ActionResult<string> GetSettingsForUser(string acKey, string id, string userId = "")
		{
			// An omitted userId reads the settings kept under the empty user, as the back office does
			// for its "Program" ones; a given one must be the caller's own.
			if (!string.IsNullOrEmpty(userId) && !string.Equals(userId, UserClaimsHelper.Username(User), StringComparison.OrdinalIgnoreCase))
			{
				return Forbid();
			}

			// The lookup uses userId exactly as given, including the empty string when it is
			// omitted.
			var data = _tPaUserSettingManager.GetSettingsByUserIdAndAcKey(userId, acKey);

			if (data != null)
			{
				var xData = XDocument.Parse(data.AxData);

				// Unlike the order lookup, the Item Id is taken from the route unchanged, and the
				// first matching Item's text is returned.
				var valueNode = xData.Descendants("Items").Elements("Item").Where(n => n.Attribute("Id").Value == id).FirstOrDefault();

				if (valueNode != null)
				{
					return valueNode.Value.ToString();
				}
			}

			return NotFound();
		}
	}
}
