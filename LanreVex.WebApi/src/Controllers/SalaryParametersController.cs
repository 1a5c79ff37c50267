/*
 * Exposes HTTP endpoints for authorized users to read, save, create, update and delete a worker's
 * jobs, to read an employment type, and to search several lookup lists, passing each request
 * straight to the salary-parameters service. Every action wraps its service call in try/catch and
 * sends the exception message to LogError. The job actions and the employment-type read answer a
 * failure with status 500. The lookup actions log the error and return an empty list with status
 * 200 instead.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/salary-parameters")]
    public class SalaryParametersController : ControllerBase
    {
        /// <summary>
        /// The service does all data work; this controller only turns its results and exceptions
        /// into HTTP responses.
        /// </summary>
        private readonly ISalaryParametersService _salaryParametersService;
        private readonly ILogger<SalaryParametersController> _logger;

        public SalaryParametersController(ISalaryParametersService salaryParametersService, ILogger<SalaryParametersController> logger)
        {
            _salaryParametersService = salaryParametersService;
            _logger = logger;
        }

        /// <summary>
        /// worker has no route segment, so it binds from the query string. ToList runs inside the
        /// try, so any error raised while enumerating the service result is still caught and
        /// answered with 500.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<EmployeeJob>> GetJobsByWorker(string worker)
        {
            try
            {
                return _salaryParametersService.GetJobsByWorker(worker).ToList();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.GetJobsByWorker", ex.Message);
                // A failure is reported as 500, so the client can tell it apart from "no jobs".
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The whole request body goes to SaveJobs, and the returned job list is materialized
        /// inside the try for the same reason as in GetJobsByWorker.
        /// </summary>
        [HttpPost]
        public ActionResult<IEnumerable<EmployeeJob>> Save([FromBody] EmployeeJobSaveRequest request)
        {
            try
            {
                return _salaryParametersService.SaveJobs(request).ToList();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.Save", ex.Message);
                return StatusCode(500);
            }
        }
        [HttpPost]
        [Route("job")]
        public ActionResult<EmployeeJob> CreateJob([FromBody] EmployeeJob job)
        {
            try
            {
                // Whatever job the service returns is sent back as the response body with status
                // 200.
                var job_saved = _salaryParametersService.CreateJob(job);
                return job_saved;
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.CreateJob", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPut("job")]
        public IActionResult UpdateJob([FromBody] EmployeeJob job)
        {
            try
            {
                var job_saved = _salaryParametersService.UpdateJob(job);
                // A null result from the service is reported as 400 Bad Request; any non-null job
                // is returned with 200.
                if (job_saved == null) { return BadRequest(); }
                return Ok(job_saved);
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.UpdateJob", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Both key parts come from the route. For example, DELETE api/salary-parameters/job/abc/7
        /// passes worker "abc" and id 7. Success answers 204 with no body.
        /// </summary>
        [HttpDelete]
        [Route("job/{worker}/{id}")]
        public ActionResult DeleteJob(string worker, int id)
        {
            try
            {
                _salaryParametersService.DeleteJob(worker, id);
                return NoContent();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.DeleteJob", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// [FromQuery] fills the request object's properties from query-string parameters.
        /// </summary>
        [HttpGet]
        [Route("employment-type")]
        public ActionResult<EmployTypes> GetEmploymentType([FromQuery] EmploymentTypeRequest request)
        {
            try
            {
                return _salaryParametersService.GetEmploymentType(request);
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.GetEmploymentType", ex.Message);
                // As with the job list, a failure is reported to the client as 500.
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns a list of jobs.
        /// </summary>
        [HttpGet("job-lookup")]
        public IEnumerable<ThrJob> GetJobs(string search = "")
        {
            // search defaults to an empty string when omitted. A failure yields an empty list with
            // 200, so the caller sees the same response as for a search with no matches.
            try
            {
                return _salaryParametersService.GetJobs(search);
            }
            catch (Exception ex)
            {
                // Log entries for this action use the name FilterJobs rather than GetJobs.
                LogError("SalaryParameters.FilterJobs", ex.Message);
                return new List<ThrJob>();
            }
        }

        /// <summary>
        /// Returns a list of shift types.
        /// </summary>
        [HttpGet("shift-type-lookup")]
        public ActionResult<IEnumerable<LookupResponse>> GetShiftType(string search = "")
        {
            try
            {
                // ToList runs inside the try, so enumeration errors fall back to the empty list
                // below.
                return _salaryParametersService.GetShiftType(search).ToList();
            }
            catch (Exception ex)
            {
                
                LogError("SalaryParameters.GetShiftType", ex.Message);
                return new List<LookupResponse>();
            }
        }

        /// <summary>
        /// Returns a list of occupations.
        /// </summary>
        [HttpGet("occup-skp-lookup")]
        public ActionResult<IEnumerable<LookupResponse>> GetOccupation(string search = "")
        {
            try
            {
                return _salaryParametersService.GetOccupation(search).ToList();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.GetOccupation", ex.Message);
                return new List<LookupResponse>();
            }
        }

        /// <summary>
        /// Returns a list of employ types.
        /// </summary>
        [HttpGet("employ-type-lookup")]
        public ActionResult<IEnumerable<EmployTypes>> GetEmployType(string search = "")
        {
            try
            {
                return _salaryParametersService.GetEmployType(search).ToList();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.GetEmployType", ex.Message);
                return new List<EmployTypes>();
            }
        }

        /// <summary>
        /// Returns a list of prof educ.
        /// </summary>
        [HttpGet("prof-educ-lookup")]
        public ActionResult<IEnumerable<LookupResponse>> GetProfEduc(string search = "")
        {
            try
            {
                return _salaryParametersService.GetProfEduc(search).ToList();
            }
            catch (Exception ex)
            {
                LogError("SalaryParameters.GetProfEduc", ex.Message);
                return new List<LookupResponse>();
            }
        }

        /// <summary>
        /// Only the exception message is logged, not the stack trace. Area, LogLevel and Status are
        /// fixed for every entry. Domain and user name are read from the current request's User
        /// claims through UserClaimsHelper.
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
                UserName = UserClaimsHelper.Username(User),
            });
        }
    }
}
