using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using static LanreVex.WebApi.Helpers.UserClaimsHelper;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/travel-orders/expenses")]
    public class TravelOrderExpensesController : PantheonController
    {
        private readonly ITravelOrderExpenseTypeManager _expenseTypeManager;
        private readonly ICurrencyManager _currencyManager;

        private readonly ITravelOrderExpenseManager _expenseManager;
        private readonly ITravelOrderCostTypeActiveManager _costTypeActiveManager;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IUserAuthV2Service _userAuthService;

        public TravelOrderExpensesController(
            IMapper mapper,
            ITravelOrderExpenseTypeManager expenseTypeManager,
            ICurrencyManager currencyManager,
            ITravelOrderExpenseManager expenseManager,
            ITravelOrderCostTypeActiveManager costTypeActiveManager,
            ITravelOrderManager travelOrderManager,
            IDocTypeManager docTypeManager,
            IUserAuthV2Service userAuthService) : base(mapper)
        {
            _expenseTypeManager = expenseTypeManager;
            _currencyManager = currencyManager;
            _expenseManager = expenseManager;
            _costTypeActiveManager = costTypeActiveManager;
            _travelOrderManager = travelOrderManager;
            _docTypeManager = docTypeManager;
            _userAuthService = userAuthService;
        }

        [HttpGet("{acKey}/{anNo}")]
        public ActionResult<IEnumerable<Contracts.TravelOrderExpense>> GetExpenses(string acKey, int anNo)
        {
            var result = ListResult(_expenseManager.Get(acKey, anNo));
            return result;
        }

        [HttpGet("{qId:int}")]
        public ActionResult<Contracts.TravelOrderExpense> GetExpenseById(int qId)
        {
            return ItemResult(_expenseManager.Get(qId));
        }

        [HttpPost]
        public ActionResult<Contracts.TravelOrderExpense> AddExpense(Contracts.TravelOrderExpense expense)
        {
            expense = SetExpenseDocTypeData(expense);
            SpExecResult execResult = _expenseManager.Add(expense, Id(User));
            var added = _mapper.Map<Contracts.TravelOrderExpense>(_expenseManager.Get(execResult.AnQId.Value));
            added.PriceCurrencyString = CastingHelper.DecimalToStringDb(added.PriceCurrency);
            return added;
        }
        [HttpPut("list")]
        public ActionResult<SpExecResult> UpdateExpensesList(IEnumerable<Contracts.TravelOrderExpense> expenseList)
        {
            List<Contracts.TravelOrderExpense> expenses = new List<Contracts.TravelOrderExpense>();
            foreach (var expense in expenseList)
            {
                Contracts.TravelOrderExpense expenseToAdd = SetExpenseDocTypeData(expense);
                expenses.Add(expenseToAdd);
            }
            var result = _expenseManager.Update(expenses, Id(User));
            return Ok(result);
        }
        [HttpPut]
        public ActionResult<Contracts.TravelOrderExpense> UpdateExpense(Contracts.TravelOrderExpense expense)
        {
            expense = SetExpenseDocTypeData(expense);
            _expenseManager.Update(expense, Id(User));
            var updated = _mapper.Map<Contracts.TravelOrderExpense>(_expenseManager.Get(expense.QId));
            updated.PriceCurrencyString = CastingHelper.DecimalToStringDb(updated.PriceCurrency);
            return updated;
        }

        [HttpDelete, Route("{qId:int}")]
        public ActionResult Delete(int qId)
        {
            _expenseManager.Delete(qId, Id(User));
            return Ok();
        }

        [HttpGet("types/{docType}")]
        public ActionResult<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string docType)
        {
            return ListResult(_expenseTypeManager.GetActive(docType));
        }
        [HttpGet("types-lookupitems/{docType}/{searchTerm?}")]
        public ActionResult<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypesLookupItems(string docType, string searchTerm)
        {
            return _costTypeActiveManager.GetByDocType(docType, searchTerm).Select(x => new TravelOrderExpenseTypeResponse()
            {
                Type = x.AnType,
                Name = x.AcName
            }).ToList();
        }

        [HttpGet("currencies")]
        public ActionResult<IEnumerable<PaCurrency>> GetCurrencies()
        {
            return ListResult(_currencyManager.Get());
        }
        [HttpGet("currencies-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<CurrenciesLookupItems>> GetCurrencies(string searchTerm = "")
        {
            return _currencyManager.GetLookupItems(searchTerm).Select(x => new CurrenciesLookupItems()
            {
                Currency = x.AcCurrency,
                Name = x.AcName,
                Unit = x.AnUnit,
                Code = x.AcCode,
                PowerUnit = x.AnPowerUnit
            }).ToList();
        }

        [HttpGet("fxRate")]
        public ActionResult<decimal> GetFxRate([FromQuery] FxRate model)
        {
            decimal fxRate = _currencyManager.GetFxRate(model.Bank, model.Currency, model.Date);

            return fxRate;
        }

        [HttpPost("copy-expense")]
        public ActionResult<StatusResponse> CopyExpenseToTravelOrder(CopyTravelOrderExpense data)
        {
            try
            {
                if (!CanCopyExpense(data.ToTravelOrder))
                {
                    return Forbid();
                }

                _expenseManager.CopyExpense(data);

                return StatusResponse.Ok();
            }
            catch (System.Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        private bool CanCopyExpense(string toTravelOrderKey)
        {
            var toTravelOrder = _travelOrderManager.Get(toTravelOrderKey);
            bool isIdentityWorker = _userAuthService.IsIdentityWorker(toTravelOrder.AcWorker);

            if (!isIdentityWorker)
            {
                return _userAuthService.CanWrite("DENARPOTNALWIZCOPYEXT") || _userAuthService.CanDelete("DENARPOTNALWIZCOPYEXT");
            }

            return _userAuthService.CanWrite("DENARPNSSWIZCOPYEXT") || _userAuthService.CanDelete("DENARPNSSWIZCOPYEXT");
        }

        private Contracts.TravelOrderExpense SetExpenseDocTypeData(Contracts.TravelOrderExpense expense)
        {
            string docType = _travelOrderManager.Get(expense.AcKey).AcDocType;
            VHrTrvlOtherCostTypeActive costType = _costTypeActiveManager.GetCostType(expense.CostType, docType);

            expense.AcctDB = costType.AcAcctDB;
            expense.Irek = string.IsNullOrWhiteSpace(costType.AcIrek) ? "F" : costType.AcIrek;

            return expense;
        }
    }
}
