/*
 * Exposes HTTP endpoints for travel order expenses, along with expense-type, currency and
 * exchange-rate lookups and copying an expense to another travel order. Before any single or bulk
 * add or update, SetExpenseDocTypeData fills in the accounting fields. It does this by reading the
 * expense's travel order and looking up the active cost type for that order's document type. Add
 * and single update then read the expense back by id. They also attach PriceCurrencyString,
 * produced by CastingHelper.DecimalToStringDb, so the client gets the persisted values. Managers
 * are injected, and the acting user id comes from the request claims.
 */
using LanreVex.WebApi.Services.Interfaces.v2;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Helpers;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApiDomain.Models.TravelOrders;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/travel-orders/expenses")]
    public partial class TravelOrderExpensesController : PantheonController
    {
        private readonly ITravelOrderExpenseTypeManager _expenseTypeManager;
        private readonly ICurrencyManager _currencyManager;
        private readonly ITravelOrderExpenseManager _expenseManager;
        private readonly ITravelOrderCostTypeActiveManager _costTypeActiveManager;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly IDocTypeManager _docTypeManager;

        public TravelOrderExpensesController(IMapper mapper, ITravelOrderExpenseTypeManager expenseTypeManager, ICurrencyManager currencyManager, ITravelOrderExpenseManager expenseManager, ITravelOrderCostTypeActiveManager costTypeActiveManager, ITravelOrderManager travelOrderManager, IDocTypeManager docTypeManager, IUserAuthV2Service userAuthService) : base(mapper)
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
        public ActionResult<IEnumerable<TravelOrderExpense>> GetExpenses(string acKey, int anNo)
        {
            var result = ListResult<TravelOrderExpense>(_expenseManager.Get(acKey, anNo));

            return result;
        }

        [HttpGet("{qId:int}")]
        public ActionResult<TravelOrderExpense> GetExpenseById(int qId)
        {
            return ItemResult<TravelOrderExpense>(_expenseManager.Get(qId));
        }

        [HttpPost]
        public ActionResult<TravelOrderExpense> AddExpense(TravelOrderExpense expense)
        {
            // Accounting fields are derived on the server from the cost type before saving, rather
            // than taken from the posted body.
            expense = SetExpenseDocTypeData(expense);
            var result = _expenseManager.Add(expense, UserClaimsHelper.Id(User));
            // .Value throws InvalidOperationException if Add returns no AnQId, so the add must
            // yield an id before the read-back.
            var response = _mapper.Map<TravelOrderExpense>(_expenseManager.Get(result.AnQId.Value));
            response.PriceCurrencyString = CastingHelper.DecimalToStringDb(response.PriceCurrency);

            return response;
        }

        [HttpPut("list")]
        public ActionResult<WebApiDomain.Models.SpExecResult> UpdateExpensesList(IEnumerable<TravelOrderExpense> expenseList)
        {
            // Each item is enriched separately, which means one travel order lookup and one cost
            // type lookup per expense before the single bulk update.
            var updatedExpenseList = new List<TravelOrderExpense>();
            foreach (var expense in expenseList)
            {
                var modifiedExpense = SetExpenseDocTypeData(expense);
                updatedExpenseList.Add(modifiedExpense);
            }
            var result = _expenseManager.Update(updatedExpenseList, UserClaimsHelper.Id(User));
            return Ok(result);
        }


        [HttpPut]
        public ActionResult<TravelOrderExpense> UpdateExpense(TravelOrderExpense expense)
        {
            expense = SetExpenseDocTypeData(expense);
            // The manager's update result is not used. The response comes from re-reading the
            // expense by QId.
            var result = _expenseManager.Update(expense, UserClaimsHelper.Id(User));
            var response = _mapper.Map<TravelOrderExpense>(_expenseManager.Get(expense.QId));
            response.PriceCurrencyString = CastingHelper.DecimalToStringDb(response.PriceCurrency);

            return response;
        }

        [HttpDelete("{qId:int}")]
        public ActionResult Delete(int qId)
        {
            _expenseManager.Delete(qId, UserClaimsHelper.Id(User));
            return Ok();
        }

        [HttpGet("types/{docType}")]
        public ActionResult<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string docType)
        {
            var result = ListResult<TravelOrderExpenseTypeResponse>(_expenseTypeManager.GetActive(docType));

            return result;
        }

        /// <summary>
        /// searchTerm is an optional route segment and is null when omitted. The projection keeps
        /// only type and name for lookup lists.
        /// </summary>
        [HttpGet("types-lookupitems/{docType}/{searchTerm?}")]
        public ActionResult<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypesLookupItems(string docType, string searchTerm)
        {
            var result = _costTypeActiveManager.GetByDocType(docType, searchTerm).Select(x => new TravelOrderExpenseTypeResponse
            {
                Type = x.AnType,
                Name = x.AcName,
            }).ToList();

            return result;
        }

        [HttpGet("currencies")]
        public ActionResult<IEnumerable<PaCurrency>> GetCurrencies()
        {
            var result = ListResult<PaCurrency>(_currencyManager.Get());

            return result;
        }

        /// <summary>
        /// This overload sits on a separate route from the full currency list. It returns a trimmed
        /// lookup shape filtered by searchTerm, which defaults to empty.
        /// </summary>
        [HttpGet("currencies-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<CurrenciesLookupItems>> GetCurrencies(string searchTerm = "")
        {
            var result = _currencyManager.GetLookupItems(searchTerm)
                    .Select(x => new CurrenciesLookupItems
                    {
                        Currency = x.AcCurrency,
                        Name = x.AcName,
                        Unit = x.AnUnit,
                        Code = x.AcCode,
                        PowerUnit = x.AnPowerUnit,
                    }).ToList();

            return result;
        }

        [HttpGet("fxRate")]
        public ActionResult<decimal> GetFxRate([FromQuery] FxRate model)
        {
            var result = _currencyManager.GetFxRate(model.Bank, model.Currency, model.Date);

            return result;
        }

        [HttpPost("copy-expense")]
        public ActionResult<StatusResponse> CopyExpenseToTravelOrder(CopyTravelOrderExpense data)
        {
            // Any exception from the copy is caught and reported only as a NotOk status. No
            // exception details reach the client.
            try
            {
                _expenseManager.CopyExpense(data);
                return StatusResponse.Ok();
            }
            catch (System.Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        /// <summary>
        /// Mutates and returns the same expense. The travel order and its cost type must both
        /// exist, because their properties are read without null checks.
        /// </summary>
        private TravelOrderExpense SetExpenseDocTypeData(TravelOrderExpense expense)
        {
            var travelOrder = _travelOrderManager.Get(expense.AcKey);
            var result = _costTypeActiveManager.GetCostType(expense.CostType, travelOrder.AcDocType);
            expense.AcctDB = result.AcAcctDB;
            // A blank or whitespace AcIrek falls back to "F", so Irek is never left empty by this
            // method.
            expense.Irek = string.IsNullOrWhiteSpace(result.AcIrek) ? "F" : result.AcIrek;

            return expense;
        }
    }
}
