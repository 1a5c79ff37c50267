/*
 * Returns a user's person settings by id to authenticated callers, passing the settings manager's
 * result through without further mapping in the controller.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
	[Authorize]
	[Route("api/v1/user-person-setting")]
	public class UserPersonSettingController : PantheonController
	{
		private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
		/// <summary>
		/// The mapper only goes to the PantheonController base; this class keeps just the settings
		/// manager.
		/// </summary>
		public UserPersonSettingController(IMapper mapper, 
			ITPaUserPrsnSettingManager tPaUserPrsnSettingManager) : base(mapper)
        {
			_tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
        }

		[HttpGet("{userId}")]
		public UserPersonSetting Get(int userId)
        {
			return _tPaUserPrsnSettingManager.Get(userId);
        }
	}
}
