using AutoMapper;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Cyrillic.Convert;
using LanreVex.BackOffice.Attributes;
using LanreVex.Base;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1007492", ExampleHelpId = "1000002866")]
    [RedirectAuthorize(Roles = "PROMETIZDPOS")]
    public partial class CashRegisterController : SeltatixController
    {
        private readonly IPantheonApiPaymentMethodClient _paymentMethodClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiTheMoveItemClient _pantheonApiTheMoveItemClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiCashRegClient _pantheonApiCashRegClient;
        private readonly IPantheonApiSubjectContactClient _pantheonApiSubjectContactClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSetParamClient _pantheonApiSetParamClient;
        private readonly IPantheonApiInstallmentsClient _pantheonApiInstallmentsClient;
        private readonly IPantheonApiTpxSettingsClient _pantheonApiTpxSettingsClient;
        private readonly IPantheonApiSysParamPrimCurrClient _pantheonApiSysParamPrimCurrClient;
        private readonly IPantheonApiSetParam2Client _pantheonApiSetParam2Client;
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;

        /// <summary>
        /// Every client is injected through the constructor, and each action reaches the API with
        /// CurrentUser.PantheonWebApiToken.
        /// </summary>
        public CashRegisterController(IAuthInfo authInfo,
            IPantheonApiPaymentMethodClient paymentMethodClient, IPantheonApiUserClient pantheonApiUserClient, IPantheonApiTheMoveClient pantheonApiTheMoveClient, IPantheonApiDocumentTypeClient documentTypeClient, IPantheonApiSettingsClient pantheonApiSettingsClient, IPantheonApiCountryClient pantheonApiCountryClient, IPantheonApiTaxClient pantheonApiTaxClient, IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient, IPantheonApiDocTextClient pantheonApiDocTextClient, IPantheonApiSysParamClient pantheonApiSysParamClient, IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient, IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient, IPantheonApiTheMoveItemClient pantheonApiTheMoveItemClient, IPantheonApiSubjectClient pantheonApiSubjectClient, IPantheonApiCashRegClient pantheonApiCashRegClient, IPantheonApiSubjectContactClient pantheonApiSubjectContactClient, IPantheonApiDepartmentClient pantheonApiDepartmentClient, IPantheonApiTPaReportsClient pantheonApiTPaReportsClient, IPantheonApiCurrencyClient pantheonApiCurrencyClient, IPantheonApiCompanyDataClient pantheonApiCompanyDataClient, IPantheonApiSetParamClient pantheonApiSetParamClient, IPantheonApiInstallmentsClient pantheonApiInstallmentsClient, IPantheonApiTpxSettingsClient pantheonApiTpxSettingsClient, IPantheonApiSysParamPrimCurrClient pantheonApiSysParamPrimCurrClient, IPantheonApiSetParam2Client pantheonApiSetParam2Client, IPantheonApiDocumentClient pantheonApiDocumentClient)
            : base(authInfo)
        {
            _paymentMethodClient = paymentMethodClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _documentTypeClient = documentTypeClient;
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiTheMoveItemClient = pantheonApiTheMoveItemClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiCashRegClient = pantheonApiCashRegClient;
            _pantheonApiSubjectContactClient = pantheonApiSubjectContactClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiSetParamClient = pantheonApiSetParamClient;
            _pantheonApiInstallmentsClient = pantheonApiInstallmentsClient;
            _pantheonApiTpxSettingsClient = pantheonApiTpxSettingsClient;
            _pantheonApiSysParamPrimCurrClient = pantheonApiSysParamPrimCurrClient;
            _pantheonApiSetParam2Client = pantheonApiSetParam2Client;
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
          }

#if CASHREGISTER_POPUP // a repeat of the Index action of CashRegisterController.RegisterScreen.cs, whose names stand nowhere: kept out of the build
        [RedirectAuthorize(Roles = "PROMETIZDPOS")]
        public async Task<ActionResult> Index(string acKey = null, bool  addedNewDocument = false)
        {
           // Which filter type is sent depends on addedNewDocument: true asks for the CashReg set,
           // false for CashReturnsAndReversal. The same flag is also passed as the boolean
           // argument before it, so the two always agree. acKey goes last and may be null when no
           // document is preselected.
           var handlerPalette = new HandlerPalette() { SelectedItems = await _pantheonApiTheMoveClient.FilterLinkFmAsync(CurrentUser.PantheonWebApiToken, Model, "", "", "", "", "CashReg", "", addedNewDocument ? true : false, addedNewDocument ? FilterLinkFmAsyncType.CashReg : FilterLinkFmAsyncType.CashReturnsAndReversal, acKey), FormName = "CashRegister" };

            // isCashier is true only for UserType.Cashier. Other user types get false.
            ViewBag.isCashier = CurrentUser.UserType == UserType.Cashier;
            // FromCashRegister tells the shared PopUp view that it was opened from this
            // controller.
            ViewBag.FromCashRegister = true;
            return View("PopUps/PopUp", handlerPalette); ;
        }
#endif

	    [SiteHelp(HelpId = "1007497", ExampleHelpId = "1000002874")]
		[RedirectAuthorize(Roles = "PROMETIZDPOS")]
		public async Task<ActionResult> IssuedBills(bool showUnconfirmedBills = false, string docType = null, string acKey = null, bool isTip = false)
	    {
		    // Both parameter sets are fetched before the model is built, because the filter copies
		    // decimal places and the fiscal date from sysParam and OurCompIsName2 from setParam. A
		    // null result from either call would throw when the filter is built.
		    var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
		    var setParam = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
		    // The document-type dropdown is filled from the bills document types, with an empty
		    // string as the second argument. It is mapped to DocTypeViewModel for the view.
		    ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetBillsDocTypes(CurrentUser.PantheonWebApiToken, ""));
		    var model = new IssuedBillsListViewModel<IssuedBillsSummaryFilterModel>()
		    {
			    Filter = new IssuedBillsSummaryFilterModel()
			    {
				    Author = $"PrometPOS", DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
				    DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
				    DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
				    OurCompIsName2 = setParam.OurCompIsName2, ShowUnconfirmedBills = showUnconfirmedBills,
				    UnconfirmedBillsDateFrom = sysParam.FiscalDate, DocType = docType, AcKey = acKey, IsTip = isTip
			    }
		    };

		    // "TPrometPos" is the form key that selects which report tree is loaded.
		    // IssuedBillsSum uses the same key, so both pages show the same reports.
		    var reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometPos");
		    // The report tree is attached only when the service returns at least one node. On null
		    // or an empty list, Filter.ReportTree keeps its default, so the view must cope with
		    // that case.
		    if (reportTree != null && reportTree.Count > 0)
		    {
			    // The tree is formatted with _authInfo, so its content can differ between users of
			    // this page.
			    model.Filter.ReportTree = ReportsHelper.FormatReportTree(reportTree, _authInfo);
		    }

		    return View(model);
	    }

		[SiteHelp(HelpId = "1007497", ExampleHelpId = "1000002873")]
		[RedirectAuthorize(Roles = "PROMETIZDPOS")]
		public async Task<ActionResult> IssuedBillsSum()
	    {
		    var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
		    var setParam = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
		    ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetBillsDocTypes(CurrentUser.PantheonWebApiToken, ""));
		    // Each currency option uses the currency code as its value and shows "code - name",
		    // for example "EUR - Euro". The filter therefore posts back only the code.
		    ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s =>
			    new SelectListItem() {Value = s.Currency, Text = s.Currency + " - " + s.Name });

		    var model = new WholesaleGridFilterModel();
		    // The summary grid takes the same decimal-place settings as the bills list, so totals
		    // are rounded the same way on both pages.
		    model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
		    model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
		    model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
		    model.OurCompIsName2 = setParam.OurCompIsName2;
		    var reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometPos");
		    if (reportTree != null && reportTree.Count > 0)
		    {
			    model.ReportTree = ReportsHelper.FormatReportTree(reportTree, _authInfo);
		    }

		    return View(model);
	    }

		[SiteHelp(HelpId = "1007496", ExampleHelpId = "1000002879")]
		[RedirectAuthorize(Roles = "POSZAKLJBLAG")]
		public async Task<ActionResult> ReceivedCashDocuments()
		{ 
			// Only sysParam is needed here, because this filter carries decimal places alone, with
			// no company-name flag or report tree.
			var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

			var model = new IssuedBillsListViewModel<ReceivedCashDocumentsFilter>()
			{
				Filter = new ReceivedCashDocumentsFilter()
				{
					DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
					DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
					DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity
				}
			};

			return View(model);

		}

	    public ActionResult OrderForm()
	    {
		    return View();
	    }

		public ActionResult Bill()
		{
			return View();
		}

	}
}
