/*
 * Returns the calling user's authorizations. It finds the subject contact by the username in the
 * request's claims, loads the authorizations for that subject's AnUserId, and maps the result to
 * PaAuthorization contracts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi.Controllers
{

    /// <summary>
    /// Every action requires an authenticated caller, so User carries the claims read below.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public  class AuthorizationController : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly ISubjectContactManager _subjectContactManager;

        public AuthorizationController(IMapper mapper, IAuthorizationManager authorizationManager, ISubjectContactManager subjectContactManager)
        {
            _mapper = mapper;
            _authorizationManager = authorizationManager;
            _subjectContactManager = subjectContactManager;
        }



        [HttpGet]
        public async Task<IEnumerable<PaAuthorization>> Get()
        {
            // First() throws if no contact matches the username, which fails the request. When
            // several match, only the first is used.
            var subject = _subjectContactManager.Get(UserClaimsHelper.Username(User)).First();
            var result =await _authorizationManager.Get(subject.AnUserId);
            return _mapper.Map<IEnumerable<PaAuthorization>>(result);
        }

    }
}
