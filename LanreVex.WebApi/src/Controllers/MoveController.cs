/*
 * Serves HTTP GET endpoints for moves: reports of issued bills in several groupings, and filtered
 * move lists. Each report endpoint first sets the request's sort, then asks a manager for the data
 * and maps the result with AutoMapper, usually passing the caller's localization as a mapping
 * option. The detailed report works out its totals in the controller from the manager's query. The
 * copies report takes its totals from a separate stats call and expands each bill into one row per
 * fiscal print copy. The clerk report logs any failure and returns null instead of throwing.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;

namespace LanreVex.WebApi.Controllers
{

    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Издадени фактури и протоколи с детайлно описание
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsDetailed")]
        public PagedResultIssuedBills<PaMoveItem> GetIssuedBillsDetailed([FromQuery] IssuedBillsDetailedRequest data)
        {
            // The sort is prepared before the manager builds the query, with "AdTimeIns" as the
            // column name.
            data.PrepareSort("AdTimeIns");

            var moveItemQuery = _theMoveItemManager.GetIssuedBillsDetailed(data);

            // TotalItems counts the whole query, while Items holds only the page chosen by
            // Paginate (data.TakeAll is passed to it). The sums below also use moveItemQuery and
            // not the page, so they cover every matching row.
            var retVal = new PagedResultIssuedBills<PaMoveItem>
            {
                TotalItems = moveItemQuery.Count(),

                Items = _mapper.Map<List<PaMoveItem>>(
                    moveItemQuery.Paginate(data, data.TakeAll),
                    opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); })
            };

            // The comparison with "PrometPre" is an exact, case-sensitive string match. On a match
            // the Pvoc* columns are summed, and otherwise the Pv* columns.
            retVal.SumAmount = data.Author == "PrometPre"
                ? moveItemQuery.Sum(s => s.AnPvocvatbase)
                : moveItemQuery.Sum(s => s.AnPvvatbase);

            // VAT total is excise plus VAT. Rows whose VAT code has AcVatcalcReceiver "T" add only
            // their excise. Example: excise 2 and VAT 20 give 2 for a "T" row and 22 for any other
            // row.
            retVal.SumVat = data.Author == "PrometPre"
                ? moveItemQuery.Sum(ss => ss.AnPvexcise + (ss.AcVatCodeNavigation.AcVatcalcReceiver == "T" ? 0 : ss.AnPvocincVat))
                : moveItemQuery.Sum(ss => ss.AnPvexcise + (ss.AcVatCodeNavigation.AcVatcalcReceiver == "T" ? 0 : ss.AnPvvat));

            // For "T" rows the amount with VAT is value minus discount instead of the for-pay
            // column. For example, value 100 with discount 10 adds 90.
            retVal.SumAmountWithVat = data.Author == "PrometPre"
                ? moveItemQuery.Sum(ss => ss.AcVatCodeNavigation.AcVatcalcReceiver == "T" ?
                                          ss.AnPvvalue - ss.AnPvdiscount :
                                          ss.AnPvocforPay)
                : moveItemQuery.Sum(ss => ss.AcVatCodeNavigation.AcVatcalcReceiver == "T" ?
                                          ss.AnPvvalue - ss.AnPvdiscount :
                                          ss.AnPvforPay);

            return retVal;
        }

        /// <summary>
        /// Издадени фактури и протоколи по артикли
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsByItems")]
        public PagedResultIssuedBills<IssuedBillsByItemsResponse> GetIssuedBillsByItems([FromQuery] IssuedBillsDetailedRequest data)
        {
            data.PrepareSort("Name");

            // The manager's result is mapped whole into the paged response, so paging and totals
            // come from the manager and are not computed here.
            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByItemsResponse>>(_theMoveManager.GetIssuedBillsByItems(data));
        }

        /// <summary>
        /// Издадени фактури и протоколи по категории артикли
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsByCategory")]
        public PagedResultIssuedBills<IssuedBillsByCategoryResponse> GetIssuedBillsByCategory([FromQuery] IssuedBillsByCategoryRequest data)
        {
            data.PrepareSort("Category");

            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByCategoryResponse>>(_theMoveManager.GetIssuedBillsByCategory(data));
        }

        /// <summary>
        /// Издадени фактури и протоколи по клиенти
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsByClerk")]
        public PagedResultIssuedBills<IssuedBillsByClerkResponse> GetIssuedBillsByClerk([FromQuery] IssuedBillsByClerkRequest data)
        {
            try
            {
                data.PrepareSort("ClerkName");

                // Unlike the other reports, the manager's result is returned as it is, with no
                // mapping.
                return _theMoveManager.GetIssuedBillsByClerk(data);
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.GetIssuedBillsByClerk",
                    Area = LogAreas.Frontend,
                    Domain = User.Domain(),
                    LogLevel = (byte)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = MethodResultStatus.Fault,
                    UserName = User.Username()
                });
                
                // Any exception is logged with the serialized request, the domain and the user,
                // and then null is returned, which ASP.NET Core sends as an empty 204 response by
                // default.
                return null;
            }
        }

        /// <summary>
        /// Издадени фактури и протоколи по начин на плащане
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsByPaymentMethod")]
        public PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse> GetIssuedBillsByPaymentMethod([FromQuery] IssuedBillsByPaymentMethodRequest data)
        {
            data.PrepareSort("PaymentMethod");

            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse>>(_theMoveManager.GetIssuedBillsByMethodType(data));
        }

        /// <summary>
        /// Издадени фактури и протоколи хронологично по копия
        /// </summary>
        [HttpGet]
        [Route("GetIssuedBillsChronologicallyByCopiesWithFiscNum")]
        public PagedResultIssuedBills<PaBillsChronologicallyByCopies> GetIssuedBillsChronologicallyByCopiesWithFiscNum([FromQuery] IssuedBillsDetailedRequest data)
        {
            // Totals come from this separate stats query, not from the rows built below.
            var stats = _theMoveManager.GetIssuedBillsChronologicallyByCopiesWithFiscNumStats(data);

            // ProjectTo turns the manager's query into the intermediate type that carries the list
            // of FiscalPrintCopies dates.
            var retVal = _mapper.ProjectTo<PaBillsChronologicallyByCopiesInt>(_theMoveManager.GetIssuedBillsChronologicallyByCopiesWithFiscNum(data));

            var response = new List<PaBillsChronologicallyByCopies>();

            foreach (var item in retVal)
            {
                // copyNum restarts for each bill, so copies are numbered 1, 2, … within each bill.
                var copyNum = 0;

                // The bill's own row is added first, without CopyDate or CopyNum. Each copy date
                // then adds another mapped row. Example: a bill with two copy dates yields three
                // rows: the original, copy 1 and copy 2.
                response.Add(_mapper.Map<PaBillsChronologicallyByCopies>(item, opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); }));

                foreach (var copy in item.FiscalPrintCopies)
                {
                    var itemToAdd = _mapper.Map<PaBillsChronologicallyByCopies>(item, opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); });

                    itemToAdd.CopyDate = copy;
                    itemToAdd.CopyNum = ++copyNum;

                    response.Add(itemToAdd);
                }
            }

            // TotalItems counts bills, not the expanded rows, so the example above counts 1 while
            // Items holds 3. Count() enumerates retVal a second time.
            var retValFinal = new PagedResultIssuedBills<PaBillsChronologicallyByCopies>
            {
                TotalItems = retVal.Count(),
                Items = response
            };

            retValFinal.SumAmount = stats.SumAmount;
            retValFinal.SumAmountWithVat = stats.SumAmountWithVat;
            retValFinal.SumVat = stats.SumVat;

            return retValFinal;
        }

        /// <summary>
        /// Неотчетени бележки за продажба
        /// </summary>
        [HttpGet]
        [Route("GetUnconfirmedIssuedBills")]
        public PagedResultIssuedBills<PaUnconfirmedBills> GetUnconfirmedIssuedBills([FromQuery] PaMoveListRequest data)
        {
            data.PrepareSort("FiscalDate");

            return _mapper.Map<PagedResultIssuedBills<PaUnconfirmedBills>>(_theMoveManager.GetUnconfirmedIssuedBills(data));
        }

        /// <summary>
        /// search is an optional route segment that defaults to "". A null result from the manager
        /// gives 404, while an empty list is returned as an empty 200 result.
        /// </summary>
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaMove>> GetFiltered(string search = "")
        {
            var moves = _theMoveManager.GetFiltered(search);

            if (moves != null)
            {
                return _mapper.Map<List<PaMove>>(moves, opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); });
            }

            return  NotFound();
        }

        /// <summary>
        /// moveType is required in the route. Note that the manager takes search first and moveType
        /// second, and this mapping passes no localization option.
        /// </summary>
        [HttpGet]
        [Route("GetFilteredCancelInvoices/{moveType}/{search?}")]
        public ActionResult<IEnumerable<PaCancelInvoiceData>> GetFilteredCancelInvoices(string moveType, string search = "")
        {
            var moves = _theMoveManager.GetFilteredForCancel(search, moveType);

            if (moves != null)
            {
                return _mapper.Map<List<PaCancelInvoiceData>>(moves);
            }

            return NotFound();
        }

        /// <summary>
        /// The manager's result is mapped with no null check, unlike the GetFiltered endpoints.
        /// </summary>
        [HttpGet]
        [Route("GetMovesForDocType/{docType}")]
        public List<PaMove> GetMovesForDocType(string docType)
        {
            return _mapper.Map<List<PaMove>>(_theMoveManager.GetMovesForDocType(docType),
                                             opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); });
        }

        /// <summary>
        /// search defaults to "" when the route segment is left out, and it is passed on together
        /// with docType.
        /// </summary>
        [HttpGet]
        [Route("GetFilteredMovesForDocType/{docType}/{search?}")]
        public List<PaMove> GetFilteredMovesForDocType(string docType, string search = "")
        {
            return _mapper.Map<List<PaMove>>(_theMoveManager.GetFilteredMovesForDocType(docType, search),
                                             opt => { opt.Items[AutomapperOptVariables.Localization] = User.Localization(); });
        }
    }

}
