/*
 * Builds the back office's stock, stock card and serial-number reports from data held by the
 * Pantheon web API, and passes the current user's Pantheon token on every remote call. StockPdf
 * and StockCardPdf fetch every matching row, fill a view model with company text and decimal
 * places from the system parameters, and render the PDF in this process. StockCardPrint,
 * StockPrint and SerialNumbersPrint have the remote client render the document instead. They
 * return its bytes as a base64 JSON string, or the whole result object when it carries an error.
 * SerialNumbersData serves one DataTables grid response, and StockRecalc returns mapped
 * recalculation results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.PdfReports;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {
        /// <summary>
        /// Izvestaj Stanja po PDF-u
        /// </summary>
        /// <param name="filterModel"></param>
        /// <returns></returns>
        public async Task<ActionResult> StockPdf(StockGridFilterModel filterModel)
        {
            // The system parameters give the company header text and the decimal places used for
            // prices, values and quantities in the generated PDF.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            // The helper merges grid filtering data from the current Request into the mapped
            // request. TakeAll is set after that call, so its value replaces anything the helper
            // put there.
            var stockRequest = DataTablesHelper.SetFilteringData(Mapper.Map<StockRequest>(filterModel), Request);
            stockRequest.TakeAll = true;

            var pagedResponse = await _pantheonApiTheSetItemClient.Stock(CurrentUser.PantheonWebApiToken, stockRequest);

            // When no item types were chosen, the report header lists every type id that isn't
            // null or empty, joined with ", ". For example, ids "A", "" and "B" give "A, B". The
            // stock request was already built at this point, so this changes only the header text
            // and not which rows are returned.
            if (string.IsNullOrEmpty(filterModel.SetOfItem))
            {
                var itemTypeIdent = (await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken)).Where(x => !string.IsNullOrEmpty(x.Id)).Select(s => s.Id);
                filterModel.SetOfItem = string.Join(", ", itemTypeIdent.ToList());
            }

            // DateFrom is the current time rather than a filter value, unlike StockCardPdf, which
            // passes the filter's DateFrom and DateTo.
            var fileContents = StockReport.Generate(new StockReportViewModel()
            {
                Items = pagedResponse.Items.ToList(),
                CompanyData = sysParam.AcCompanyPrtTextA,
                User = _authInfo.DisplayName(),
                ItemTypes = filterModel.SetOfItem,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,

                DateFrom = DateTime.Now,
                Warehouse = filterModel.Warehouse,
                Ident = filterModel.Ident,
                Subject = filterModel.Subject,
            });

            // A null from the generator makes the action return null, which ASP.NET MVC turns into
            // an empty result.
            if (fileContents == null)
            {
                return null;
            }

            var result = new FileContentResult(fileContents, "application/pdf");
      
            // The header is added only when a Response object exists. The file is returned either
            // way, named with the day_month_year pattern and set to display inline.
            if (Response != null)
            {
                Response.Headers.Add("Content-Disposition", $"inline; filename=Stock_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");
            }

            return result;
        }


         /// <summary>
         /// Runs the same stock query as StockPdf with TakeAll and returns the row count. It
         /// returns null instead of zero when there are no rows.
         /// </summary>
         public async Task<int?> StockPdfHasItems(StockGridFilterModel filterModel)
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var stockRequest = DataTablesHelper.SetFilteringData(Mapper.Map<StockRequest>(filterModel), Request);
            stockRequest.TakeAll = true;

            var pagedResponse = await _pantheonApiTheSetItemClient.Stock(CurrentUser.PantheonWebApiToken, stockRequest);
            
            // Count() enumerates Items, and the enumeration runs again on the return line below.
            if(pagedResponse.Items.Count() < 1){
                return null;
            }

            return pagedResponse.Items.Count();
        }


        /// <summary>
        /// Izvestaj Kartice stanja po PDF-u
        /// </summary>
        /// <param name="filterModel"></param>
        /// <returns></returns>
        public async Task<ActionResult> StockCardPdf(StockGridFilterModel filterModel) 
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var stockRequest = DataTablesHelper.SetFilteringData(Mapper.Map<StockRequest>(filterModel), Request);
            stockRequest.TakeAll = true;

            // Uses the StockCard endpoint with the same filtered TakeAll request, so rows come
            // from that endpoint instead of Stock.
            var pagedResponse = await _pantheonApiTheSetItemClient.StockCard(CurrentUser.PantheonWebApiToken, stockRequest);

            if (string.IsNullOrEmpty(filterModel.SetOfItem))
            {
                var itemTypeIdent = (await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken)).Where(x => !string.IsNullOrEmpty(x.Id)).Select(s => s.Id);
                filterModel.SetOfItem = string.Join(", ", itemTypeIdent.ToList());
            }

            var fileContents = StockCardReport.Generate(new StockCardReportViewModel()
            {
                Items = pagedResponse.Items.ToList(),
                CompanyData = sysParam.AcCompanyPrtTextA,
                User = _authInfo.DisplayName(),
                ItemTypes = filterModel.SetOfItem,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,

                DateFrom = filterModel.DateFrom,
                DateTo = filterModel.DateTo,
                Warehouse = filterModel.Warehouse,
                Ident = filterModel.Ident,
                Subject = filterModel.Subject,
            });

            if (fileContents == null)
            {
                return null;
            }

            var result = new FileContentResult(fileContents, "application/pdf");

            if (Response != null)
            {
                Response.Headers.Add("Content-Disposition", $"inline; filename=StockCard_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");
            }

            return result;
        }


        /// <summary>
        /// Printanje izvestaja Kartice stanja na lokacijama
        /// </summary>
        /// <returns></returns>
        public async Task<ActionResult> StockCardPrint(StockGridFilterModel filterModel)
        {
            // Rendering is done by the remote client. The filter is mapped to StockCardPrintModel,
            // while StockPrint and SerialNumbersPrint map it to StockPrintModel.
            var result = await _pantheonApiTheSetItemClient.StockCardPrint(CurrentUser.PantheonWebApiToken,
                Mapper.Map<StockCardPrintModel>(filterModel));

            // A null result from the client gives an empty response.
            if (result == null)
                return null;

            // An empty Error means success. The PDF bytes in Stream are sent as a base64 string
            // inside JSON. MaxJsonLength is raised to Int32.MaxValue because the serializer's
            // default limit would reject large documents.
            if (string.IsNullOrEmpty(result.Error))
            {
                if (Response != null)
                {
                    Response.Headers.Add("Content-Disposition", $"inline; filename=StockCard_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");
                }

                return new JsonResult()
                {
                    Data = Convert.ToBase64String(result.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            // When Error is set, the whole result object is serialized, so the caller receives the
            // error text instead of a document.
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Printanje izvestaja Stanje na lokacijama
        /// </summary>
        /// <returns></returns>
        public async Task<ActionResult> StockPrint(StockGridFilterModel filterModel)
        {
            // Follows the same pattern as StockCardPrint. The filter is mapped to StockPrintModel
            // and sent to the StockPrint endpoint.
            var result = await _pantheonApiTheSetItemClient.StockPrint(CurrentUser.PantheonWebApiToken,
                Mapper.Map<StockPrintModel>(filterModel));

            if (result == null)
                return null;

            // Success is decided by an empty Error, as in StockCardPrint. The file name uses the
            // Stock_ prefix.
            if (string.IsNullOrEmpty(result.Error))
            {
                if (Response != null)
                {
                    Response.Headers.Add("Content-Disposition", $"inline; filename=Stock_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");
                }

                return new JsonResult()
                {
                    Data = Convert.ToBase64String(result.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Izvestaj Serijskih brojeva po tabeli
        /// </summary>
        /// <param name="filterModel"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> SerialNumbersData(StockGridFilterModel filterModel)
        {
            // TakeAll is left as the mapper and helper set it, unlike the PDF actions, which force
            // it to true.
            var stockRequest = DataTablesHelper.SetFilteringData(Mapper.Map<StockRequest>(filterModel), Request);
            var pagedResponse = await _pantheonApiTheSetItemClient.StockSerialNumbers(CurrentUser.PantheonWebApiToken, stockRequest);

            // The extension builds the DataTables response from the paged result and the filter
            // model. DenyGet rejects serialization for GET requests, which matches the HttpPost
            // attribute.
            var response = pagedResponse.GenerateDataTablesResponse(filterModel);
            return Json(response, JsonRequestBehavior.DenyGet);
        }


        /// <summary>
        /// Printanje izvestaja SerialNumbers
        /// </summary>
        /// <returns></returns>

        public async Task<ActionResult> SerialNumbersPrint(StockGridFilterModel filterModel)
        {
            
            // Reuses the StockPrintModel mapping from StockPrint but calls the serial-number print
            // endpoint.
            var result = await _pantheonApiTheSetItemClient.SerialNumbersPrint(CurrentUser.PantheonWebApiToken, Mapper.Map<StockPrintModel>(filterModel));

            if (result == null)
                return null;

            // Follows the same success and error split as the other print actions, with the
            // SerialNumbers_ file name prefix.
            if (string.IsNullOrEmpty(result.Error))
            {
                if (Response != null)
                {
                    Response.Headers.Add("Content-Disposition", $"inline; filename=SerialNumbers_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");
                }
                return new JsonResult()
                {
                    Data = Convert.ToBase64String(result.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the recalculation request to the client unchanged and maps the returned items to
        /// a list of StockRecalcResponseViewModel. The list is returned as JSON on POST only.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> StockRecalc(StockRecalcRequest data)
        {
            var result = await _pantheonApiTheSetItemClient.StockRecalc(CurrentUser.PantheonWebApiToken, data);

            var modelItems = Mapper.Map<List<StockRecalcResponseViewModel>>(result);
            return Json(modelItems, JsonRequestBehavior.DenyGet);
        }
    }
}
