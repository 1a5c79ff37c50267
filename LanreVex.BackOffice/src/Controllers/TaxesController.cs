/*
 * Backs the tax rate screens: listing, printing, creating, editing, removing and refreshing tax
 * rates through the Pantheon tax client. Every client call passes the current user's Pantheon Web
 * API token, and AutoMapper converts between the client's PaTax records and the view models.
 * Create and Edit share the Create view, with IsEdit telling them apart, and both run the shared
 * tax validator before any write. Users with RS localization also get the last tax rate update
 * date on Index and the TakeAllWithPaginate flag on list requests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1007468", ExampleHelpId = "1000003468")]
    [RedirectTabAuthorize(Roles = "SIFDENARTARST")]
    public class TaxesController : Controller
    {
        private readonly IPantheonApiTaxClient _taxClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;

        public TaxesController(
            IPantheonApiTaxClient taxClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiDocTextClient pantheonApiDocTextClient)
        {
            _taxClient = taxClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
        }

        public async Task<ActionResult> Index()
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            ViewBag.Taxes = Mapper.Map<List<DropdownModel>>(await _taxClient.GetAsync(CurrentUser.PantheonWebApiToken));

            var model = new TaxRatesFilterModel
            {
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity
            };

            // Only RS localization shows when tax rates were last updated; a null RS parameter set
            // leaves the date empty.
            if (CurrentUser.Localization == Localization.Code.RS)
            {
                var rs = await _pantheonApiSysParamClient.GetRsParams(CurrentUser.PantheonWebApiToken);
                model.TaxRateLastUpdate = rs?.TaxRateLastUpdate;
            }

            return View(model);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000004528")]
        public async Task<ActionResult> Create()
        {
            ViewBag.DocTexts = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // New taxes default to active.
            return View(new TaxCreateViewModel()
            {
                Active = true
            });
        }

        [HttpPost]
        public async Task<ActionResult> Create(TaxCreateViewModel taxData)
        {
            TaxModelValidatorExtension.ValidateTaxCreateInstance(this, taxData);

            // The VAT code identifies a tax, so an existing tax with the same code adds a model
            // error, which blocks the create below.
            var tax = await _taxClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, taxData.VATCode);
            if (tax != null)
            {
                ModelState.AddModelError(nameof(TaxCreateViewModel.VATCode), Localizer.Loc.AlreadyExists);
            }

            if (ModelState.IsValid)
            {
                string result = await _taxClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaTax>(taxData));

                // An empty result from the client counts as failure, and the form is shown again
                // with the entered data. A non-empty result goes to Index as its alert message.
                if (!string.IsNullOrEmpty(result))
                {
                    return RedirectToAction("Index", new { alertMessage = result });
                }
            }
            return View(taxData);
        }


        [HttpGet]
        [SiteHelp(HelpId = "1000004528")]
        public async Task<ActionResult> Edit(string id)
        {
            ViewBag.DocTexts = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken));

            // AutoMapper maps a missing tax to null, which sends the user back to the list.
            var tax = Mapper.Map<TaxCreateViewModel>(await _taxClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id));

            if (tax == null)
            {
                return RedirectToAction("Index");
            }

            // IsEdit marks the model as an edit for the shared Create view.
            tax.IsEdit = true;

            return View("Create", tax);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(TaxCreateViewModel taxData)
        {
            // Unlike Create, no duplicate VAT code check runs here.
            TaxModelValidatorExtension.ValidateTaxCreateInstance(this, taxData);

            if (ModelState.IsValid)
            {
                var tax =
                    await _taxClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaTax>(taxData));
                // Success requires the client to return a tax with a non-empty VAT code; anything
                // else redisplays the form with the submitted data.
                if (tax != null && !string.IsNullOrEmpty(tax.VATCode))
                {
                    return RedirectToAction("Index");
                }
            }

            return View("Create", taxData);
        }

        public ActionResult TaxGroups()
        {
            return View(new BaseGridFilterModel());
        }

        [HttpPost]
        public async Task<JsonResult> _TaxList(TaxRatesFilterModel filterModel)
        {
            // The filter model is mapped to the client request, which is then given filtering data
            // from the current HTTP request.
            var request = Mapper.Map<TaxesListRequest>(filterModel).SetFilteringData(Request);

            if (CurrentUser.Localization == Localization.Code.RS)
            {
                request.TakeAllWithPaginate = true;
            }

            var taxes = await _taxClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

            // The client's PaTax results are turned into a DataTables-shaped response of
            // TaxViewModel rows.
            var response = taxes.GenerateDataTablesResponse<PaTax, TaxViewModel>(filterModel, null);

            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateTaxRates()
        {
            // Asks the tax client to refresh tax rates and returns its response as JSON.
            var response = await _taxClient.UpdateTaxRatesAsync(CurrentUser.PantheonWebApiToken);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> TaxPrint(TaxPrintRequest filterModel)
        {
            var report = await _taxClient.TaxPrint(CurrentUser.PantheonWebApiToken, filterModel);

            // With no report, the action returns null, which MVC renders as an empty response.
            if (report == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(report.Error))
            {
                // The filename carries today's date as day_month_year. The PDF bytes are sent
                // base64-encoded inside JSON, and MaxJsonLength is raised to int.MaxValue so large
                // reports are not rejected by the serializer's length limit.
                Response?.Headers.Add("Content-Disposition", $"inline; filename=Tax_{DateTime.Now:dd_MM_yyyy}.pdf");

                return new JsonResult
                {
                    Data = Convert.ToBase64String(report.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                    MaxJsonLength = int.MaxValue
                };
            }

            // When the report carries an error, the whole report object is returned so the client
            // can read Error.
            return Json(report, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> CheckForTaxSetting(string type, string wayOfSale)
        {
            var isValid = await _taxClient.CheckForTaxSetting(CurrentUser.PantheonWebApiToken, type, wayOfSale);
            return Json(isValid, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Changes tax percent
        /// </summary>
        /// <param name="tax">Cell row</param>
        /// <returns>Bool</returns>
        [HttpPost]
        public async Task<JsonResult> ChangeTaxPercent(PaTax tax)
        {
            var isValid = await _taxClient.ChangeTaxPercent(CurrentUser.PantheonWebApiToken, tax);
            return Json(isValid, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// The id is wrapped in a GetByIdRequest, and the client's response is returned as JSON
        /// unchanged.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            var response = await _taxClient.Remove(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id });
            return Json(response, JsonRequestBehavior.AllowGet);
        }
    }
}
