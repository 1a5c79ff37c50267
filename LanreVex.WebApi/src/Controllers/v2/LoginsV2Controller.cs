/*
 * Exposes mailbox login records over HTTP: reads go through the logins manager, and each entity is
 * copied field by field into MailboxLoginDtoV2. Writes change entities through the manager and
 * commit with IUnitOfWork.Save. Create and update never store the password on the entity. Instead,
 * after saving, they pass it to the mailbox client's UpdateLoginPassword together with the
 * caller's session data from User.WFApiData(_sessionCache). If that call fails during create, the
 * record that was just saved is deleted again.
 */
using AutoMapper;
using Ical.Net;
using Microsoft.AspNetCore.Mvc;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFClient.Interfaces;
using System.Net.Sockets;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// SeltatixAuthorize covers every action below, and ApiController makes complex parameters bind
    /// from the request body.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/logins")]
    public class LoginsV2Controller : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILoginsManager _loginsManager;
        private readonly IWFApiMailboxClient _mailboxClient;
        private readonly ISessionCache _sessionCache;
        public LoginsV2Controller(
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ILoginsManager loginsManager,
            IWFApiMailboxClient mailboxClient,
            ISessionCache sessionCache
        )
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _loginsManager = loginsManager;
            _mailboxClient = mailboxClient;
            _sessionCache = sessionCache;
        }

        [HttpPost("logins-lookup")]
        public ActionResult<List<MailboxLoginDtoV2>> LoginsList(LoginLookupRequest model)
        {
            // A missing body becomes an empty request, so both filters pass every record and the
            // whole list is returned.
            model ??= new LoginLookupRequest();
            var logins = _loginsManager.GetLogins()
                .Where(x => {
                    // A null UserId means no user filter; otherwise AnUserId must equal it
                    // exactly.
                    if (model.UserId != null)
                        return x.AnUserId == model.UserId;
                    return true;
                })
                .Where(x => {
                    // A record is kept if any of AcUserName, AcUserId or AcName contains the
                    // keyword, ignoring case; empty fields never match. For example, "ann" keeps a
                    // record whose AcName is "Joanna" even when the other two fields are empty. A
                    // blank or whitespace keyword skips this filter.
                    if (!string.IsNullOrWhiteSpace(model.Keyword))
                    {
                        if (string.IsNullOrEmpty(x.AcUserName) || x.AcUserName.IndexOf(model.Keyword, StringComparison.OrdinalIgnoreCase) < 0)
                            if (string.IsNullOrEmpty(x.AcUserId) || x.AcUserId.IndexOf(model.Keyword, StringComparison.OrdinalIgnoreCase) < 0)
                                if (string.IsNullOrEmpty(x.AcName) || x.AcName.IndexOf(model.Keyword, StringComparison.OrdinalIgnoreCase) < 0)
                                    return false;
                    }

                    return true;
                })
                .Select(x => new MailboxLoginDtoV2()
                {
                    Id = x.AnQid,
                    Name = x.AcName,
                    UserName = x.AcUserName,
                    UserId = x.AnUserId,
                    Password = x.AcPassword,
                    FormName = x.AcFormName,
                })
                .ToList();

            return Ok(logins);
        }
        [HttpPost]
        [Route("neighbour")]
        public async Task<ActionResult<MailboxLoginDtoV2>> GetMailboxNeighbour(LoginNeighbourRequest req)
        {
            // The manager picks the neighbour of req.Id in the direction given by IsPrevious.
            var ppaLogin = await _loginsManager.GetNeighbourAsync(req.Id, req.IsPrevious);
            // When there is no neighbour the answer is 200 with a null body, not the 404 that
            // GetLoginById gives.
            if (ppaLogin == null)
                return Ok(null);
            var login = new MailboxLoginDtoV2()
            {
                Id = ppaLogin.AnQid,
                Name = ppaLogin.AcName,
                UserName = ppaLogin.AcUserName,
                UserId = ppaLogin.AnUserId,
                Password = ppaLogin.AcPassword,
                FormName = ppaLogin.AcFormName,
            };
            return Ok(login);
        }

        [HttpGet("{id}")]
        public ActionResult<MailboxLoginDtoV2> GetLoginById(int id)
        {
            var ppaLogin = _loginsManager.GetById(id);
            if (ppaLogin == null)
                return NotFound();
            var login = new MailboxLoginDtoV2()
            {
                Id = ppaLogin.AnQid,
                Name = ppaLogin.AcName,
                UserName = ppaLogin.AcUserName,
                UserId = ppaLogin.AnUserId,
                Password = ppaLogin.AcPassword,
                FormName = ppaLogin.AcFormName,
            };
            return Ok(login);
        }

        [HttpPost]
        public async Task<ActionResult<int?>> AddMailboxLogin(MailboxLoginDtoV2 data)
        {
            // AcFormName is fixed for every login created here. The DTO's FormName and Password
            // are not copied onto the entity.
            var ppaLogin = new WebApiDomain.Models.TPaLogins
            {
                AcFormName = "SELTATIX",
                AnQid = data.Id,
                AnUserId = data.UserId,
                AcUserName = data.UserName,
                AcName = data.Name
            };

            var login = _loginsManager.Create(ppaLogin);
            // The record is committed before the mailbox client is asked to set the password for
            // login.AnQid.
            _unitOfWork.Save();

            // If the password call fails, the new record is deleted and committed again so the
            // login is not left in place, and the action returns a null result.
            if (await _mailboxClient.UpdateLoginPassword(User.WFApiData(_sessionCache), login.AnQid, data.Password) == false)
            {
                _loginsManager.Delete(login.AnQid);
                _unitOfWork.Save();
                return null;
            }
            return login.AnQid;
        }

        [HttpPut]
        public async Task<ActionResult<bool>> UpdateMailboxLogin(MailboxLoginDtoV2 data)
        {
            var ppaLogin = _loginsManager.GetById(data.Id);
            if (ppaLogin == null)
            {
                // An unknown Id answers false with status 200.
                return false;
            }
            ppaLogin.AcUserName = data.UserName;
            ppaLogin.AnUserId = data.UserId;
            ppaLogin.AcName = data.Name;
            _loginsManager.Update(ppaLogin);
            // These field changes are committed before the password call, so they stay saved even
            // when that call fails and false is returned.
            _unitOfWork.Save();

            if (await _mailboxClient.UpdateLoginPassword(User.WFApiData(_sessionCache), data.Id, data.Password) == false)
                return false;

            return true;
        }

        [HttpDelete("{Id}")]
        public ActionResult<bool> DeleteMailboxLogin(int Id)
        {
            // The result of Delete is not inspected, so the action returns true for any Id.
            _loginsManager.Delete(Id);
            _unitOfWork.Save();
            return true;
        }
    }
}
