/*
 * Serves the back-office issued-bill reports through three kinds of action. Page actions render a
 * list view only when the request carries a referrer. POST data actions turn a grid filter into a
 * service request and return a JSON grid page with amount, VAT and total sums. Export actions ask
 * for every matching row and stream them as a spreadsheet. Grid and export for one report use the
 * same Pantheon move client call with the current user's token. Each export then fetches company
 * settings and fills the ExcelReport in a fixed order: company data, date range, an optional
 * number format, headers, and finally the mapped rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models.Reports;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.Contracts.DataContracts.Reports;
using LanreVex_Data.Localizations;
using LanreVex.DataModel;
using LanreVex.BackOffice.Models;
using Microsoft.Owin.Security;
using LanreVex.Base;
using LanreVex.BackOffice.Attributes;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {

        #region izdane spec
        /// <summary>
        /// Sets TakeAll = true so the service is asked for every matching row rather than one grid
        /// page. Start and Length are still passed through as the filter holds them. When Author is
        /// "PrometPre", the layout, title and export type all switch to the received-bills form.
        /// </summary>
        public async Task<FileResult> IssuedBillsDetailedExport(IssuedBillsDetailedFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsDetailedAsync(CurrentUser.PantheonWebApiToken, new IssuedBillsDetailedRequest
            {
                Start = filter.Start,
                Length = filter.Length,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType,
                SubjectId = filter.SubjectId,
                ProductId = filter.ProductId,
                TakeAll = true,
                Author = filter.Author
            });

            // For the "PrometPre" author, each item's TotalPrice, TotalPriceWithVAT and VATPrice
            // are overwritten with their RB counterparts, and the move's ReceiverId with its
            // IssuerId. This must happen before the Mapper.Map calls below, because mapping reads
            // these fields as they stand at that point, so the exported prices and party come from
            // the replaced values.
            if (filter.Author == "PrometPre")
            {
                bills.Items.ToList().ForEach(x => {
                    x.TotalPrice = x.TotalPriceRB;
                    x.TotalPriceWithVAT = x.TotalPriceWithVATRB;
                    x.VATPrice = x.VATPriceRB;
                    x.PaMove.ReceiverId = x.PaMove.IssuerId;
                });
            }

            // The caption is the received-bills one for "PrometPre" and the issued-bills one
            // otherwise. Company settings come from a second service call, made after the bills
            // have been fetched.
            var excel = new ExcelReport(_authInfo, 
                filter.Author == "PrometPre" ? Localizer.Loc.ReceivedBillsDetailed : Localizer.Loc.IssuedBillsDetailed, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            // The Date column is column 3 in the issued-bills layout below and column 2 in the
            // received-bills one, whose empty first title is skipped. If columns are added
            // before it or reordered, this index has to move with it.
            excel.AddCustomNumberFormat(filter.Author == "PrometPre" ? 2 : 3, Localizer.Loc.DateFormat);
            // Both branches give thirteen titles. For "PrometPre" the first title is an empty
            // string and the party column reads Supplier instead of Buyer; all other titles are
            // shared. Only the titles are set here, so the row values come entirely from the
            // export type chosen below.
            excel.AddHeaders(new List<string> { filter.Author != "PrometPre" ? Localizer.Loc.FiscNumber : "", Localizer.Loc.Number, Localizer.Loc.Date, filter.Author != "PrometPre" ? Localizer.Loc.Buyer : Localizer.Loc.Supplier, Localizer.Loc.Ident,
                                            Localizer.Loc.Title, Localizer.Loc.Quantity, Localizer.Loc.MeasUnit, Localizer.Loc.ForPayment, Localizer.Loc.Discount,
                                            Localizer.Loc.RebatePercent, Localizer.Loc.VATPercent, Localizer.Loc.TotalTax });
            // "PrometPre" rows map to IssuedBillsDetailedExportData, whose name lacks the
            // fiscal-number part and which goes with the empty first title. All other authors get
            // IssuedBillsDetailedWithFiscNumExportData.
            if (filter.Author == "PrometPre")
            {
                return File(
                    excel.GetDocumentStream(Mapper.Map<List<IssuedBillsDetailedExportData>>(bills.Items)),
                    excel.ContentType, excel.FileName);
            }

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsDetailedWithFiscNumExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        }
        #endregion

        /// <summary>
        /// Opens the by-items page only when the browser sent a referrer. A request typed straight
        /// into the address bar has no referrer and is redirected to Reports/Index. The other page
        /// actions in this class apply the same guard.
        /// </summary>
        public ActionResult IssuedBillsByItems()
        {
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            return View(new IssuedBillsListViewModel<IssuedBillsByItemsFilterModel>());
        }

        /// <summary>
        /// Maps the by-items filter model into IssuedBillsDetailedRequest, the same request type
        /// the detailed export uses. SetFilteringData then combines it with values read from the
        /// current Request before the service call.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> IssuedBillsByItemsData(IssuedBillsByItemsFilterModel filterModel)
        {
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsDetailedRequest>(filterModel), Request);

            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByItemsAsync(CurrentUser.PantheonWebApiToken, filter);
            // Passes the three service sums as a tuple in the order amount, VAT, amount with VAT,
            // together with the response and the filter model. AllowGet lets the JSON be written
            // for GET, although the HttpPost attribute limits the action to POST.
            DataTablesResponse<IssuedBillsByItemsData> response = DataTablesHelper.GenerateDataTablesResponse<IssuedBillsByItemsResponse, IssuedBillsByItemsData>(
                bills, filterModel, (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike the detailed export, no SubjectId is sent. Only the date range, document type,
        /// product and author narrow these rows.
        /// </summary>
        public async Task<FileResult> IssuedBillsByItemsExport(IssuedBillsByItemsFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByItemsAsync(CurrentUser.PantheonWebApiToken, new IssuedBillsDetailedRequest
            {
                Start = filter.Start,
                Length = filter.Length,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType,
                ProductId = filter.ProductId,
                TakeAll = true,
                Author = filter.Author
            });

            var excel = new ExcelReport(_authInfo, 
                filter.Author == "PrometPre" ? Localizer.Loc.ReceivedBillsByItems : Localizer.Loc.IssuedBillsByItems, 
                await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            // Sets four titles: ident, quantity, and the values without and with tax. No custom
            // number format is added here, unlike the two exports that format a date column.
            excel.AddHeaders(new List<string> { Localizer.Loc.Ident, Localizer.Loc.Quantity, Localizer.Loc.ValueWithoutTax, Localizer.Loc.ValueWithTax });

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsByItemsExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        }

        #region izdane borderau
        /// <summary>
        /// Only renders the page; its grid rows and file come from IssuedBillsByCategoriesData and
        /// IssuedBillsByCategoriesExport further down.
        /// </summary>
        public ActionResult IssuedBillsByCategories()
        {
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            return View(new IssuedBillsListViewModel<IssuedBillsByCategoriesFilterModel>());
        }
        #endregion

        #region Izdane Pregledi
        public ActionResult IssuedBillsByCashiers()
        {
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            return View(new IssuedBillsListViewModel<IssuedBillsByCashiersFilterModel>());
        }

        [HttpPost]
        public async Task<JsonResult> IssuedBillsByCashiersData(IssuedBillsByCashiersFilterModel filterModel)
        {
            // The cashier filter maps to IssuedBillsByClerkRequest, and the service call is named
            // for clerks; the export below carries the chosen cashier in ClerkId.
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsByClerkRequest>(filterModel), Request);

            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByClerkAsync(CurrentUser.PantheonWebApiToken, filter);
            DataTablesResponse<IssuedBillsByCashiersData> response = DataTablesHelper.GenerateDataTablesResponse<IssuedBillsByClerkResponse, IssuedBillsByCashiersData>(
                bills, filterModel, (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Uses the BillsByCashiers caption for every author. The detailed and by-items exports
        /// instead switch captions on "PrometPre".
        /// </summary>
        public async Task<FileResult> IssuedBillsByCashiersExport(IssuedBillsByCashiersFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByClerkAsync(CurrentUser.PantheonWebApiToken, new IssuedBillsByClerkRequest
            {
                Start = filter.Start,
                Length = filter.Length,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType,
                ClerkId = filter.ClerkId,
                TakeAll = true,
                Author = filter.Author
            });

            var excel = new ExcelReport(_authInfo, Localizer.Loc.BillsByCashiers, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            excel.AddHeaders(new List<string> { Localizer.Loc.Cashier, Localizer.Loc.Quantity, Localizer.Loc.ValueWithoutTax, Localizer.Loc.ValueWithTax });

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsByCashiersExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        }
        #endregion

        #region Izdane specifikacije

        [HttpPost]
        public async Task<JsonResult> IssuedBillsByCategoriesData(IssuedBillsByCategoriesFilterModel filterModel)
        {
            // The category grid maps to IssuedBillsByCategoryRequest and hands on the sums in the
            // same amount, VAT and total order as the other grids.
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsByCategoryRequest>(filterModel), Request);

            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByCategoryAsync(CurrentUser.PantheonWebApiToken, filter);
            DataTablesResponse<IssuedBillsByCategoriesData> response = DataTablesHelper.GenerateDataTablesResponse<IssuedBillsByCategoryResponse, IssuedBillsByCategoriesData>(
                bills, filterModel, (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Besides date range, document type and author, CategoryId is the only filter sent, so
        /// rows are narrowed by category alone.
        /// </summary>
        public async Task<FileResult> IssuedBillsByCategoriesExport(IssuedBillsByCategoriesFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByCategoryAsync(CurrentUser.PantheonWebApiToken, new IssuedBillsByCategoryRequest
            {
                Start = filter.Start,
                Length = filter.Length,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType,
                CategoryId = filter.CategoryId,
                TakeAll = true,
                Author = filter.Author
            });

            var excel = new ExcelReport(_authInfo, Localizer.Loc.IssuedBillsByCategories, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            excel.AddHeaders(new List<string> { Localizer.Loc.Category, Localizer.Loc.Quantity, Localizer.Loc.ValueWithoutTax, Localizer.Loc.ValueWithTax });

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsByCategoriesExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        }
        #endregion

        public ActionResult IssuedBillsByPaymentMethods()
        {
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            return View(new IssuedBillsListViewModel<IssuedBillsByPaymentMethodFilterModel>());
        }

        [HttpPost]
        public async Task<JsonResult> IssuedBillsByPaymentMethodsData(IssuedBillsByPaymentMethodFilterModel filterModel)
        {
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsByPaymentMethodRequest>(filterModel), Request);

            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByPaymentMethodAsync(CurrentUser.PantheonWebApiToken, filter);
            DataTablesResponse<IssuedBillsByPaymentMethodData> response = DataTablesHelper.GenerateDataTablesResponse<IssuedBillsByPaymentMethodResponse, IssuedBillsByPaymentMethodData>(
                bills, filterModel, (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The action name uses the singular PaymentMethod, while the page and data actions use
        /// PaymentMethods, so links to this export must use the singular form.
        /// </summary>
        public async Task<FileResult> IssuedBillsByPaymentMethodExport(IssuedBillsByPaymentMethodFilterModel filter)
        {
            // This export maps the whole filter through AutoMapper and then sets TakeAll = true,
            // so the paging values the filter carries do not limit the file.
            var request = AutoMapper.Mapper.Map<IssuedBillsByPaymentMethodRequest>(filter);
            request.TakeAll = true;
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsByPaymentMethodAsync(CurrentUser.PantheonWebApiToken, request);

            var excel = new ExcelReport(_authInfo, Localizer.Loc.IssuedBillsByPaymentMethods, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            // Takes the sheet's date range from the filter model rather than from the mapped
            // request.
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            excel.AddHeaders(new List<string> { Localizer.Loc.PaymentMethod, Localizer.Loc.Quantity, Localizer.Loc.ValueWithoutTax, Localizer.Loc.ValueWithTax });

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsByPaymentMethodExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        }

        #region izdane protokol
        /// <summary>
        /// Calls for the set parameters before the referrer check, so that call is made even when
        /// the action then redirects. Its OurCompIsName2 value seeds the page's filter, so the view
        /// starts with this flag taken from the service.
        /// </summary>
        public async Task<ActionResult> IssuedBillsChronologicallyByCopiesWithFisc()
        {
            var param = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            var filter = new IssuedBillsDetailedFilterModel()
            {
                OurCompIsName2 = param.OurCompIsName2
            };
            return View(new IssuedBillsListViewModel<IssuedBillsDetailedFilterModel>() { Filter = filter });
        }

        [HttpPost]
        public async Task<JsonResult> IssuedBillsChronologicallyByCopiesWithFiscData(IssuedBillsDetailedFilterModel filterModel)
        {
            // Uses the same IssuedBillsDetailedRequest mapping as the by-items grid but a
            // different service call. Rows come back as PaBillsChronologicallyByCopies and are
            // shaped into IssuedBillsChronologicallyByCopiesGridData.
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsDetailedRequest>(filterModel), Request);

            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync(CurrentUser.PantheonWebApiToken, filter);
            DataTablesResponse<IssuedBillsChronologicallyByCopiesGridData> response = DataTablesHelper.GenerateDataTablesResponse<PaBillsChronologicallyByCopies, IssuedBillsChronologicallyByCopiesGridData>(bills, filterModel,
                (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sends SubjectId but no ProductId, the reverse of the by-items export. A product chosen
        /// in the filter model therefore does not narrow this file.
        /// </summary>
        public async Task<FileResult> IssuedBillsChronologicallyByCopiesWithFiscExport(IssuedBillsDetailedFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync(
                CurrentUser.PantheonWebApiToken, 
                new IssuedBillsDetailedRequest
                {
                    Start = filter.Start,
                    Length = filter.Length,
                    DateFrom = filter.DateFrom,
                    DateTo = filter.DateTo,
                    DocType = filter.DocType,
                    SubjectId = filter.SubjectId,
                    TakeAll = true,
                    Author = filter.Author
                });

            // Reuses the IssuedBillsDetailed caption, the same one the detailed export uses for
            // authors other than "PrometPre".
            var excel = new ExcelReport(_authInfo, Localizer.Loc.IssuedBillsDetailed, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            excel.AddCompanyData();
            excel.AddDateFromTo(filter.DateFrom, filter.DateTo);
            // Index 3 matches Date being the third of the nine titles below, after fiscal number
            // and number. Reordering those titles means moving this index with them.
            excel.AddCustomNumberFormat(3, Localizer.Loc.DateFormat);
            excel.AddHeaders(new List<string> { Localizer.Loc.FiscNumber, Localizer.Loc.Number, Localizer.Loc.Date, Localizer.Loc.CopyNumber, Localizer.Loc.TimeOfIssue, 
                Localizer.Loc.Buyer, Localizer.Loc.Net, Localizer.Loc.Tax, Localizer.Loc.Value });

            return File(
                excel.GetDocumentStream(Mapper.Map<List<IssuedBillsChronologicallyByCopiesExportData>>(bills.Items)),
                excel.ContentType, excel.FileName);
        } 
        #endregion

        #region Izdane neslane fiskalne
        /// <summary>
        /// Sets the SiteHelp attribute on this page action with the given HelpId.
        /// </summary>
        [SiteHelp(HelpId = "1000001442")]
        public ActionResult IssuedBillsUnconfirmed()
        {
            if (Request.UrlReferrer == null)
            {
                return RedirectToAction("Index", "Reports");
            }
            // Gives the page an IssuedBillsFilterModel, while its data action binds posts into
            // IssuedBillsDetailedFilterModel. Fields posted from this page therefore fill the
            // detailed type by matching names.
            return View(new IssuedBillsListViewModel<IssuedBillsFilterModel>());
        }

        [HttpPost]
        public async Task<JsonResult> IssuedBillsUnconfirmedData(IssuedBillsDetailedFilterModel filterModel)
        {
            var filter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsDetailedRequest>(filterModel), Request);

            // Lists unfiscalized fiscal invoices through GetFiscUnfiscalizedListAsync. Its
            // FiscUnfiscalizedInvoice rows and sums are shaped into IssuedBillsUnconfirmedGridData
            // exactly as the other grids shape theirs.
            var bills = await _pantheonApiTheMoveClient.GetFiscUnfiscalizedListAsync(CurrentUser.PantheonWebApiToken, filter);
            DataTablesResponse<IssuedBillsUnconfirmedGridData> response = DataTablesHelper.GenerateDataTablesResponse<FiscUnfiscalizedInvoice, IssuedBillsUnconfirmedGridData>(bills, filterModel,
                (bills.SumAmount, bills.SumVat, bills.SumAmountWithVat));
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        #endregion
    }
}
