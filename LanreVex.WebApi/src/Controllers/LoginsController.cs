/*
 * Manages mailbox login records by listing, creating, updating and deleting TPaLogins rows through
 * ILoginsManager, with IUnitOfWork.Save committing each change. Create and update also set the
 * login's password through the mailbox API client, using the caller's WFApiData from claims and
 * session cache.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;



namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class LoginsController : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILoginsManager _loginsManager;
        private readonly IWFApiMailboxClient _mailboxClient;
        private readonly ISessionCache _sessionCache;

        public LoginsController(IMapper mapper, IUnitOfWork unitOfWork, ILoginsManager loginsManager, IWFApiMailboxClient mailboxClient, ISessionCache sessionCache)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _loginsManager = loginsManager;
            _mailboxClient = mailboxClient;
            _sessionCache = sessionCache;
        }

        [HttpGet]
        public ActionResult<List<PaMailboxLogin>> GetLoginsList()
        {
            var data = _loginsManager.GetLogins();
            return _mapper.Map<List<PaMailboxLogin>>(data);
        }

        [HttpPost]
        public async Task<ActionResult<int?>> AddMailboxLogin(PaMailboxLogin data)
        {
            var loginsData = _mapper.Map<LanreVex.WebApiDomain.Models.TPaLogins>(data);
            // Every login created here gets the fixed form name "SELTATIX", whatever the client
            // sent.
            loginsData.AcFormName = "SELTATIX";
            var login = _loginsManager.Create(loginsData);
            // The row is saved before the password call so that its AnQid can be passed to the
            // mailbox API.
            _unitOfWork.Save();

            bool success = await _mailboxClient.UpdateLoginPassword(UserClaimsHelper.WFApiData(User, _sessionCache), login.AnQid, data.Password);
            // If the password cannot be set, the new row is deleted and saved again so that no
            // login is left without a password, and the action returns null instead of an id.
            if (!success)
            {
                _loginsManager.Delete(login.AnQid);
                _unitOfWork.Save();
                return null;
            }

            return login.AnQid;
        }

        [HttpPut]
        public async Task<ActionResult<bool>> UpdateMailboxLogin(PaMailboxLogin data)
        {
            var login = _loginsManager.GetById(data.AnQid);
            if (login == null) return false;

            login.AcUserName = data.UserName;
            login.AnUserId = data.AnUserId;

            // Name and user id are committed before the password call and are kept even if that
            // call returns false.
            _loginsManager.Update(login);
            _unitOfWork.Save();

            bool success = await _mailboxClient.UpdateLoginPassword(UserClaimsHelper.WFApiData(User, _sessionCache), data.AnQid, data.Password);

            return success;
        }

        [HttpDelete]
        [Route("{AnQid}")]
        public ActionResult<bool> DeleteMailboxLogin(int AnQid)
        {
            // Returns true without checking whether a login with this AnQid existed.
            _loginsManager.Delete(AnQid);
            _unitOfWork.Save();

            return true;
        }
    }
}
