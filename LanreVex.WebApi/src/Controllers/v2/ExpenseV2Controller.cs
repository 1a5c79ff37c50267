/*
 * Manages expense-type records tied to document types under api/v2/expense. Create and Update use
 * AutoMapper to turn the incoming contract into a tHRSetDocTypeTrvlExp entity, pass it to the
 * document-type manager, commit through the unit of work and map the manager's result back. Get
 * lists records through a separate expense-type manager. Every action catches exceptions, logs the
 * request together with the user's domain and name, and answers 400 carrying the exception
 * message.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Under [ApiController] the complex model parameters bind from the request body, and simple
    /// ones such as id and docType bind from the query string. Invalid model state is answered with
    /// 400 before any action runs.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/expense")]
    public class ExpenseV2Controller : ControllerBase
    {
        private readonly ITHRSetDocTypeTrvlExpManager _tHRSetDocTypeTrvlExpManager;
        private readonly ITravelOrderExpenseTypeManager _expenseTypeManager;
        private readonly ILogger<CostDrvV2Controller> _logger;
        private readonly AppSettings _appSettings;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public ExpenseV2Controller(ITHRSetDocTypeTrvlExpManager tHRSetDocTypeTrvlExpManager, ITravelOrderExpenseTypeManager expenseTypeManager, ILogger<CostDrvV2Controller> logger, IOptions<AppSettings> appSettings, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _tHRSetDocTypeTrvlExpManager = tHRSetDocTypeTrvlExpManager;
            _expenseTypeManager = expenseTypeManager;
            _logger = logger;
            _appSettings = appSettings.Value;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpPost]
        [Route("create")]

        public ActionResult<TravelOrderExpenseTypeResponse> Create(TravelOrderExpenseTypeResponse model)
        {
            try
            {
                // The contract is mapped to the entity before the manager sees it. What goes back
                // to the client is the manager's returned entity mapped to the contract, not the
                // input.
                var response = _tHRSetDocTypeTrvlExpManager.Create(_mapper.Map<tHRSetDocTypeTrvlExp>(model));
                // Changes are committed only after the manager call. If this Save throws, the
                // catch block returns 400 instead of the created record.
                _unitOfWork.Save();
                return Ok(_mapper.Map<TravelOrderExpenseTypeResponse>(response));
            }
            catch (Exception ex)
            {
                // The full request model is serialized into the log entry, so the failing input
                // can be seen next to the error.
                _logger.LogError(new LogModelOut
                {
                    Action = "Create",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                // The raw exception message becomes the body of the 400 response.
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public ActionResult<TravelOrderExpenseTypeResponse> Update(TravelOrderExpenseTypeResponse model)
        {
            try
            {
                // Follows the same sequence as Create: map the input, call the manager, commit,
                // then map the result back.
                var response = _tHRSetDocTypeTrvlExpManager.Update(_mapper.Map<tHRSetDocTypeTrvlExp>(model));
                _unitOfWork.Save();
                return Ok(_mapper.Map<TravelOrderExpenseTypeResponse>(response));
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Update",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public ActionResult<bool> Delete(int id)
        {
            try
            {
                _tHRSetDocTypeTrvlExpManager.Delete(id);
                // Answers 200 with an empty body once the manager call returns without throwing.
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Delete",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = id.ToString(),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("get")]
        public ActionResult<List<TravelOrderExpenseTypeResponse>> Get(string docType)
        {
            try
            {
                // Listing goes through the expense-type manager rather than the one used for
                // writes. docType is passed on unchanged, and the returned entities are mapped to
                // a list of response contracts.
                return _mapper.Map<List<TravelOrderExpenseTypeResponse>>(_expenseTypeManager.GetAll(docType));

            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Get",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = docType,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }
    }
}
