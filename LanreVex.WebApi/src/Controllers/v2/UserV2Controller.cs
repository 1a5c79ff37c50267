/*
 * Gives signed-in callers a typeahead user lookup and mailbox sender data. The class-level
 * SeltatixAuthorize covers both actions. UserLookup caps the results and builds display names.
 * GetMailData makes two mailbox-client calls and merges sender fields from the "info" mailbox into
 * the requested service's data before mapping it.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/user")]
    public class UserV2Controller : ControllerBase
    {
        private readonly ISysUserManager _userManager;
        private readonly IWFApiMailboxClient _mailboxClient;
        private readonly ISessionCache _sessionCache;
        private readonly IMapper _mapper;

        public UserV2Controller(ISysUserManager userManager, IWFApiMailboxClient mailboxClient,
            ISessionCache sessionCache, IMapper mapper)
        {
            _userManager = userManager;
            _mailboxClient = mailboxClient;
            _sessionCache = sessionCache;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("user-lookup")]
        public List<Contracts.v2.UserLookupItem> UserLookup(string search)
        {
            var users = _userManager.GetUsers(search);

            // Take runs before Select, so only the capped rows are projected.
            return users.Take(TypeaheadHelper.MaxFilterTake).Select(x => new Contracts.v2.UserLookupItem
            {
                UserId = x.AnUserId,
                Fullname = string.Format("{0} {1}", x.AcName.Trim(), x.AcSurname.Trim()).Trim(),
                Worker = x.AcWorker,
                SubjectWorker = x.AcSubjectWorker,
                UserName = x.AnUser.AcUserId,
                Title = x.AnUser.AcTitle
            }).ToList();
        }
        
        [HttpGet]
        [Route("get-mail-data/{service}/{forCompany?}")]
        public async Task<ActionResult<PaUserMailData>> GetMailData(string service, bool forCompany = false)
        {
            // The "info" data is fetched only to supply sender and senderName, which override
            // those of the requested service. If either call returns null, the service data is
            // mapped unchanged.
            var info = await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), "info", forCompany);
            var data = await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), service, forCompany);
            if (data != null && info != null)
            {
                data.sender = info.sender;
                data.senderName = info.senderName;
            }
            return _mapper.Map<PaUserMailData>(data);
        }
    }
}
