/*
 * Exposes the user licence list from IVPaUserLicenceManager on two routes: a POST that allows
 * anonymous callers and a GET with no body. Both map each manager record to a UserLicence contract
 * carrying the licence, code name and user id.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
	[ApiController]
	[Route("api/v1/user-licence")]
	public class UserLicenceController : ControllerBase
	{
		private readonly IVPaUserLicenceManager _userLicenceManager;

		public UserLicenceController(IVPaUserLicenceManager userLicenceManager)
		{
			_userLicenceManager = userLicenceManager;
		}

		
		[AllowAnonymous]
		[HttpPost]
		[Route("get-auth-user-licences")]
		public ActionResult<List<UserLicence>> GetAuthUserLicences(AuthenticationRequest authR)
		{
			// Select is deferred, so the projection only runs when ToList enumerates it at the
			// return.
			var licences = _userLicenceManager.GetUserLicences().Select(x =>	new UserLicence
			{
				Code = x.AcLicence,
				Name = x.AcCodeName,
				UserId = x.AcUserId
			});


			if (licences == null)
			{
				return new List<UserLicence>();
			}

			return licences.ToList();
		}

		/// <summary>
		/// Same projection as the POST route, reached by GET without a request body.
		/// </summary>
		[HttpGet]
		[Route("get-user-licences")]
		public ActionResult<List<UserLicence>> GetAuthUserLicences()
		{
			var licences = _userLicenceManager.GetUserLicences().Select(x =>	new UserLicence
			{
				Code = x.AcLicence,
				Name = x.AcCodeName,
				UserId = x.AcUserId
			});


			if (licences == null)
			{
				return new List<UserLicence>();
			}

			return licences.ToList();
		}
	}
}
