/*
 * Serves the back-office product master data: a searchable list page, one create/edit form split
 * into side-menu tabs, and JSON endpoints the form's grids call. Every remote call goes through an
 * injected API client or the price-items service, and each call passes the current user's web API
 * token. The GET form actions load lookup lists, map them to DropdownModel and wrap them in
 * SelectLists for the views. Excel import is a two-step flow: an upload saves the file into the
 * user's import directory, parses and validates every row, and returns a preview; a later call
 * commits the rows. Write endpoints call ValidateUpdatePermissions or ValidateDeletePermissions
 * first and, when the right is missing, send back that StatusResponse as JSON.
 */
using AutoMapper;
using SELTATIX.Contracts.Enums;
using SELTATIX.Contracts.Helpers;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Enums;
using Localization = SELTATIX.Contracts.Enums.Localization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action requires the SIF role through the redirecting authorization attribute, and
    /// Index also requires SIFART at tab level. Update and delete rights on SIFART are checked
    /// separately in each write action by the two Validate helpers at the end of the class.
    /// </summary>
    [SiteHelp(HelpId = "1007432")]
    [RedirectAuthorize(Roles = "SIF", AllowAnyGranule = true)]
    public class ProductsController : SeltatixController
    {
        /// <summary>
        /// Each client is stored once per controller instance and holds no user state. The per-user
        /// token is passed on every call instead.
        /// </summary>
        private readonly IPantheonApiTheSetItemClient _pantheonApiTheSetItemClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiCustTariffClient _pantheonApiCustTariffClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IProductPriceItemsService _productPriceItemsService;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiTheSetProdStClient _pantheonApiTheSetProdStClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiTHfSetParamClient _pantheonApiTHfSetParamClient;

        /// <summary>
        /// Captured when the controller instance is constructed, not when an action runs.
        /// </summary>
        private readonly DateTime DATE_FROM = DateTime.Now;

        /// <summary>
        /// The base controller receives authInfo, and the permission checks below read it as
        /// _authInfo. All other dependencies are only stored.
        /// </summary>
        public ProductsController(IAuthInfo authInfo,
            IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient,
            IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiTheSetItemClient pantheonApiTheSetItemClient,
            IPantheonApiTaxClient pantheonApiTaxClient,
            IPantheonApiCustTariffClient pantheonApiCustTariffClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IProductPriceItemsService productPriceItemsService,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiSettingsClient pantheonApiSettingsClient,
            IPantheonApiTheSetProdStClient pantheonApiTheSetProdStClient,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient,
            IPantheonApiTHfSetParamClient pantheonApiTHfSetParamClient) : base(authInfo)
        {
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiTheSetItemClient = pantheonApiTheSetItemClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiCustTariffClient = pantheonApiCustTariffClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _productPriceItemsService = productPriceItemsService;
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiTheSetProdStClient = pantheonApiTheSetProdStClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiTHfSetParamClient = pantheonApiTHfSetParamClient;
        }

        /// <summary>
        /// Builds the product list page. The grid data is not loaded here. The action only supplies
        /// the filter dropdowns, the VAT flag, the number formatting defaults and the import
        /// template name.
        /// </summary>
        [HttpGet]
        [RedirectTabAuthorize(Roles = "SIFART")]
        [SiteHelp(ExampleHelpId = "1000002923")]
        public async Task<ActionResult> Index(string search)
        {
            // Only the three decimal-place defaults are read from this object, near the end of the
            // action.
            PaSysParams sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // A null or empty search becomes string.Empty, so the view always gets a non-null
            // Keywords value.
            var productsListViewModel = new ProductsListViewModel
            {
                Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty
            };
            var activeStatuses = ActiveStatusHelper.Values;
            var categories = await _pantheonApiTheSetCategoryTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var measurementsUnitsRaw = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            var measurementUnits = Mapper.Map<List<DropdownModel>>(measurementsUnitsRaw);
            var typesRaw = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var types = Mapper.Map<List<DropdownModel>>(typesRaw);
            var taxesRaw = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var taxes = Mapper.Map<List<DropdownModel>>(taxesRaw);

            // Each list is wrapped only when it is non-null. A null source leaves the matching
            // dropdown property null, so the view must handle that case.
            productsListViewModel.MeasurementUnits = measurementUnits != null ? new SelectList(measurementUnits, "Id", "Name") : null;
            productsListViewModel.TaxGroups = taxes != null ? new SelectList(taxes, "Id", "Name") : null;
            productsListViewModel.Categories = categories != null ? new SelectList(categories, "Id", "Name") : null;
            productsListViewModel.Types = types != null ? new SelectList(types, "Id", "Name") : null;
            // The first active status object is passed as the selected value, so that status is
            // preselected in the filter.
            productsListViewModel.ActiveStatuses = activeStatuses != null ? new SelectList(activeStatuses, "Id", "Name", activeStatuses.First()) : null;

            // The company settings call is awaited inline, and only its IsVATObligee flag is kept
            // for the list view.
            productsListViewModel.IsVAT = (await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken)).IsVATObligee;

            productsListViewModel.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            productsListViewModel.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            productsListViewModel.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            // The template name comes from the current localization code, lowercased. For example,
            // the code "EN" gives "BO import en.xlsm". This name differs from the .xlsx name
            // served by DownloadProductsImportTemplate.
            productsListViewModel.ImportProductsTemplateFileName = $"BO import {Localizer.Loc.LocalizationCode.ToLower()}.xlsm";
            return View(productsListViewModel);
        }

        /// <summary>
        /// Renders the empty product form. The type parameter selects the tab, and the model is
        /// filled with system defaults so that a new product starts from the configured values.
        /// </summary>
        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000002924")]
        public async Task<ActionResult> Create(string type)
        {
            // With no tab requested, the form opens on "info", which is the Type of the basic-data
            // menu entry.
            if (string.IsNullOrEmpty(type))
            {
                type = "info";
            }
            // An empty id makes GetMenuItems point every tab at Create and leaves the navigation
            // entry's title empty. The empty product type also hides the Specification tab.
            var menuItems = GetMenuItems(string.Empty, string.Empty, string.Empty);
            // The help link follows the tab. GetHelpId looks up the HelpId of the menu entry whose
            // Type matches the requested type.
            SiteHelpAttributeHelper.SetHelpUrl(this, SideMenuHelper.GetHelpId(menuItems, type));
            PaSysParams sysDefaults = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var measurementsUnitsRaw = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            var measurementUnits = Mapper.Map<List<DropdownModel>>(measurementsUnitsRaw);
            var typesRaw = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var types = Mapper.Map<List<DropdownModel>>(typesRaw);
            var taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var primaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var secondaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var custTariffsRow = await _pantheonApiCustTariffClient.GetAllAsync(CurrentUser.PantheonWebApiToken);
            var custTariffs = Mapper.Map<List<DropdownModel>>(custTariffsRow);
            // GetSnColumns returns a fixed local list; it does not call the API like the other
            // dropdown sources here.
            var snColumns = GetSnColumns();
            var setItemSntRaw = await _pantheonApiTheSetItemClient.GetSetItemSntList(CurrentUser.PantheonWebApiToken);
            var setItemSntItems = Mapper.Map<List<DropdownModel>>(setItemSntRaw);

            // The three production decimal-place settings come from this object. Their nullable
            // values fall back to 0 through GetValueOrDefault.
            var hfSetParam = await _pantheonApiTHfSetParamClient.Get(CurrentUser.PantheonWebApiToken);
            // Defaults for the new product are set as follows. The product is active. The sale and
            // receive tax groups both take DefaultVATCode. The unit "KOS" is preselected only if
            // the unit list contains it; otherwise no unit is selected. The Id becomes a
            // generation mask when GenerItemNoLen > 0 and GenerItemNoConst is non-null: for
            // example, const "A" with length 4 gives "A????". In every other case the Id is empty.
            // ExternalIDControl is true only when the parameter equals "T".
            var createProductModel = new SetItemCreateViewModel
            {
                TaxGroups = taxes,
                MeasurementUnits = new SelectList(measurementUnits, "Id", "Name"),
                PrimaryCategories = new SelectList(primaryClassif, "Id", "Name"),
                SecondaryCategories = new SelectList(secondaryClassif, "Id", "Name"),
                Types = new SelectList(types, "Id", "Name"),
                SnColumns = new SelectList(snColumns, "Id", "Name"),
                SetItemSnt = new SelectList(setItemSntItems, "Id", "Name"),
                Tariffs = new SelectList(custTariffs, "Id", "Name"),
                ProductEditData = new SetItemEditViewModel
                {
                    IsActive = true,
                    SelectedProductTypeId = sysDefaults.DefaultSetOfItem,
                    SelectedTaxGroupId = sysDefaults.DefaultVATCode,
                    SelectedTaxGroupIdReceive = sysDefaults.DefaultVATCode,
                    SelectedMeasurementUnitId = measurementUnits.Any(a=>a.Id == "KOS") ? measurementUnits.FirstOrDefault(x=> x.Id == "KOS").Id : string.Empty,
                    Price0 = sysDefaults.Price0,
                    Price1 = sysDefaults.Price1,
                    Price2 = sysDefaults.Price2,
                    Price3 = sysDefaults.Price3,
                    Price4 = sysDefaults.Price4,
                    Id = sysDefaults.GenerItemNoLen > 0 ? sysDefaults.GenerItemNoConst != null ? sysDefaults.GenerItemNoConst + new string('?', sysDefaults.GenerItemNoLen) : "" : "", 
                    GenerItemNoLen = sysDefaults.GenerItemNoLen,
                    GenerItemNoFieldLen = sysDefaults.GenerItemNoFieldLen,
                    GenerItemNoConst = sysDefaults.GenerItemNoConst,
                    GenerItemNoField = sysDefaults.GenerItemNoField,
                    MainColors = WorkHoursHelper.GetMainColors(),
                    ShowSeparSaleCalc = sysDefaults.SeparSaleCalc
                },
                IsVATObligee = sysDefaults.IsVATObligee,
                Title = SideMenuHelper.GetMenuTitle(menuItems, type),
                Type = type,
                Column = string.Empty,
                DefaultDecimalPlacesPrice = sysDefaults.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysDefaults.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysDefaults.DefaultDecimalPlacesQuantity,
                Price1Text = sysDefaults.Price1,
                Price2Text = sysDefaults.Price2,
                Price3Text = sysDefaults.Price3,
                Price4Text = sysDefaults.Price4,
                PrStDecPlacesQty = hfSetParam.AnPrStDecPlacesQty.GetValueOrDefault(),
                PrStDecPlacesProduc = hfSetParam.AnPrStDecPlacesProduc.GetValueOrDefault(),
                PrStDecPlacesTools = hfSetParam.AnPrStDecPlacesTools.GetValueOrDefault(),
               ExternalIDControl = sysDefaults.ExternalIDControl == "T",
               SetsItemSrchSubjCode = sysDefaults.SetsItemSrchSubjCode
            };
            return View(createProductModel);
        }

        /// <summary>
        /// Creates a product from the posted form and answers with JSON. Success gives {result =
        /// true, productId}. A failure in generating the id gives idErrorGenerating together with
        /// the returned product. In all other cases the response is result = false plus the list of
        /// field errors.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Create(SetItemCreateViewModel createProductModel)
        {
            // The permission check runs before any validation or API call, so a user without
            // update rights only receives the PERMISSIONS_UPDATE status.
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            // This is called as an extension on the controller before the lookups below. Any
            // ModelState errors it records are collected into the same error list as theirs.
            this.ValidateProductCreateInstance(createProductModel);

            // An existing product with the posted Id blocks creation. The error keys use the
            // underscore form of the nested property path, for example ProductEditData_Id.
            if (await _pantheonApiTheSetItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, createProductModel.ProductEditData.Id) != null)
            {
                ModelState.AddModelError("ProductEditData_Id", Localizer.Loc.ProductIdAlreadyExists);
            }

            // The supplier is optional. It is looked up only when one was entered, and an unknown
            // subject adds a field error.
            if (!string.IsNullOrEmpty(createProductModel.ProductEditData.SupplierId)
                && (await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = createProductModel.ProductEditData.SupplierId })) == null)
            {
                ModelState.AddModelError("ProductEditData_SupplierId", Localizer.Loc.EnteredSubjectDoesNotExist);
            }

            // This list is filled only on the invalid branch. If the create call returns null, or
            // a product with an empty Ident and no id-generation error, the response is result =
            // false with an empty error list.
            var errors = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                // IsVATObligee comes from the posted form, which the GET action filled from system
                // parameters. For a company that is not VAT-obligee, the sale tax group is blanked
                // before mapping.
                createProductModel.ProductEditData.SelectedTaxGroupId = createProductModel.IsVATObligee ? createProductModel.ProductEditData.SelectedTaxGroupId : "";
                var product = await _pantheonApiTheSetItemClient.CreateAsync(CurrentUser.PantheonWebApiToken,
                Mapper.Map<PaSetItem>(createProductModel.ProductEditData));

                // Success needs all three conditions: a non-null product, a non-empty Ident, and
                // ErrorGeneratingId false. Only the Ident is sent back.
                if (product != null && !string.IsNullOrEmpty(product.Ident) && !product.ErrorGeneratingId)
                {
                    return Json(new { result = true, productId = product.Ident });
                }
                else if (product != null && product.ErrorGeneratingId)
                {
                    // When id generation failed, the whole returned product is sent as prevId so
                    // the client can show what was attempted.
                    return Json(new { result = false, idErrorGenerating = true, prevId = product });
                }
            }
            else
            {
                // Only the first error message of each ModelState key is reported. For example, a
                // key with two errors yields one pair.
                foreach (var model in ViewData.ModelState)
                {
                    if (model.Value.Errors.Any())
                    {
                        errors.Add(new KeyValuePair<string, string>(model.Key, model.Value.Errors.First().ErrorMessage));
                    }
                }
            }

            return Json(new { result = false, errors });
        }

        /// <summary>
        /// This is the same flow as Create POST, but with three differences. A duplicate Id uses
        /// the shorter AlreadyExists message. The tax group is not blanked for companies that are
        /// not VAT-obligee. On success the whole created product is returned, not just its Ident.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> CreateFromPartial(SetItemCreateViewModel model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            this.ValidateProductCreateInstance(model);
            if (await _pantheonApiTheSetItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, model.ProductEditData.Id) != null)
            {
                ModelState.AddModelError("ProductEditData_Id", Localizer.Loc.AlreadyExists);
            }

            if (!string.IsNullOrEmpty(model.ProductEditData.SupplierId)
                && (await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = model.ProductEditData.SupplierId })) == null)
            {
                ModelState.AddModelError("ProductEditData_SupplierId", Localizer.Loc.EnteredSubjectDoesNotExist);
            }

            var errors = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                var createdProduct = await _pantheonApiTheSetItemClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaSetItem>(model.ProductEditData));

                if (createdProduct != null && !string.IsNullOrEmpty(createdProduct.Ident) && !createdProduct.ErrorGeneratingId)
                {
                    return Json(new { result = true, createdProduct });
                }
                else if (createdProduct != null && createdProduct.ErrorGeneratingId)
                {
                    return Json(new { result = false, idErrorGenerating = true, prevId = createdProduct });
                }
            }
            else
            {
                foreach (var modelState in ViewData.ModelState)
                {
                    if (modelState.Value.Errors.Any())
                    {
                        errors.Add(new KeyValuePair<string, string>(modelState.Key, modelState.Value.Errors.First().ErrorMessage));
                    }
                }
            }

            return Json(new { result = false, errors });
        }

        /// <summary>
        /// Renders the edit form in the Create view for an existing product. Side tabs are chosen
        /// by type. Price list rows are optionally filtered by an end-date range given as strings
        /// in the localizer's date format.
        /// </summary>
        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000002924")]
        public async Task<ActionResult> Edit(string id, string type, string viewType, string dateFrom, string dateTo)
        {
            // Serves as the value for the two discount price fields of the synthesized
            // separate-price row below.
            int opt = -1;
            // A date that GetDate cannot turn into a value stays null, which skips the matching
            // filter further down and leaves DateFrom or DateTo at default(DateTime).
            DateTime? dtFrom = DateTimeHelper.GetDate(dateFrom, Localizer.Loc.DateFormat);
            DateTime? dtTo = DateTimeHelper.GetDate(dateTo, Localizer.Loc.DateFormat);
            // An unknown id does not render an empty form; the user is sent back to the product
            // list.
            PaSetItem productData = await _pantheonApiTheSetItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (productData == null)
            {
                return RedirectToAction("Index");
            }

            // Passing the product id makes every tab link to Edit. SetOfItem is passed as the
            // product type, which decides whether the Specification tab is shown.
            var menuItems = GetMenuItems(id, string.Empty, productData.SetOfItem);
            if (string.IsNullOrEmpty(type))
            {
                type = "info";
            }

            SiteHelpAttributeHelper.SetHelpUrl(this, SideMenuHelper.GetHelpId(menuItems, type));
            PaSysParams sysDefaults = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            PaSysParams sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var measurementsUnitsRaw = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            var measurementUnits = Mapper.Map<List<DropdownModel>>(measurementsUnitsRaw);
            var typesRaw = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var types = Mapper.Map<List<DropdownModel>>(typesRaw);
            var taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var primaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var secondaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var custTariffsRow = await _pantheonApiCustTariffClient.GetAllAsync(CurrentUser.PantheonWebApiToken);
            var custTariffs = Mapper.Map<List<DropdownModel>>(custTariffsRow);
            // The result always starts with a blank entry row, inserted by
            // GetProductPriceItemsAsync. It is only attached to the model when the PriceList tab
            // is active.
            var allProductPriceItems = await GetProductPriceItemsAsync(viewType, id);
            var snColumns = GetSnColumns();
            var setItemSntRaw = await _pantheonApiTheSetItemClient.GetSetItemSntList(CurrentUser.PantheonWebApiToken);
            var setItemSntItems = Mapper.Map<List<DropdownModel>>(setItemSntRaw);

            var separSalePriceWarehousesRaw = await _pantheonApiSubjectClient.GetSeparSalePriceWarehouses(CurrentUser.PantheonWebApiToken);
            var separSalePriceWarehouses = Mapper.Map<List<DropdownModel>>(separSalePriceWarehousesRaw);
            var separSalePricesRaw = await _pantheonApiTheSetItemClient.GetSetItemPriceForWrh(CurrentUser.PantheonWebApiToken, id);
            var separSalePrices = Mapper.Map<List<ProductSeparSalePriceViewModel>>(separSalePricesRaw);

            var documentTypesRaw = await _pantheonApiDocumentTypeClient.GetDocTypeProd(CurrentUser.PantheonWebApiToken);
            var documentTypesProd = Mapper.Map<List<DocTypeViewModel>>(documentTypesRaw);

            // The report tree for this form is narrowed to the one node used for the part-list
            // print menu. An empty result leaves PartListReportTreeViewModel unset.
            var reportTreeRaw = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TSifMSIzpis");
            var reportTreePartList = reportTreeRaw.Where(x => x.Id == "TSifMSIzpisCenikKos").ToList();

            var hfSetParam = await _pantheonApiTHfSetParamClient.Get(CurrentUser.PantheonWebApiToken);
            // A null mapping result is replaced with an empty list so the Insert below always has
            // a target.
            if (separSalePrices == null)
            {
                separSalePrices = new List<ProductSeparSalePriceViewModel>();
            }

            // Users allowed to update SIFART get an extra first row built from the product's own
            // prices in the primary currency. Each percentage is the markup over Price: (price /
            // Price * 100) - 100. For example, Price 80 with SellingPrice 100 gives 25. A zero
            // Price yields 0 instead of dividing by it.
            if (_authInfo.CanUpdate("SIFART"))
            {
                // data refers to the same list object, so this insert changes separSalePrices
                // itself.
                List<ProductSeparSalePriceViewModel> data = separSalePrices;
                int indx = 0;
                ProductSeparSalePriceViewModel value = new ProductSeparSalePriceViewModel();
                value.Currency = sysParam.PrimCurrency;
                value.RTPrice = productData.SellingPrice;
                value.RTPriceP = productData.Price == 0 ? 0 : (productData.SellingPrice / productData.Price * 100) - 100;
                value.WSPrice = productData.WSPrice;
                value.WSPriceP = productData.Price == 0 ? 0 : (productData.WSPrice / productData.Price * 100) - 100;
                value.WSPrice2 = productData.WSPrice2;
                value.WSPrice2P = productData.Price == 0 ? 0 : (productData.WSPrice2 / productData.Price * 100) - 100;
                value.PrStPrice = productData.PrStPrice;
                value.PrStPriceP = productData.Price == 0 ? 0 : (productData.PrStPrice / productData.Price * 100) - 100;
                value.SalePrice = productData.RetailPrice;
                value.BuyPrice = 0;
                value.Discount = 0;
                value.DiscountPrice = opt;
                value.DiscountPriceRt = opt;
                value.MarkLabelPrice = 0;
                data.Insert(indx, value);
            }

            // Tab-specific collections are attached only for their tab. ProductPriceItems is set
            // for "PriceList" and SeparSalePrices for "separSaleCalc"; otherwise both stay null.
            // The warehouse dropdown uses Id as both the value and the display text.
            var createProductModel = new SetItemCreateViewModel
            {
                Id = id,
                MeasurementUnits = new SelectList(measurementUnits, "Id", "Name"),
                TaxGroups = taxes,
                PrimaryCategories = new SelectList(primaryClassif, "Id", "Name"),
                SecondaryCategories = new SelectList(secondaryClassif, "Id", "Name"),
                Types = new SelectList(types, "Id", "Name"),
                Tariffs = new SelectList(custTariffs, "Id", "Name"),
                SnColumns = new SelectList(snColumns, "Id", "Name"),
                SetItemSnt = new SelectList(setItemSntItems, "Id", "Name"),
                DocumentTypesProd = new SelectList(documentTypesProd, "Id", "Value"),
                SeparSalePriceWarehouses = new SelectList(separSalePriceWarehouses, "Id", "Id"),
                ProductEditData = Mapper.Map<SetItemEditViewModel>(productData),
                IsEdit = true,
                IsVATObligee = sysDefaults.IsVATObligee,
                Type = type,
                Column = productData.Column,
                SerialNo = productData.SerialNo,
                SerialnoDueType = productData.SerialnoDueType,
                DateDue = productData.DateDue,
                MonthDue = productData.MonthDue,
                ViewType = viewType,
                Title = SideMenuHelper.GetMenuTitle(menuItems, type),
                DateFrom = dtFrom.GetValueOrDefault(),
                DateTo = dtTo.GetValueOrDefault(),
                ProductPriceItems = type == "PriceList" ? allProductPriceItems : null,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                SeparSalePrices = type == "separSaleCalc" ? separSalePrices : null,
                QtySeries = productData.QtySeries,
                WasteQty = productData.WasteQty,
                Um = productData.Unit,
                DocTypeProd = productData.DocTypeProd,
                OrderTransInMF = productData.OrderTransInMF,
                PrStOptimalQty = productData.PrStOptimalQty,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
                Price1Text = sysParam.Price1,
                Price2Text = sysParam.Price2,
                Price3Text = sysParam.Price3,
                Price4Text = sysParam.Price4,
                PrStDecPlacesQty = hfSetParam.AnPrStDecPlacesQty.GetValueOrDefault(),
                PrStDecPlacesProduc = hfSetParam.AnPrStDecPlacesProduc.GetValueOrDefault(),
                PrStDecPlacesTools = hfSetParam.AnPrStDecPlacesTools.GetValueOrDefault(),
               ExternalIDControl = sysDefaults.ExternalIDControl == "T", 
                SetsItemSrchSubjCode = sysDefaults.SetsItemSrchSubjCode,
            };

            // MainColors is set after the mapping, as the create form does.
            createProductModel.ProductEditData.MainColors = WorkHoursHelper.GetMainColors();
            // The price labels and the separate-calculation flag from system defaults overwrite
            // whatever the mapping copied from the product, so both forms show the same captions.
            if(createProductModel != null && createProductModel.ProductEditData != null)
            {
                createProductModel.ProductEditData.Price0 = sysDefaults.Price0;
                createProductModel.ProductEditData.Price1 = sysDefaults.Price1;
                createProductModel.ProductEditData.Price2 = sysDefaults.Price2;
                createProductModel.ProductEditData.Price3 = sysDefaults.Price3;
                createProductModel.ProductEditData.Price4 = sysDefaults.Price4;
                createProductModel.ProductEditData.ShowSeparSaleCalc = sysDefaults.SeparSaleCalc;
            }

            // Rows with AnQid 0 or no DateEnd always pass. Other rows are kept only if they end on
            // or after the from date. For example, with a from date of the 10th, a row ending on
            // the 9th is dropped. The ?. skips filtering when the PriceList tab is not active.
            if (dtFrom.HasValue)
            {
                createProductModel.ProductPriceItems = createProductModel.ProductPriceItems?.Where(q => (q.AnQid != 0 && q.DateEnd != null)
                ? dtFrom.Value.Date <= q.DateEnd : true);
            }

            // Applied after the from filter, so together they keep rows whose DateEnd date falls
            // within the inclusive range. The blank entry row sets no AnQid or DateEnd and
            // therefore passes whenever those stay at 0 and null.
            if (dtTo.HasValue)
            {
                createProductModel.ProductPriceItems = createProductModel.ProductPriceItems?.Where(q => (q.AnQid != 0 && q.DateEnd != null)
                ? ((DateTime)q.DateEnd).Date <= dtTo.Value.Date : true);
            }

            // Subject codes are fetched only when the loaded product has an Ident, and the result
            // is materialized into a list for the codes tab.
            if (!string.IsNullOrEmpty(productData.Ident))
            {
                createProductModel.SetItemCodes = (await _pantheonApiTheSetItemClient.GetCodes(CurrentUser.PantheonWebApiToken, productData.Ident)).ToList();
            }

            // The report menu is formatted with the current user's auth info, so the user's rights
            // can shape the printed options.
            if (reportTreePartList != null && reportTreePartList.Count > 0)
            {
                createProductModel.PartListReportTreeViewModel = ReportsHelper.FormatReportTree(reportTreePartList, _authInfo);
            }

            // The create view is reused. IsEdit = true tells it to work as an edit form.
            return View("Create", createProductModel);
        }

        /// <summary>
        /// Updates an existing product. Unlike create, it has no Id-exists check, but in
        /// fiscal-printer localizations it enforces a unique PLU code. The JSON responses follow
        /// the same shapes as Create POST.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Edit(SetItemCreateViewModel editProductModel)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            this.ValidateProductCreateInstance(editProductModel);

            if (!string.IsNullOrEmpty(editProductModel.ProductEditData.SupplierId)
               && (await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = editProductModel.ProductEditData.SupplierId })) == null)
            {
                ModelState.AddModelError("ProductEditData_SupplierId", Localizer.Loc.EnteredSubjectDoesNotExist);
            }

            // The PLU rules apply only when the database localization uses fiscal printers and the
            // user's localization is not UA. In that case a PLU code above zero is required.
            if (Localization.IsInFiscalPrinterLocalization(CurrentUser.DatabaseLocalization, CurrentUser.IsInServerFiscalization) &&
                CurrentUser.Localization != Localization.Code.UA)
            {
                if (editProductModel.ProductEditData.PluCode != null && editProductModel.ProductEditData.PluCode > 0)
                {
                    // Another product with the same PLU is an error. A lookup that finds this same
                    // product, because its Ident equals the posted Id, is accepted, so re-saving
                    // without changes passes.
                    if (await _pantheonApiTheSetItemClient.GetByPluCodeAsync(CurrentUser.PantheonWebApiToken, (int)editProductModel.ProductEditData.PluCode) is PaSetItem product && product.Ident != editProductModel.ProductEditData.Id)
                    {
                        ModelState.AddModelError("ProductEditData_PluCode", Localizer.Loc.AlreadyExists);
                    }
                }
                else
                {
                    ModelState.AddModelError("ProductEditData_PluCode", Localizer.Loc.RequiredInput);
                }
            }

            var errors = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                // As in Create, the sale tax group is blanked when the posted form says the
                // company is not VAT-obligee.
                editProductModel.ProductEditData.SelectedTaxGroupId = editProductModel.IsVATObligee ? editProductModel.ProductEditData.SelectedTaxGroupId : "";
                var updatedProduct = await _pantheonApiTheSetItemClient.UpdateAsync(CurrentUser.PantheonWebApiToken,
                    Mapper.Map<PaSetItem>(editProductModel.ProductEditData));

                // Success is judged only by a non-empty Ident on the returned product, and that
                // Ident is sent back.
                if (!string.IsNullOrEmpty(updatedProduct.Ident))
                {
                    return Json(new { result = true, productId = updatedProduct.Ident });
                }
            }
            else
            {
                foreach (var model in ViewData.ModelState)
                {
                    if (model.Value.Errors.Any())
                    {
                        errors.Add(new KeyValuePair<string, string>(model.Key, model.Value.Errors.First().ErrorMessage));
                    }
                }
            }

            return Json(new { result = false, errors });
        }

        /// <summary>
        /// Supplies the lookup lists for the import preview grid through ViewBag rather than a view
        /// model, so the view reads them by these property names.
        /// </summary>
        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000002925")]
        public async Task<ActionResult> ImportProducts()
        {
            ViewBag.Categories = await _pantheonApiTheSetCategoryTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var measurementsUnitsRaw = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = Mapper.Map<List<DropdownModel>>(measurementsUnitsRaw);
            var typesRaw = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.Types = Mapper.Map<List<DropdownModel>>(typesRaw);
            ViewBag.Taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.PrimaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.SecondaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var custTariffsRow = await _pantheonApiCustTariffClient.GetAllAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.CustTariffs = Mapper.Map<List<DropdownModel>>(custTariffsRow);
            return View();
        }

        /// <summary>
        /// The loop over Request.Files runs at most once because it always breaks. It saves the
        /// posted file parameter under the user's import directory and then parses it at once
        /// through ProcessedProducts. If ModelState is invalid, an empty file name is passed on.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> UploadProductsImportFile(HttpPostedFileBase file)
        {
            var fileName = "";
            string uploadPath = "";
            if (ModelState.IsValid)
            {
                foreach (var f in Request.Files)
                {
                    string name = (string)f;
                    // Path.GetFileName drops any directory part the browser sent, so only the bare
                    // name is used under the import directory.
                    fileName = Path.GetFileName(file.FileName);

                    if (file == null || !(file.ContentLength > 0))
                    {
                        break;
                    }

                    // The directory depends on the database localization code and the user's
                    // domain name, which keeps uploads of different domains apart.
                    string zipDirectory = UserDirectoryHelper.ImportDirectory(CurrentUser.DatabaseLocalization.CodeToString(), CurrentUser.DomainName);
                    if (!Directory.Exists(zipDirectory))
                    {
                        Directory.CreateDirectory(zipDirectory);
                    }

                    uploadPath = Path.Combine(zipDirectory, fileName);
                    // An earlier upload with the same name is deleted first, so the newest file
                    // always replaces it.
                    if (System.IO.File.Exists(uploadPath))
                    {
                        System.IO.File.Delete(uploadPath);
                    }

                    file.SaveAs(uploadPath);
                    break;
                }
            }

            // Only the file name is passed. ProcessedProducts rebuilds the full path from the same
            // import directory.
            return await ProcessedProducts(fileName);
        }

        /// <summary>
        /// Parses a saved Excel file into ImportProduct rows, validates each row, and lets the API
        /// sort them. It returns a preview response that either carries every row-level error or a
        /// single generic error message.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProcessedProducts(string filePath)
        {
            string importDirectory = UserDirectoryHelper.ImportDirectory(CurrentUser.DatabaseLocalization.CodeToString(), CurrentUser.DomainName);
            // Re-applying GetFileName means only a file directly inside the user's import
            // directory is read. For example, "..\x\a.xlsx" becomes "a.xlsx" in that directory.
            filePath = Path.Combine(importDirectory, Path.GetFileName(filePath));
            var processResponse = new ProductsExcelFileParseResponse();
            try
            {
                var parsedProducts = Mapper.Map<List<ImportProduct>>(ExcelProductsHelper.GetImportProductsDataFromExcelFile(filePath));
                var errors = new List<ValidationError>();
                // Rows are validated one by one with awaited lookups, so each row costs several
                // API calls. IsProductDataValid may also blank invalid codes on the row before
                // sorting.
                foreach (var parsedProd in parsedProducts)
                {
                    var productDataValidationResult = await IsProductDataValid(parsedProd);
                    if (!productDataValidationResult.Success)
                    {
                        parsedProd.HasErrors = true;
                        errors.AddRange(productDataValidationResult.Errors);
                    }
                }

                // All rows are sent for sorting, both valid rows and rows flagged HasErrors. The
                // errors are not sent along.
                var sortedImportedProducts = await _pantheonApiTheSetItemClient.SortImportedProducts(CurrentUser.PantheonWebApiToken, new ProductImportData { Products = parsedProducts });
                processResponse = Mapper.Map<ProductsExcelFileParseResponse>(sortedImportedProducts);
                // The collected validation errors replace any errors in the mapped response, and
                // ProcessingSuccess is forced to false.
                if (errors.Any())
                {
                    processResponse.Errors = errors;
                    processResponse.ProcessingSuccess = false;
                }
            }
            catch (Exception)
            {
                processResponse.ErrorMessage = Localizer.Loc.Error;
            }

            return Json(processResponse, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Commits the rows the user confirmed in the preview by sending them to the API import in
        /// one call. Only ProcessingSuccess and ErrorMessage are passed back.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProcessProducts(List<ImportProduct> products)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            var processingResult = await _pantheonApiTheSetItemClient.ImportProducts(CurrentUser.PantheonWebApiToken, new ProductImportData { Products = products });
            if (processingResult.ProcessingSuccess)
            {
                return Json(new { Success = true }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { Success = false, ErrorMessage = processingResult.ErrorMessage }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The template is chosen by the user's localization and read from Content/ExcelTemplates.
        /// The browser receives it under a localized download name.
        /// </summary>
        public FileResult DownloadProductsImportTemplate()
        {
            var fileName = $"IDENT import {CurrentUser.Localization}.xlsx";
            string path = Server.MapPath(Url.Content($"~/Content/ExcelTemplates/{fileName}"));
            return File(path, "application/octet-stream", Localizer.Loc.ProductImportFileName + ".xlsx");
        }

        /// <summary>
        /// Re-validates a single row edited in the preview grid with the same rules as the file
        /// import. success is true when no errors were found.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProjectValidation(ImportProduct product)
        {
            var productValidationResult = await IsProductDataValid(product);
            return Json(new { success = !productValidationResult.Errors.Any(), errors = productValidationResult.Errors }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deletion needs the delete right. The API's DeleteResponse is returned unchanged.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            DeleteResponse result = await _pantheonApiTheSetItemClient.Remove(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id });
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This is a GET endpoint, so the permission error is also sent with AllowGet, unlike the
        /// POST actions, which use DenyGet.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> DeleteCode(int anQid)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var result = await _pantheonApiTheSetItemClient.DeleteCode(CurrentUser.PantheonWebApiToken, anQid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Adds or updates one subject code row for a product, after checking update rights.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveCode(SetItemCode model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            var result = await _pantheonApiTheSetItemClient.SaveCode(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Writes a system parameter rather than product data, yet it uses the same SIFART update
        /// check. The API's boolean result is returned as JSON.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> UpdateProductCodesSettings(ItemSrchSubjCode model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            bool result = await _pantheonApiSysParamClient.UpdateItemSrchSubjCode(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Checks one imported product row. Each problem becomes a ValidationError holding the row
        /// Id and the column name, so the grid can mark the cell. Unknown optional codes are
        /// blanked on the row itself, and some are blanked without reporting an error.
        /// </summary>
        private async Task<DataValidation> IsProductDataValid(ImportProduct product)
        {
            var errors = new List<ValidationError>();
            // These three checks form an else-if chain. AcIdent must be present and at most 16
            // characters, and AcName is checked for 80 characters only when AcIdent passed both.
            // For example, a 17-character ident with a 90-character name gives only one AcIdent
            // error.
            if (string.IsNullOrEmpty(product.AcIdent))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcIdent" });
            }
            else if (product.AcIdent.Length > 16)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcIdent" });
            }
            else if (!string.IsNullOrEmpty(product.AcName) && product.AcName.Length > 80)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcName" });
            }

            // The supplier is optional. When it is given but not found, the error is recorded and
            // the value is blanked.
            if (!string.IsNullOrEmpty(product.AcSupplier))
            {
                if ((await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = product.AcSupplier })) == null)
                {
                    errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcSupplier" });
                    product.AcSupplier = string.Empty;
                }
            }

            // The unit is required. An empty unit and an unknown unit each give one AcUm error;
            // only the unknown value is blanked.
            if (!string.IsNullOrEmpty(product.AcUm))
            {
                if ((await _pantheonApiMeasurementUnitClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, product.AcUm)) == null)
                {
                    errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcUm" });
                    product.AcUm = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcUm" });
            }

            // The set-of-item type is required, following the same pattern as the unit.
            if (!string.IsNullOrEmpty(product.AcSetOfItem))
            {
                if ((await _pantheonApiTheSetItemTypeClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, product.AcSetOfItem)) == null)
                {
                    errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcSetOfItem" });
                    product.AcSetOfItem = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcSetOfItem" });
            }

            // The tax list is fetched once per row and reused for both VAT checks below.
            var taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // The sale VAT code is required and must match the VATCode of a listed tax. An
            // unmatched code is blanked.
            if (!string.IsNullOrEmpty(product.AcVatcode))
            {
                if (!taxes.Any(a => a.VATCode == product.AcVatcode))
                {
                    errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcVatcode" });
                    product.AcVatcode = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcVatcode" });
            }

            // The receive VAT code is optional. An unmatched value is reported but left unchanged.
            if (!string.IsNullOrEmpty(product.AcVatcodeReceive) && !taxes.Any(a => a.VATCode == product.AcVatcodeReceive))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcVatcodeReceive" });
            }

            // The currency is optional, and an unknown currency is reported and blanked.
            if (!string.IsNullOrEmpty(product.AcCurrency))
            {
                if ((await _pantheonApiCurrencyClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, product.AcCurrency)) == null)
                {
                    errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcCurrency" });
                    product.AcCurrency = string.Empty;
                }
            }

            // An unknown primary classification is blanked silently, without adding any error. The
            // secondary classification and the customs tariff below follow the same rule.
            if (!string.IsNullOrEmpty(product.AcClassif))
            {
                var primaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
                if (primaryClassif == null || !primaryClassif.Any(a => a.Id == product.AcClassif))
                {
                    product.AcClassif = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(product.AcClassif2))
            {
                var secondaryClassif = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);
                if (secondaryClassif == null || !secondaryClassif.Any(a => a.Id == product.AcClassif2))
                {
                    product.AcClassif2 = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(product.AcCustTariff))
            {
                if ((await _pantheonApiCustTariffClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, product.AcCustTariff)) == null)
                {
                    product.AcCustTariff = string.Empty;
                }
            }

            // Success is true exactly when no error was collected.
            return new DataValidation
            {
                Success = !errors.Any(),
                Errors = errors
            };
        }

        /// <summary>
        /// Requires the delete right. viewType is passed unchanged to the price-items service.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> DeletePriceItem(int anQid, string viewType)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            StatusResponse result = await _productPriceItemsService.DeleteAsync(anQid, viewType);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a price list row through the service, after checking update rights.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SavePriceItem(ProductPriceItem model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            StatusResponse result = await _productPriceItemsService.SaveAsync(model);
            return Json(result);
        }

        /// <summary>
        /// A read-only lookup, so no permission check runs here.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetSubjectIdentCode(string ident, string subjectId)
        {
            LookupItemResponse response = await _productPriceItemsService.GetSubjectIdentCodeAsync(ident, subjectId);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Turns formulas into id/name pairs for a dropdown. For example, Code "F1", Name "Net" and
        /// Formula "x*2" give name "F1 | Net | x*2". With DenyGet, MVC rejects GET requests for
        /// this JSON.
        /// </summary>
        public async Task<JsonResult> GetFormulaList(string searchTerm = null)
        {
            IEnumerable<ItemFormula> response = await _productPriceItemsService.GetItemFormulaList(searchTerm);
            var formulaItems = response.Select(x => new
            {
                id = x.Code,
                name = $"{x.Code} | {x.Name} | {x.Formula}"
            });
            return Json(formulaItems, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Lookup items are converted into the Select2 dropdown format by the helper.
        /// </summary>
        public async Task<JsonResult> GetSubjTypes(string searchTerm = null)
        {
            IEnumerable<LookupItemResponse> response = await _productPriceItemsService.GetSubjTypes(searchTerm);
            return Json(Select2Helper.ToSelect2DropdownItems(response, null, true), JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Unlike the product template, this name uses the database localization instead of the
        /// user's localization.
        /// </summary>
        public FileResult DownloadProductsContractPriceImportTemplate()
        {
            var fileName = $"IDENT import CP {CurrentUser.DatabaseLocalization}.xlsx";
            string path = Server.MapPath(Url.Content($"~/Content/ExcelTemplates/{fileName}"));
            return File(path, "application/octet-stream", Localizer.Loc.ProductContractPriceImportFileName + ".xlsx");
        }

        /// <summary>
        /// Only renders the page. It needs no lookup lists, unlike ImportProducts.
        /// </summary>
        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000003421")]
        public ActionResult ImportProductContractPrices()
        {
            return View();
        }

        /// <summary>
        /// Follows the same upload flow as UploadProductsImportFile and uses the same import
        /// directory, so a file here replaces a same-named product import file.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> UploadProductContractPricesImportFile(HttpPostedFileBase file)
        {
            var fileName = "";
            string uploadPath = "";
            if (ModelState.IsValid)
            {
                foreach (var f in Request.Files)
                {
                    string name = (string)f;
                    fileName = Path.GetFileName(file.FileName);

                    if (file == null || !(file.ContentLength > 0))
                    {
                        break;
                    }

                    string zipDirectory = UserDirectoryHelper.ImportDirectory(CurrentUser.DatabaseLocalization.CodeToString(), CurrentUser.DomainName);
                    if (!Directory.Exists(zipDirectory))
                    {
                        Directory.CreateDirectory(zipDirectory);
                    }

                    uploadPath = Path.Combine(zipDirectory, fileName);
                    if (System.IO.File.Exists(uploadPath))
                    {
                        System.IO.File.Delete(uploadPath);
                    }

                    file.SaveAs(uploadPath);
                    break;
                }
            }

            return await ProcessedProductContractPrices(fileName);
        }

        /// <summary>
        /// Follows the same preview flow as ProcessedProducts, but parses contract-price rows,
        /// validates them with the contract-price rules, and sorts them through the price-items
        /// service.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProcessedProductContractPrices(string filePath)
        {
            string importDirectory = UserDirectoryHelper.ImportDirectory(CurrentUser.DatabaseLocalization.CodeToString(), CurrentUser.DomainName);
            filePath = Path.Combine(importDirectory, Path.GetFileName(filePath));
            var processResponse = new ProductsContractPricesExcelFileParseResponse();
            try
            {
                var parsedProducts = Mapper.Map<List<ImportProductContractPrice>>(ExcelProductContractPricesHelper.GetImportProductContractPricesDataFromExcelFile(filePath));
                var errors = new List<ValidationError>();
                foreach (var parsedProd in parsedProducts)
                {
                    var productDataValidationResult = await IsProductContractPriceDataValid(parsedProd);
                    if (!productDataValidationResult.Success)
                    {
                        parsedProd.HasErrors = true;
                        errors.AddRange(productDataValidationResult.Errors);
                    }
                }

                var sortedImportedProducts = await _productPriceItemsService.SortImportedProductsContractPricesAsync(new ProductContractPriceImportData { Products = parsedProducts });
                processResponse = Mapper.Map<ProductsContractPricesExcelFileParseResponse>(sortedImportedProducts);
                if (errors.Any())
                {
                    processResponse.Errors = errors;
                    processResponse.ProcessingSuccess = false;
                }
            }
            catch (Exception)
            {
                processResponse.ErrorMessage = Localizer.Loc.Error;
            }

            return Json(processResponse, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Behaves exactly like ProcessProducts: it checks update rights and sends the rows to the
        /// set-item API import.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProcessProductContractPrices(List<ImportProduct> products)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            var processingResult = await _pantheonApiTheSetItemClient.ImportProducts(CurrentUser.PantheonWebApiToken, new ProductImportData { Products = products });
            if (processingResult.ProcessingSuccess)
            {
                return Json(new { Success = true }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { Success = false, ErrorMessage = processingResult.ErrorMessage }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Commits contract-price rows through the price-items service. Success is signalled by
        /// Status equal to "T", and Error is passed back otherwise.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProcessProductsContractPrices(List<ImportProductContractPrice> products)
        {
            var processingResult = await _productPriceItemsService.ImportProductsContractPricesAsync(new ProductContractPriceImportData { Products = products });
            if (processingResult.Status == "T")
            {
                return Json(new { Success = true }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { Success = false, ErrorMessage = processingResult.Error }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Re-validates a single contract-price row from the preview with the same rules as the
        /// file import.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ProjectContractPriceValidation(ImportProductContractPrice product)
        {
            var productValidationResult = await IsProductContractPriceDataValid(product);
            return Json(new { success = !productValidationResult.Errors.Any(), errors = productValidationResult.Errors }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Checks one contract-price row. Unlike the product checks, nothing is blanked; each
        /// problem only adds an error for its column.
        /// </summary>
        private async Task<DataValidation> IsProductContractPriceDataValid(ImportProductContractPrice product)
        {
            var errors = new List<ValidationError>();
            // The ident must be present and at most 16 characters, and must name an existing
            // product. The lookup runs only when the first two conditions pass.
            if (string.IsNullOrEmpty(product.AcIdent))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcIdent" });
            }
            else if (product.AcIdent.Length > 16)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcIdent" });
            }
            else if ((await _pantheonApiTheSetItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, product.AcIdent)) == null)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcIdent" });
            }

            // The subject is required and must exist.
            if (string.IsNullOrEmpty(product.AcSubject))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcSubject" });
            }
            else if ((await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = product.AcSubject })) == null)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcSubject" });
            }

            // AcInvoInOut accepts only the two values "P" and "N". Any other value, or an empty
            // one, is reported.
            if (string.IsNullOrEmpty(product.AcInvoInOut) || (product.AcInvoInOut != "P" && product.AcInvoInOut != "N"))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AcInvoInOut" });
            }

            // The price must be present. A present value of 0 passes this check.
            if (product.AnContractPrice == null)
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AnContractPrice" });
            }

            // Only presence is checked here; the date text is not parsed.
            if (string.IsNullOrEmpty(product.AdValidityDateFrom))
            {
                errors.Add(new ValidationError { Id = product.Id, ColumnName = "AdValidityDateFrom" });
            }

            return new DataValidation
            {
                Success = !errors.Any(),
                Errors = errors
            };
        }

        #region Serial numbers
        /// <summary>
        /// Serves the serial-number grid with the DataTables server-side protocol. Paging and
        /// sorting from the request are merged into the API request. The three totals default to 0
        /// when the response is null.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SerialNumbersList(IdentGridFilterModel filterModel)
        {
            var request = DataTablesHelper.SetFilteringData(Mapper.Map<SetItemIdentRequest>(filterModel), Request);
            var response = await _pantheonApiTheSetItemClient.GetSerials(CurrentUser.PantheonWebApiToken, request);
            var result = DataTablesHelper.GenerateDataTablesResponse<ProductSerialNoFree, ProductSerialNoFreeViewModel>(response, filterModel, new { Sum = response?.Sum ?? 0, SumVat = response?.SumVat ?? 0, SumWithVat = response?.SumWithVat ?? 0 });
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes serial number data to the API unchanged and returns its result.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveSerialNumbersData(SetItemSerialNumbersData data)
        {
            var result = await _pantheonApiTheSetItemClient.SaveSerialNumberData(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the API's answer on whether the product has stock, for the client to use in the
        /// serial number tab.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> SetItemHasStock(string ident)
        {
            var result = await _pantheonApiTheSetItemClient.HasStock(CurrentUser.PantheonWebApiToken, ident);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Asks the API to recalculate serial number statuses for one product.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> SerialNoStatusRecalc(string ident)
        {
            var result = await _pantheonApiTheSetItemClient.SerialNoStatusRecalc(CurrentUser.PantheonWebApiToken, ident);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        /// <summary>
        /// Deletes one separate sale price row by its AnQid, after checking delete rights. As a GET
        /// endpoint it answers with AllowGet.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> DeleteSeparSalePrice(int anQid)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var response = await _pantheonApiTheSetItemClient.DeleteSeparSaleCalc(CurrentUser.PantheonWebApiToken, anQid);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a warehouse-specific price row, after checking update rights.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveSeparSalePrice(PaSetItemPriceForWrh model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.DenyGet);
            }

            var response = await _pantheonApiTheSetItemClient.SaveSetItemPriceForWrh(CurrentUser.PantheonWebApiToken, model);
            return Json(response);
        }

        /// <summary>
        /// Passes a price calculation request to the API and returns its result. It writes nothing,
        /// so no permission check runs.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SetItemGetPriceEx(SetItemPriceEx model)
        {
            var response = await _pantheonApiTheSetItemClient.SetItemGetPriceEx(CurrentUser.PantheonWebApiToken, model);
            return Json(response);
        }

        #region PartListTrees
        /// <summary>
        /// Loads the part-list tree of a product and maps it to grid rows.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> PartList(string ident)
        {
            var result = Mapper.Map<List<PartListGridModel>>(await _pantheonApiTheSetProdStClient.GetAsync(CurrentUser.PantheonWebApiToken, ident));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The grid model is mapped to the API tree type for the call, and the stored part is
        /// mapped back, so the grid receives the saved values.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> AddPart(PartListGridModel model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            PartListGridModel addedPart = Mapper.Map<PartListGridModel>(await _pantheonApiTheSetProdStClient.AddPartAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<ProdStTree>(model)));
            return Json(addedPart, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same mapping round trip as AddPart, for an existing part.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> UpdatePart(PartListGridModel model)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            PartListGridModel updatedPart = Mapper.Map<PartListGridModel>(await _pantheonApiTheSetProdStClient.UpdatePartAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<ProdStTree>(model)));
            return Json(updatedPart, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves the part-list fields of a product through the set-item client, not the part-list
        /// client.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SavePartListData(PaSetItem data)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var result = await _pantheonApiTheSetItemClient.UpdatePartListData(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Copies a part list as described in the request, after checking update rights.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> CopyPartList(CopyPartListRequest data)
        {
            StatusResponse statusResponse = ValidateUpdatePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var result = await _pantheonApiTheSetProdStClient.CopyPartList(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Removes the whole part list of one product, after checking delete rights.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeletePartList(string ident)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var result = await _pantheonApiTheSetProdStClient.DeleteAsync(CurrentUser.PantheonWebApiToken, ident);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Removes single positions from a part list. The request reuses the InvoiceItemRemoveData
        /// type.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeletePositionPartList(InvoiceItemRemoveData data)
        {
            StatusResponse statusResponse = ValidateDeletePermissions();
            if (statusResponse != null)
            {
                return Json(statusResponse, JsonRequestBehavior.AllowGet);
            }

            var result = await _pantheonApiTheSetProdStClient.DeletePositionAsync(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Prints a part list. On success the PDF bytes are returned Base64-encoded inside JSON; on
        /// an API error the print result itself is returned. MaxJsonLength is raised to
        /// int.MaxValue because the encoded PDF can exceed the serializer's default limit.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> PrintPartList(PartListPrintRequest data)
        {
            var printResult = await _pantheonApiTheSetProdStClient.Print(CurrentUser.PantheonWebApiToken, data);
            if (printResult != null)
            {
                if (string.IsNullOrEmpty(printResult.Error))
                {
                    if (Response != null)
                    {
                        // The header names the file PartList_ followed by the current date in
                        // dd_MM_yyyy form. It is added only when a Response object exists.
                        Response.Headers.Add("Content-Disposition", "inline; filename=PartList_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                    }

                    return new JsonResult()
                    {
                        Data = Convert.ToBase64String(printResult.Stream),
                        ContentType = "application/json",
                        ContentEncoding = System.Text.Encoding.UTF8,
                        JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                        MaxJsonLength = int.MaxValue
                    };
                }

                return Json(printResult, JsonRequestBehavior.DenyGet);
            }

            // A null print result produces no JSON body.
            return null;
        }
        #endregion

        #region NextPrev

        /// <summary>
        /// Returns the raw id of the next product after model.Id as a string, for the form's
        /// navigation buttons. A missing model gives an empty string.
        /// </summary>
        [HttpGet]
        public async Task<string> Next(NextPrevViewModel model)
        {
            if (model == null)
            {
                return string.Empty;
            }

            return await _pantheonApiTheSetItemClient.GetNextId(CurrentUser.PantheonWebApiToken, model.Id);
        }

        /// <summary>
        /// Mirrors Next for the previous product id.
        /// </summary>
        [HttpGet]
        public async Task<string> Prev(NextPrevViewModel model)
        {
            if (model == null)
            {
                return string.Empty;
            }

            return await _pantheonApiTheSetItemClient.GetPrevId(CurrentUser.PantheonWebApiToken, model.Id);
        }

        #endregion

        /// <summary>
        /// Renders the side menu partial. The same entries that Create and Edit use are filtered by
        /// the search keywords, and the active tab is marked.
        /// </summary>
        public ActionResult SideMenu(string keywords, string activeTitle, string id, string description, string productType)
        {
            var sideMenuItems = GetMenuItems(id, description, productType);
            var model = SideMenuHelper.GetFilteredItems(sideMenuItems, keywords, activeTitle);
            return View("_SideMenu", model);
        }

        /// <summary>
        /// Builds the product form's side menu. Each entry's Type is the tab key that Create and
        /// Edit compare against, such as "info", "PriceList" and "separSaleCalc". Each HelpId is
        /// what GetHelpId returns for that tab.
        /// </summary>
        private IEnumerable<SideMenuModel> GetMenuItems(string id, string description, string productType)
        {
            // An empty id means a new product, so every tab posts back to Create; otherwise every
            // tab goes to Edit.
            string action = string.IsNullOrEmpty(id) ? "Create" : "Edit";
            string controller = "Products";
            var menuItems = new List<SideMenuModel>
            {
                new SideMenuModel
                {
                    // The navigation entry shows the product id as its title, which is empty while
                    // creating.
                    IsNavigation = true,
                    Title = id,
                    Description = description,
                    Tooltip = Localizer.Loc.OpenProducts,
                    Id = id,
                    Controller = controller
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ProductMenuBasicDataTitle,
                    Description = Localizer.Loc.ProductMenuBasicDataDescription,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "info",
                    HelpId = "1000000994"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ProductMenuContractPriceListTitle,
                    Description = Localizer.Loc.ProductMenuContractPriceListDescription,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "PriceList",
                    HelpId = "1000000971",
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ProductMenuSerialNoTitle,
                    Description = string.Empty,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "serialNo",
                    HelpId = "1000002755"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ProductMenuPackagingTitle,
                    IsHidden = CurrentUser.DatabaseLocalization != Localization.Code.EN,
                    Description = Localizer.Loc.ProductMenuPackagingDescription,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "packaging",
                    HelpId = "1000002158"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.SubjectCodes,
                    Description = Localizer.Loc.WhichSubjectsAreConnected,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "codes",
                    HelpId = "1000000994"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.SeparateCalculation,
                    Description = string.Empty,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "separSaleCalc",
                    HelpId = "1000005161"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.Specification,
                    IsHidden = (productType != "P" &&
                    productType != "U" &&
                    productType != "C" &&
                    productType != "A" && productType != "G" &&
                    productType != "H") || !_authInfo.CanAccess("SIFARTMSKOS"),
                    Description = Localizer.Loc.ProductMenuNomenclatureDescription,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "partList",
                    HelpId = "1000005832"
                },
            };
            // The packaging tab is shown only for the EN database localization. The Specification
            // tab needs both a product type of P, U, C, A, G or H and access to SIFARTMSKOS.
            return menuItems;
        }

        /// <summary>
        /// Loads a product's price list rows and fills in display text for each subject or subject
        /// type. It then inserts a blank entry row at the top, dated today in the primary currency.
        /// </summary>
        private async Task<IEnumerable<ProductPriceItem>> GetProductPriceItemsAsync(string viewType, string id)
        {
            var productPriceItems = (await _productPriceItemsService.GetProductPriceItemsAsync(viewType, id)).ToList();
            // The subject type lookup is loaded once and reused for every row.
            var subjectPersons = await _productPriceItemsService.GetSubjTypes(null);
            foreach (var item in productPriceItems)
            {
                // The match compares the lookup Key as a string with SubjOrSubjType. Rows without
                // a match get null display text.
                item.SubjOrSubjTypeShowText = subjectPersons.FirstOrDefault(q => q.Key.ToString() == item.SubjOrSubjType)?.Name;
            }
            // This leading row is the empty entry line for a new price. It sets no AnQid or
            // DateEnd, which is why the date filters in Edit let it through.
            productPriceItems.Insert(0, new ProductPriceItem { DateStart = DateTime.Now.Date, Currency = (await _productPriceItemsService.GetPrimCurrency())?.Key?.ToString() });
            return productPriceItems;
        }

        /// <summary>
        /// Lists the six serial number column codes in a fixed order. Each label is the code
        /// followed by its localized text, for example "N - " plus SerialNumberN.
        /// </summary>
        private List<DropdownModel> GetSnColumns()
        {
            return new List<DropdownModel> {
                    new DropdownModel { Id = "N", Name = $"N - {Localizer.Loc.SerialNumberN}" },
                    new DropdownModel { Id = "S", Name = $"S - {Localizer.Loc.SerialNumberS}" },
                    new DropdownModel { Id = "K", Name = $"K - {Localizer.Loc.SerialNumberK}" },
                    new DropdownModel { Id = "P", Name = $"P - {Localizer.Loc.SerialNumberP}" },
                    new DropdownModel { Id = "E", Name = $"E - {Localizer.Loc.SerialNumberE}" },
                    new DropdownModel { Id = "O", Name = $"O - {Localizer.Loc.SerialNumberO}" },
                };
        }

        /// <summary>
        /// Returns null when the user may update SIFART. Otherwise it returns a failed status with
        /// the PERMISSIONS_UPDATE message key, which callers send back as JSON.
        /// </summary>
        private StatusResponse ValidateUpdatePermissions()
        {
            if (!_authInfo.CanUpdate("SIFART"))
            {
                return new StatusResponse { Status = false, Message = "PERMISSIONS_UPDATE" };
            }

            return null;
        }

        /// <summary>
        /// Follows the same contract as ValidateUpdatePermissions, for the delete right and the
        /// PERMISSIONS_DELETE key.
        /// </summary>
        private StatusResponse ValidateDeletePermissions()
        {
            if (!_authInfo.CanDelete("SIFART"))
            {
                return new StatusResponse { Status = false, Message = "PERMISSIONS_DELETE" };
            }

            return null;
        }
    }
}
