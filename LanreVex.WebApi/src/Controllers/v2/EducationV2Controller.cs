/*
 * An ASP.NET Core API controller under api/v2/education that hands data work to
 * IEducationV2Service and permission decisions to IUserAuthV2Service. Endpoints that act on one
 * record first find that record's worker and pass it to CanAccess or CanUpdate, returning Forbid
 * when the check fails. Both helpers choose between two permission keys depending on whether the
 * worker is the caller's own identity. Every endpoint catches all exceptions and logs them through
 * LogError. It then returns either status 500 or an empty result. GetNeighbour and the lookup
 * endpoints run no per-worker check.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    [ApiController]
    [Route("api/v2/education")]
    [SeltatixAuthorize]
    public class EducationV2Controller : ControllerBase
    {
        private readonly ILogger<EducationV2Controller> _logger;
        private readonly IEducationV2Service _educationV2Service;
        private readonly IUserAuthV2Service _userAuthService;

        public EducationV2Controller(ILogger<EducationV2Controller> logger,
            IEducationV2Service educationV2Service,
            IUserAuthV2Service userAuthService)
        {
            _logger = logger;
            _educationV2Service = educationV2Service;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// The nullable id goes straight to the service. On any failure this endpoint still answers
        /// with a normal result: an EducationDataDto holding an empty Education and empty lists
        /// rather than an error status.
        /// </summary>
        [HttpGet("{id}")]
        public ActionResult<EducationDataDto> GetEducation(int? id)
        {
            try
            {
                var result = _educationV2Service.GetEducation(id);

                // The check comes after loading because the worker is known only from the stored
                // record. If Education is null, the resulting exception is caught and the empty
                // DTO is returned.
                if (!CanAccess(result.Education.Worker))
                    return Forbid();

                return result;
            }
            catch (Exception ex)
            {
                LogError("EducationV2.GetEducation", ex.Message);
                return new EducationDataDto
                {
                    Education = new EducationDto(),
                    RegisteredForEducation = new List<EducationDto>(),
                    Currencies = new List<string>()
                };
            }
        }

        [HttpPost]
        public ActionResult<EducationDto> CreateEducation([FromBody] EducationDto education)
        {
            try
            {
                // No stored record exists yet, so write permission is judged by the worker named
                // in the request body.
                if (!CanUpdate(education.Worker))
                    return Forbid();

                EducationDto result = _educationV2Service.CreateEducation(education);

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("EducationV2.CreateEducation", ex.Message);
                return StatusCode(500);
            }

        }

        [HttpPut]
        public ActionResult<EducationDto> UpdateEducation([FromBody] EducationDto education)
        {
            try
            {
                // The stored copy is loaded by QId so that permission is judged on the record as
                // it currently is, not only on what the client sent.
                var stored = _educationV2Service.GetEducation(education.QId);

                // Both workers must pass. A caller cannot edit a record whose current worker they
                // may not write, nor reassign it to a worker they may not write.
                if (!CanUpdate(stored.Education.Worker) || !CanUpdate(education.Worker))
                    return Forbid();

                var result = _educationV2Service.UpdateEducation(education);

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("EducationV2.UpdateEducation", ex.Message);
                return StatusCode(500);
            }

        }

        [HttpPut("registered-worker-education")]
        public ActionResult<EducationDto> UpdateRegisteredWorkerEducation([FromBody] EducationDto education)
        {
            try
            {
                var stored = _educationV2Service.GetEducation(education.QId);

                // Same two-sided check as UpdateEducation, followed by the service's separate
                // registered-worker update.
                if (!CanUpdate(stored.Education.Worker) || !CanUpdate(education.Worker))
                    return Forbid();

                var result = _educationV2Service.UpdateRegisteredWorkerEducation(education);

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("EducationV2.UpdateRegisteredWorkerEducation", ex.Message);
                return StatusCode(500);
            }

        }

        [HttpGet("neighbour/{id}/{isPrevious}")]
        public ActionResult GetNeighbour(int id, bool isPrevious)
        {
            try
            {
                // The id and direction flag go to the service unchanged, and its result is
                // returned as is, with no per-worker check.
                var result = _educationV2Service.GetNeighbour(id, isPrevious);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("EducationV2.GetNeighbour", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("copy-registered-education/{qId}")]
        public ActionResult<EducationDto> CopyRegisteredEducation(int qId)
        {
            try
            {
                // The record is loaded once only to find its worker. Read permission, not write
                // permission, is what gates the copy.
                var educationData = _educationV2Service.GetEducation(qId);

                if (!CanAccess(educationData.Education.Worker))
                    return Forbid();

                var result = _educationV2Service.CopyRegisteredEducation(qId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("EducationV2.CopyRegisteredEducation", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("performers-lookupitems")]
        public IEnumerable<string> GetPerformers(string search = "")
        {
            try
            {
                // Lookup endpoints default search to an empty string when the query parameter is
                // absent. On failure they return an empty list, so the caller gets no items
                // instead of an error.
                IEnumerable<string> data = _educationV2Service.GetPerformers(search); ;
                return data;
            }
            catch (Exception exp)
            {
                LogError("EducationV2.GetPerformers", exp.Message);
                return new List<string>();
            }
        }

        [HttpGet("education-names-lookupitems")]
        public IEnumerable<string> GetEducationsNames(string search = "")
        {
            try
            {
                var data = _educationV2Service.GetEducationNames(search);
                return data;
            }
            catch (Exception exp)
            {
                LogError("EducationV2.GetEducations", exp.Message);
                return new List<string>(); ;
            }
        }

        [HttpGet("workers-lookupitems")]
        public IEnumerable<EmployeeFilterData> GetWorkers(string search = "")
        {
            try
            {
                var data = _educationV2Service.GetWorkers(search);

                return data;
            }
            catch (Exception exp)
            {
                LogError("EducationV2.GetWorkers", exp.Message);
                return new List<EmployeeFilterData>();
            }
        }

        [HttpGet("education-lookupitems")]
        public IEnumerable<LookupResponse>? GetEducations(string search = "")
        {
            try
            {
                var data = _educationV2Service.GetEducations(search);

                return data;
            }
            catch (Exception exp)
            {
                // The logged action name differs from the method name, so log searches must use
                // this string.
                LogError("EducationV2.GetEducationLookupItems", exp.Message);
                return new List<LookupResponse>();
            }
        }

        #region Private Methods
        /// <summary>
        /// Only the exception message is recorded, not the stack trace. Area, LogLevel and Status
        /// are fixed values, and Domain and UserName come from the current request's claims.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });

        }

        /// <summary>
        /// Picks the read key by ownership. If IsIdentityWorker returns true for the worker,
        /// CanRead is asked for the second key; otherwise it is asked for the first.
        /// </summary>
        private bool CanAccess(string worker)
        {
            if (!_userAuthService.IsIdentityWorker(worker))
                return _userAuthService.CanRead("HRKEDELAVCIIZOBRAZBA");

            return _userAuthService.CanRead("HRKEDLVCIZOBRAZBA");
        }

        /// <summary>
        /// Mirrors CanAccess with CanWrite and the same two keys, so read and write rules stay
        /// paired per ownership case.
        /// </summary>
        private bool CanUpdate(string worker)
        {
            if (!_userAuthService.IsIdentityWorker(worker))
                return _userAuthService.CanWrite("HRKEDELAVCIIZOBRAZBA");

            return _userAuthService.CanWrite("HRKEDLVCIZOBRAZBA");
        }
        #endregion
    }
}
