/*
 * Serves a user typeahead. The user manager filters by the search text, the result is capped at
 * the shared limit, and each user becomes a value/label item keyed by user id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi.Controllers.Poc.User
{
    [Authorize]
    [ApiController]
    [Route("api/poc/user")]
    public class PocUserController : PocBaseController
    {
        private readonly ISysUserManager _userManager;

        public PocUserController(ISysUserManager userManager)
        {
            _userManager = userManager;
        }

        [HttpGet]
        [Route("user-lookup")]
        public List<ValueLabelDto<int>> UserLookup(string search)
        {
             var result = _userManager.GetUsers(search);
             return result.Take(TypeaheadHelper.MaxFilterTake).Select(x => new ValueLabelDto<int>
                 {
                     Value = x.AnUserId,
                     FormattedValue = string.Format("{0} {1}", x.AcName.Trim(), x.AcSurname.Trim()).Trim(),
                     Label = x.AcWorker
                 }).ToList();
        }
    }
}
