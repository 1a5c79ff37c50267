/*
 * Serves back-office report screens for unconfirmed issued bills, received cash documents,
 * packaging and stock. Each action calls a remote API client with the current user's token and
 * returns a view, a DataTables JSON payload, or a file (Excel via ExcelReport, PDF via
 * PackagingReportShort). The received-cash-document and stock grid actions map the filter to a
 * request, then let DataTablesHelper.SetFilteringData overlay the grid's request parameters before
 * fetching. Every Excel export adds company data first, then the date range, then any formats and
 * headers, and finally streams the AutoMapper-converted rows. Stock and StockData replace the
 * controller's authorization with their own permission checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

using LanreVex.Contracts.DataContracts;
using LanreVex.Contracts.DataContracts.Reports;

using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.BackOffice.PdfReports;

using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;

using AutoMapper;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
	public partial class ReportsController : SeltatixController
	{
		/// <summary>
		/// Builds an Excel sheet of unconfirmed issued bills for the filtered range, with eight
		/// localized column headers above the mapped rows.
		/// </summary>
		public async Task<FileResult> IssuedBillsUnconfirmedExport(IssuedBillsFilterModel filter)
		{
			// TakeAll is true here, as in the cash-document export, while the grid action
			// ReceivedCashDocumentsData sets it false.
			var bills = await _pantheonApiTheMoveClient.GetUnconfirmedIssuedBills(CurrentUser.PantheonWebApiToken,
					 new PaMoveListRequest
					 {
						 Start = filter.Start,
						 Length = filter.Length,
						 DateFrom = filter.DateFrom,
						 DateTo = filter.DateTo,
						 DocType = filter.DocType,
						 TakeAll = true,
						 Author = filter.Author
					 });
			// The report title and company settings are fixed when the report is created;
			// AddCompanyData below writes those settings into the sheet.
			var report = new ExcelReport(_authInfo, Localizer.Loc.IssuedBillsDetailed, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));

			report.AddCompanyData();
			report.AddDateFromTo(filter.DateFrom, filter.DateTo);
			report.AddCustomNumberFormat(3, Localizer.Loc.DateFormat);
			report.AddHeaders(new List<string>
					 {
						Localizer.Loc.Document,
						Localizer.Loc.Total,
						Localizer.Loc.CompanyUnit,
						Localizer.Loc.FiscalDevice,
						Localizer.Loc.FiscNumShort,
						Localizer.Loc.TimeOfIssue,
						Localizer.Loc.PaymentMethod,
						Localizer.Loc.ErrorDescription
					 });

			// bills.Items is converted to IssuedBillsUnconfirmedExportData rows, and the resulting
			// stream is returned with the report's own content type and file name.
			return File(report.GetDocumentStream(Mapper.Map<List<IssuedBillsUnconfirmedExportData>>(bills.Items)), report.ContentType, report.FileName);

		}

		/// <summary>
		/// Returns the AcKey of each unfiscalized bill that matches the filter, as a flat JSON
		/// string array.
		/// </summary>
		public async Task<JsonResult> IssuedBillsUnconfirmedGetAllIds(IssuedBillsFilterModel filter)
		{
			// Like the export, Author is passed here, so the ids cover only the filtered author's
			// bills in the date range.
			var acKeys = await _pantheonApiTheMoveClient.GetFiscUnfiscalizedListAsync(CurrentUser.PantheonWebApiToken,
					 new PaMoveListRequest
					 {
						 Start = filter.Start,
						 Length = filter.Length,
						 DateFrom = filter.DateFrom,
						 DateTo = filter.DateTo,
						 DocType = filter.DocType,
						 TakeAll = true,
						 Author = filter.Author
					 });
			var ids = new List<string>();
			// A null response or null Items yields an empty array rather than an exception, so the
			// client always receives a list.
			if (acKeys != null && acKeys.Items != null)
			{
				acKeys.Items.ToList().ForEach(x => { ids.Add(x.AcKey); });
			}
			// AllowGet is required because MVC refuses to serialize JSON for GET requests by
			// default.
			return Json(ids, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Only users with the given role reach the page; other users are handled by
		/// RedirectTabAuthorize.
		/// </summary>
		[RedirectTabAuthorize(Roles = "POSZAKLJBLAG")]
		public ActionResult ReceivedCashDocuments()
		{
			// The view starts with an empty filter model; rows are loaded afterwards through
			// ReceivedCashDocumentsData.
			return View(new IssuedBillsListViewModel<ReceivedCashDocumentsFilter>());
		}

		[HttpPost]
		public async Task<JsonResult> ReceivedCashDocumentsData(ReceivedCashDocumentsFilter filterModel)
		{
			// The filter is mapped first, then the grid's paging and sorting from Request are laid
			// over the mapped request.
			var request = DataTablesHelper.SetFilteringData<CashRegJournalsListRequest>(Mapper.Map<CashRegJournalsListRequest>(filterModel), Request);
			// False so that only the grid's current page is fetched, unlike the export.
			request.TakeAll = false;
			var journals = await _pantheonApiCashRegJournalClient.GetAsync(CurrentUser.PantheonWebApiToken, request);
			// journals.SumAmount is handed to the response builder as its extra summary value; the
			// packaging and stock grids pass null there.
			var dataTablesResponse = DataTablesHelper.GenerateDataTablesResponse<PaCashRegJournal, ReceivedCashDocumentsData>(journals, filterModel, journals.SumAmount);

			return Json(dataTablesResponse, JsonRequestBehavior.AllowGet);
		}

		public async Task<FileResult> ReceivedCashDocumentsExport(ReceivedCashDocumentsFilter filter)
		{
			// Only the mapped filter is used here; grid paging and sorting from Request are not
			// applied to the export.
			var request = Mapper.Map<CashRegJournalsListRequest>(filter);
			request.TakeAll = true;
			var bills = await _pantheonApiCashRegJournalClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

			var report = new ExcelReport(_authInfo, Localizer.Loc.ReceivedCashDocuments, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));

			report.AddCompanyData();
			report.AddDateFromTo(filter.DateFrom, filter.DateTo);
			report.AddHeaders(new List<string>
			{
				Localizer.Loc.DocType,
				Localizer.Loc.DocTypeName,
				Localizer.Loc.CashregClose,
				Localizer.Loc.Customer,
				Localizer.Loc.DateAndTime,
				Localizer.Loc.Amount,
				Localizer.Loc.Year,
				Localizer.Loc.DocumentNumberHeader,
				Localizer.Loc.CompletionNumber
			});

			return File(report.GetDocumentStream(Mapper.Map<List<CashRegJournalExcelModel>>(bills.Items)), report.ContentType, report.FileName);
		}

		[SiteHelp(HelpId = "1000000293")]
		[RedirectTabAuthorize(Roles = "PROMETOBRIZDEMBAL")]
		public async Task<ActionResult> Packaging()
		{
			// The three decimal-place settings are copied into the filter model so the view can
			// format prices, values and quantities.
			var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
			var model = new ArsoReportFilterModel();
			model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
			model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
			model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;

			return View(model);
		}

		[HttpPost]
		public async Task<JsonResult> PackagingData(ArsoReportFilterModel filterModel)
		{
			// No SetFilteringData call here, so only the fields mapped from the filter model reach
			// the request.
			var packagingRequest = Mapper.Map<ArsoReportRequest>(filterModel);

			var packaging = await _pantheonApiAssPackClient.GetArsoAsync(CurrentUser.PantheonWebApiToken, packagingRequest);

			var dataTablesResponse = DataTablesHelper.GenerateDataTablesResponse<PaPackaging, PackagingData>(packaging, filterModel, null);
			return Json(dataTablesResponse, JsonRequestBehavior.AllowGet);
		}

		public async Task<FileResult> PackagingExport(ArsoReportFilterModel filter)
		{
			// Gathers company settings, licence, packaging report data and the company's subject
			// record, then renders them as a PDF.
			var companySetting = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
			var licenceInfo = await _pantheonApiCompanyDataClient.GetLicenceInfoAsync(CurrentUser.PantheonWebApiToken, CurrentUser.DomainName);
			var packaging = await _pantheonApiAssPackClient.GetArsoReportAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<ArsoReportRequest>(filter));
			// The subject is looked up using the company name as its id; its VAT, activity code
			// and contact fields feed the header below.
			var subject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest() { Id = companySetting.CompanyName });
			var companyInfo = new CompanyInfoData
			{
				CompanyTaxNumber = (!string.IsNullOrEmpty(subject.VATPrefix) ? subject.VATPrefix : "") + subject.VAT,
				DomainName = licenceInfo.DomainName,
				Country = licenceInfo.Country,
				CompanyName = companySetting.CompanyName,
				CompanyAddress = companySetting.CompanyAddress,
				CompanyMB = companySetting.CompanyRegistrationNumber,
				HasRfLicence = licenceInfo.Type == "PARF",
				IsCompanyVat = companySetting.IsVATObligee,
				CompanyHeadquarters = companySetting.CompanyHeadquarters,
				CompanyTown = companySetting.CompanyTown,
				CompanyTownZipCode = companySetting.CompanyTownZipCode,
				CompanyPhoneNumber = companySetting.CompanyPhoneNumber,
				CompanyFaxNumber = companySetting.CompanyFaxNumber,
				CompanyEmail = companySetting.CompanyEmail,
				CompanyMainActivityCode = subject.ActivityCode,
				CompanyDirector = companySetting.CompanyDirector,
				CompanyContactPerson = subject.Contact,
				CompanyContactPersonPhone = subject.ContactPhone,
				CompanyContactPersonFax = companySetting.CompanyContactPersonFax,
				CompanyContactPersonEmail = subject.ContactEmail,
				Clerk = _authInfo.DisplayName()
			};

			var packagingReport = new PackagingReportModel() { DateFrom = filter.DateFrom, DateTo = filter.DateTo, CompanyInfoData = companyInfo, PackagingData = packaging.Packaging };
			
			// Server.MapPath("~") passes the application's physical root directory to the PDF
			// generator.
			var resultArray = PackagingReportShort.Generate(packagingReport, Server.MapPath("~"));
			// A null result is returned as a null FileResult, which MVC turns into an empty
			// response instead of a file.
			if (resultArray == null)
				return null;
			return File(resultArray, "application/pdf", "Packaging.pdf");
		}

		public async Task<FileResult> PackagingQuantitySoldExport(ArsoReportFilterModel filter)
		{
			// Uses the paged AssPack query rather than the Arso report call, and the sheet gets no
			// header row.
			var packaging = await _pantheonApiAssPackClient.GetAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<AssPackPagedRequest>(filter));
			var report = new ExcelReport(_authInfo, Localizer.Loc.QuantitySold, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));

			report.AddCompanyData();
			report.AddDateFromTo(filter.DateFrom, filter.DateTo);

			return File(report.GetDocumentStream(Mapper.Map<List<PackagingData>>(packaging.Items)), report.ContentType, report.FileName);

		}

		/// <summary>
		/// OverrideAuthorization drops the controller-level authorization filters, so access is
		/// decided by the checks at the start of the method.
		/// </summary>
		[SiteHelp(HelpId = "1000000292", ExampleHelpId = "1000003435")]
		[OverrideAuthorization]
		public async Task<ActionResult> Stock()
		{
			// Without granules the user needs PROMETZAL access; the missing permission name is put
			// in ViewBag for the no-permissions page.
			if (!_authInfo.HasGranules() && !_authInfo.CanAccess("PROMETZAL"))
			{
				ViewBag.Permissions = "PROMETZAL";
				return View("~/Views/Account/NoPermissions.cshtml");
			}
			else if (_authInfo.HasGranules() && !_authInfo.HasGranule("GR_B2B"))
			{
				// With granules, GR_B2B is required; this branch sets no permission name.
				return View("~/Views/Account/NoPermissions.cshtml");
			}

			// The user's default-permissions record supplies the subject id whose
			// WarehouseStockNotInQty flag the view receives; a missing subject gives false.
			var userDefaultPermissions = await _pantheonApiUsersClient.GetUserAsync(CurrentUser.PantheonWebApiToken, CurrentUser.QId, "DefaultPermissions");
			var subject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = userDefaultPermissions.Subject });
			ViewBag.WarehouseStockNotInQty = subject?.WarehouseStockNotInQty ?? false;

			var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

			ViewBag.Types = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken));
			ViewBag.Departments = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken, true, ""));
			ViewBag.DocTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetStockDocTypes(CurrentUser.PantheonWebApiToken));

			var model = new StockGridFilterModel();
			// When sysParam is null each decimal setting falls back to 2.
			model.DefaultDecimalPlacesPrice = sysParam != null ? sysParam.DefaultDecimalPlacesPrice : 2;
			model.DefaultDecimalPlacesValue = sysParam != null ? sysParam.DefaultDecimalPlacesValue : 2;
			model.DefaultDecimalPlacesQuantity = sysParam != null ? sysParam.DefaultDecimalPlacesQuantity : 2;
			model.MoveOpenDate = sysParam.MoveOpenDate;

			// Three report trees are fetched by form name; each is formatted for the user only
			// when non-empty, otherwise its model property keeps its default.
			var reportTreeStock = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometIzpisTrenZaloga");
			var reportTreeStockCard = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometSkladKarton");
			var reportTreeSerialNumbers = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometSerialNo");

			if (reportTreeStock != null && reportTreeStock.Count > 0)
			{
				model.ReportTreeStock = ReportsHelper.FormatReportTree(reportTreeStock, _authInfo);
			}

			if (reportTreeStockCard != null && reportTreeStockCard.Count > 0)
			{
				model.ReportTreeStockCard = ReportsHelper.FormatReportTree(reportTreeStockCard, _authInfo);
			}

			if (reportTreeSerialNumbers != null && reportTreeSerialNumbers.Count > 0)
			{
				model.ReportTreeSerialNumbers = ReportsHelper.FormatReportTree(reportTreeSerialNumbers, _authInfo);
			}

			return View(model);
		}

		[HttpPost]
		[OverrideAuthorization]
		public async Task<JsonResult> StockData(StockGridFilterModel filterModel)
		{
			// Same rule as Stock in one expression; a refused request gets a JSON null instead of
			// a view.
			if ((!_authInfo.HasGranules() && !_authInfo.CanAccess("PROMETZAL")) || (_authInfo.HasGranules() && !_authInfo.HasGranule("GR_B2B")))
			{
				return Json(null, JsonRequestBehavior.AllowGet);
			}

			// B2B users have the stock query narrowed to the idents linked to their user.
			if (_authInfo.HasGranule("GR_B2B"))
				filterModel.FilterByIdents = await _pantheonApiSubjectClient.GetIdentListByUserAsync(CurrentUser.PantheonWebApiToken, CurrentUser.QId);
			var filter = DataTablesHelper.SetFilteringData<StockRequest>(Mapper.Map<StockRequest>(filterModel), Request);
			var result = await _pantheonApiTheSetItemClient.Stock(CurrentUser.PantheonWebApiToken, filter);
			var dataTablesResponse = DataTablesHelper.GenerateDataTablesResponse<PaMovePrtActStockPrt, SetItemViewModel>(result, filterModel, null);

			return Json(dataTablesResponse, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Carries no OverrideAuthorization, so the controller-level authorization filters apply,
		/// and no B2B ident narrowing is added.
		/// </summary>
		[HttpPost]
		public async Task<JsonResult> StockCardData(StockGridFilterModel filterModel)
		{
			var filter = DataTablesHelper.SetFilteringData<StockRequest>(Mapper.Map<StockRequest>(filterModel), Request);
			var result = await _pantheonApiTheSetItemClient.StockCard(CurrentUser.PantheonWebApiToken, filter);
			var dataTablesResponse = DataTablesHelper.GenerateDataTablesResponse<PaMoveStorJournalPrt, SetItemViewModel>(result, filterModel, null);

			return Json(dataTablesResponse, JsonRequestBehavior.AllowGet);
		}

	}
}
