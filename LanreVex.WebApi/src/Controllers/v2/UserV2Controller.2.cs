/*
 * Serves a typeahead lookup of system users. The manager's matches for the search text are cut to
 * TypeaheadHelper.MaxFilterTake items and mapped to id, full name and worker code.
 */
using LanreVex.WebApi.Security;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
	[SeltatixAuthorize]
	[ApiController]
	[Route("api/v2/user")]
	public class UserV2Controller : ControllerBase
	{
		private readonly ISysUserManager _userManager;

		public UserV2Controller(ISysUserManager userManager)
		{
			_userManager = userManager;
		}

		[HttpGet]
		[Route("user-lookup")]
		public List<UserLookupItem> UserLookup(string search)
		{
			var users = _userManager.GetUsers(search);

			// Each name part is trimmed and the joined string is trimmed again, so " Ana " with an
			// empty surname gives "Ana".
			return users.Take(TypeaheadHelper.MaxFilterTake)
				.Select(x => new UserLookupItem
				{
					UserId = x.AnUserId,
					Fullname = $"{x.AcName.Trim()} {x.AcSurname.Trim()}".Trim(),
					Worker = x.AcWorker
				}).ToList();
		}
	}
}
