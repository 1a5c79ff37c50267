/*
 * These HTTP GET endpoints report issued bills in several groupings and look up moves by search
 * text or document type. Most report endpoints first call PrepareSort on the request with a column
 * name, then pass the request to a manager and map the result into response contracts with
 * AutoMapper. Some mappings also carry the user's localization, read from claims, as a mapping
 * option. The detailed and per-copy reports fill the amount, VAT and total sums beside the items.
 * The two search endpoints return 404 when the manager returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WFClient;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using DocumentFormat.OpenXml.Math;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        [HttpGet]
        [Route("GetIssuedBillsDetailed")]
        public PagedResultIssuedBills<PaMoveItem> GetIssuedBillsDetailed([FromQuery] IssuedBillsDetailedRequest data)
        {
            // The sort is prepared on the request before the manager builds the query, because the
            // manager's query and the later Paginate call both read this request.
            data.PrepareSort("AdTimeIns");
            var qIssuedBilss = _theMoveItemManager.GetIssuedBillsDetailed(data);
            // TotalItems counts every row of the query, while Items holds only the page that
            // Paginate cuts out, unless TakeAll makes it take every row.
            var result = new PagedResultIssuedBills<PaMoveItem>
            {
                TotalItems = qIssuedBilss.Count(),
                Items = _mapper.Map<List<PaMoveItem>>(qIssuedBilss.Paginate(data, data.TakeAll), opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User))
            };
            
            // Author "PrometPre" sums AnPvocvatbase, and any other author sums AnPvvatbase. The ??
            // 0 turns a null sum into zero.
            result.SumAmount = (data.Author == "PrometPre" ? qIssuedBilss.Sum(s => s.AnPvocvatbase) :  qIssuedBilss.Sum(s => s.AnPvvatbase)) ?? 0;
            // Each row adds its excise plus its VAT field. A row whose VAT code has
            // AcVatcalcReceiver "T" adds only the excise. For example, excise 2 and VAT 20 give
            // 22, or 2 for a "T" code. Author picks AnPvvat or AnPvocincVat as the VAT field.
            result.SumVat = (data.Author == "PrometPre" ? qIssuedBilss.Sum(s => (s.AnPvexcise + ((s.AcVatCodeNavigation.AcVatcalcReceiver == "T") ? 0 : s.AnPvvat))) : qIssuedBilss.Sum(s => (s.AnPvexcise + ((s.AcVatCodeNavigation.AcVatcalcReceiver == "T") ? 0 : s.AnPvocincVat)))) ?? 0;
            // Rows with a "T" VAT code add value minus discount, for example 100 − 5 = 95. Other
            // rows add the for-pay field chosen by Author.
            result.SumAmountWithVat = (data.Author == "PrometPre" ? qIssuedBilss.Sum(s => (s.AcVatCodeNavigation.AcVatcalcReceiver == "T") ? s.AnPvvalue - s.AnPvdiscount : s.AnPvforPay) : qIssuedBilss.Sum(s => (s.AcVatCodeNavigation.AcVatcalcReceiver == "T") ? s.AnPvvalue - s.AnPvdiscount : s.AnPvocforPay)) ?? 0;

            return result;
        }

        [HttpGet]
        [Route("GetIssuedBillsByItems")]
        public PagedResultIssuedBills<IssuedBillsByItemsResponse> GetIssuedBillsByItems([FromQuery] IssuedBillsDetailedRequest data)
        {
            data.PrepareSort("Name");
            var qIssuedBillsByItems = _theMoveManager.GetIssuedBillsByItems(data);
            // The manager's result is mapped as a whole, so totals and sums come from the manager
            // rather than being computed here.
            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByItemsResponse>>(qIssuedBillsByItems);
        }
        
        [HttpGet]
        [Route("GetIssuedBillsByCategory")]
        public PagedResultIssuedBills<IssuedBillsByCategoryResponse> GetIssuedBillsByCategory([FromQuery] IssuedBillsByCategoryRequest data)
        {
            data.PrepareSort("Category");
            var qIssuedbillsByCategory = _theMoveManager.GetIssuedBillsByCategory(data);
            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByCategoryResponse>>(qIssuedbillsByCategory);
        }
        
        [HttpGet]
        [Route("GetIssuedBillsByClerk")]
        public PagedResultIssuedBills<IssuedBillsByClerkResponse> GetIssuedBillsByClerk([FromQuery] IssuedBillsByClerkRequest data)
        {
            // Any exception from sorting or the manager is logged with the user name, the domain
            // and the request serialized as JSON. The endpoint then returns null instead of
            // throwing, which ASP.NET Core sends as 204 No Content by default.
            try
            {
                data.PrepareSort("ClerkName");
                var qIssuedbillsByClerk = _theMoveManager.GetIssuedBillsByClerk(data);

                // The manager already returns the response type, so no mapping is applied.
                return qIssuedbillsByClerk;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.GetIssuedBillsByClerk",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = NLog.LogLevel.Error.Ordinal,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),
                });
                return null;
            }
        }
        
        [HttpGet]
        [Route("GetIssuedBillsByPaymentMethod")]
        public PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse> GetIssuedBillsByPaymentMethod([FromQuery] IssuedBillsByPaymentMethodRequest data)
        {
            data.PrepareSort("PaymentMethod");
            var qIssuedbillsByClerk = _theMoveManager.GetIssuedBillsByMethodType(data);
            return _mapper.Map<PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse>>(qIssuedbillsByClerk);
        }
        
        [HttpGet]
        [Route("GetIssuedBillsChronologicallyByCopiesWithFiscNum")]
        public PagedResultIssuedBills<PaBillsChronologicallyByCopies> GetIssuedBillsChronologicallyByCopiesWithFiscNum([FromQuery] IssuedBillsDetailedRequest data)
        {
            // The sums come from a separate manager query, not from the rows built below. This
            // endpoint does not call PrepareSort.
            var statsToReturn = _theMoveManager.GetIssuedBillsChronologicallyByCopiesWithFiscNumStats(data);
            
            // The projection targets an intermediate type that carries the list of fiscal print
            // copy dates for each bill.
            var q = _mapper.ProjectTo<PaBillsChronologicallyByCopiesInt>(_theMoveManager.GetIssuedBillsChronologicallyByCopiesWithFiscNum(data));
            var q2 = new List<PaBillsChronologicallyByCopies>();
            
            // Each bill yields one row for itself, then one row for each copy. Copy rows get
            // CopyDate and a CopyNum numbered from 1, and i restarts for every bill. For example,
            // a bill with two copies gives three rows: the bill, copy 1 and copy 2.
            foreach (var item in q)
            {
                var i = 0;
                q2.Add(_mapper.Map<PaBillsChronologicallyByCopies>(item, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User)));
                foreach (var cpObj in item.FiscalPrintCopies)
                {
                    var obj = _mapper.Map<PaBillsChronologicallyByCopies>(item, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));
                    obj.CopyDate = cpObj;
                    obj.CopyNum = ++i;
                    q2.Add(obj);
                }
            }

            // TotalItems counts bills, not the expanded rows, so Items can be longer than
            // TotalItems.
            var test = new PagedResultIssuedBills<PaBillsChronologicallyByCopies>
            {
                TotalItems = q.Count(),
                Items = q2
            };

            test.SumAmount = statsToReturn.SumAmount;
            test.SumAmountWithVat = statsToReturn.SumAmountWithVat;
            test.SumVat = statsToReturn.SumVat;

            return test;
        }
        
        [HttpGet]
        [Route("GetUnconfirmedIssuedBills")]
        public PagedResultIssuedBills<PaUnconfirmedBills> GetUnconfirmedIssuedBills([FromQuery] PaMoveListRequest data)
        {
            // Sorting is prepared with "FiscalDate" before the manager reads the request.
            data.PrepareSort("FiscalDate");
            var qIssuedbillsByClerk = _theMoveManager.GetUnconfirmedIssuedBills(data);

            return _mapper.Map<PagedResultIssuedBills<PaUnconfirmedBills>>(qIssuedbillsByClerk);
        }
        
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaMove>> GetFiltered(string search = "")
        {
            // When the optional route segment is missing, search is the empty string. Only a null
            // result gives 404, so an empty collection is still mapped and returned.
            var moves = _theMoveManager.GetFiltered(search);

            if (moves != null)
                return _mapper.Map<List<PaMove>>(moves);
            
            return NotFound();
        }
        
        [HttpGet]
        [Route("GetFilteredCancelInvoices/{moveType}/{search?}")]
        public ActionResult<IEnumerable<PaCancelInvoiceData>> GetFilteredCancelInvoices(string moveType, string search = "")
        {
            // The moveType route value is passed to the manager together with the search text.
            var moves = _theMoveManager.GetFilteredForCancel(search, moveType);

            if (moves != null)
                return _mapper.Map<List<PaCancelInvoiceData>>(moves);
            
            return NotFound();
        }
      
        [HttpGet]
        [Route("GetMovesForDocType/{docType}")]
        public List<PaMove> GetMovesForDocType(string docType)
        {
            // The user's localization is passed as a mapping item, so mapping profiles can produce
            // localized values.
            return _mapper.Map<List<PaMove>>(_theMoveManager.GetMovesForDocType(docType), opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));
        }
        
        [HttpGet]
        [Route("GetFilteredMovesForDocType/{docType}/{search?}")]
        public List<PaMove> GetFilteredMovesForDocType(string docType, string search = "")
        {
            // This works like GetMovesForDocType, with the search text from the optional route
            // segment passed on for filtering.
            return _mapper.Map<List<PaMove>>(_theMoveManager.GetFilteredMovesForDocType(docType, search), opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));
        }
    }
}
