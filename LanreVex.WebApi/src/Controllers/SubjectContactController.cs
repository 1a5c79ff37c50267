/*
 * Returns a subject's contact and department for authenticated callers, treating the route id as a
 * user id in both endpoints and mapping the contact through AutoMapper.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SubjectContactController : ControllerBase
    {
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly IMapper _mapper;
        public SubjectContactController(ISubjectContactManager subjectContactManager, IMapper mapper)
        {
            _subjectContactManager = subjectContactManager;
            _mapper = mapper;
        }
        [HttpGet("{id}")]
        public ActionResult<PaSubjectContact> Get(int id)
        {
            // The route id is looked up as a user id, and a null result gives 404.
            var singleUserContact = _subjectContactManager.GetByUserId(id);
            return (singleUserContact != null) ? _mapper.Map<PaSubjectContact>(singleUserContact) : NotFound();
        }

        [HttpGet("{id}/department")]
        public ActionResult<string?> GetUserDepartment(int id)
        {
            // Every contact is projected to department and user id before the match.
            // SingleOrDefault throws if more than one contact has this user id.
            var userDepartment = _subjectContactManager.Get().Select(u => new { department = u.AcDept, userId = u.AnUserId })
                .SingleOrDefault(x => x.userId == id);
            // The result is null when no contact matches or its AcDept is null.
            return userDepartment?.department;
        }
    }
}
