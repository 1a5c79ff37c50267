/*
 * Serves the received-bill edit form as JSON for GET requests. One action loads a single move by
 * id and returns it as an edit model, enriched with system and set parameters, pay-order status,
 * printer settings and linked files. The other action returns the option lists the form needs.
 * Both actions fetch the move first and return no JSON when it does not exist. Every remote call
 * passes the current user's Pantheon Web API token and is awaited before the next starts, so the
 * calls run one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Cyrillic.Convert;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Web;
using Unity;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1007437")]
    [RedirectAuthorize(Roles = "PROMET")]
    public class ReceivedBillPOCController : Controller
    {
        #region private members

        /// <summary>
        /// Each client is assigned once by the constructor and is then only read by the actions.
        /// </summary>
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiSetPayRefTemplateClient _pantheonApiSetPayRefTemplateClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        /// <summary>
        /// Although the field name says category type, the value is the item category client;
        /// GetFormViewMeta uses it to load the primary and secondary identification classifiers.
        /// </summary>
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPayOrdersService _payOrdersService;
        private readonly IPantheonApiCustTariffClient _pantheonApiCustTariffClient;
        /// <summary>
        /// This field has the same interface type as _pantheonApiDocumentTypeClient. Get resolves
        /// the cash register device through this field and the document type through the other one.
        /// </summary>
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiSubjectContactClient _pantheonApiSubjectContactClient;
        private readonly IPantheonApiDeliveryTypeClient _pantheonApiDeliveryTypeClient;
        private readonly IPantheonApiSetParam2Client _pantheonApiSetParam2Client;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiSetParamClient _pantheonApiSetParamClient;
        private readonly IPantheonApiSysParamPrimCurrClient _pantheonApiSysParamPrimCurrClient;
        private readonly IPantheonApiCashRegClient _pantheonApiCashRegClient;
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;
        private readonly IPantheonApiTaskClient _pantheonApiTaskClient;

        /// <summary>
        /// Copies each injected dependency into its matching field. A null argument is stored as is
        /// and fails only when an action first calls that field.
        /// </summary>
        public ReceivedBillPOCController(IPantheonApiTheMoveClient pantheonApiTheMoveClient, IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiDepartmentClient pantheonApiDepartmentClient, IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient, IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient,
            IPantheonApiDocTextClient pantheonApiDocTextClient, IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient, 
            IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient,
            IPantheonApiSetPayRefTemplateClient pantheonApiSetPayRefTemplateClient,
            IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiTaxClient pantheonApiTaxClient,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient,
            IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient, IPantheonApiSysParamClient pantheonApiSysParamClient, IPayOrdersService payOrdersService,
            IPantheonApiCustTariffClient pantheonApiCustTariffClient,
            IPantheonApiDocumentTypeClient documentTypeClient, IPantheonApiSettingsClient pantheonApiSettingsClient,
            IPantheonApiSubjectContactClient pantheonApiSubjectContactClient, IPantheonApiDeliveryTypeClient pantheonApiDeliveryTypeClient,
            IPantheonApiSetParam2Client pantheonApiSetParam2Client,
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient,
            IPantheonApiSetParamClient pantheonApiSetParamClient,
            IPantheonApiSysParamPrimCurrClient pantheonApiSysParamPrimCurrClient,
            IPantheonApiCashRegClient pantheonApiCashRegClient,
            IPantheonApiDocumentClient pantheonApiDocumentClient,
            IPantheonApiTaskClient pantheonApiTaskClient)
        {
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiSetPayRefTemplateClient = pantheonApiSetPayRefTemplateClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _payOrdersService = payOrdersService;
            _pantheonApiCustTariffClient = pantheonApiCustTariffClient;
            _documentTypeClient = documentTypeClient;
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiSubjectContactClient = pantheonApiSubjectContactClient;
            _pantheonApiDeliveryTypeClient = pantheonApiDeliveryTypeClient;
            _pantheonApiSetParam2Client = pantheonApiSetParam2Client;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiSetParamClient = pantheonApiSetParamClient;
            _pantheonApiSysParamPrimCurrClient = pantheonApiSysParamPrimCurrClient;
            _pantheonApiCashRegClient = pantheonApiCashRegClient;
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
            _pantheonApiTaskClient = pantheonApiTaskClient;
        }

        #endregion private members
        #region Controller methods

        /// <summary>
        /// This method is used for retrieving information about the particular move of type Invoice.
        /// It gets the move from API and returns data structure with additional information.
        /// </summary>
        /// <param name="id">It is the primary key for Move record</param>
        /// <returns>It is data structure with move information and additional data that is needed for the edit form</returns>
        [HttpGet]
        [SiteHelp(HelpId = "1007437", ExampleHelpId = "1000002934")]
        public async Task<JsonResult> Get(string id, bool hasPayOrderError = false, bool addedNewDocument = false)
        {
            // Every later lookup depends on the move, so it is fetched first. An unknown id ends
            // the action with a null result, which MVC turns into an empty response instead of a
            // JSON body.
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (move == null)
            {
                return null;
            }

            // The country matches when its ISO code starts with the database localization code,
            // either as written or converted to Serbian Cyrillic. Countries with a null ISO code
            // are skipped and the first match wins. With no match, country stays null and
            // SelectedCountry later becomes an empty string.
            List<PaCountry> countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            PaCountry country = countries.FirstOrDefault(c =>
                c.ISOCode != null && (c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization)) || c.ISOCode.StartsWith(Cyrillic.Convert.Extensions.ToSerbianCyrilic(Localization.CodeToString(CurrentUser.DatabaseLocalization)))));

            // Only used below to pick the default measurement unit for a new set item.
            var measurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            //Basic parameters from SYSPARA
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // setParam2 supplies the advance payment message type. setParam supplies the
            // department, sale-method and company-name flags.
            var setParam2 = await _pantheonApiSetParam2Client.GetAsync(CurrentUser.PantheonWebApiToken);
            var setParam = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var tPaReports = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometPreDob");
            //Operation for calculating curency rate
            var sysParamPrimCurrencyOperation = await _pantheonApiSysParamPrimCurrClient.GetCalcOperationAsync(CurrentUser.PantheonWebApiToken,
                move.Date.HasValue ? move.Date.Value : DateTime.Now);

            // get document type 
            var cashRegisterDocType = await _pantheonApiDocumentTypeClient.GetDocumentTypeById(CurrentUser.PantheonWebApiToken, move.DocType);
            // get cash register device 
            CashRegisterDevice cashRegisterDevice = null;
            // The list starts empty so that a default exists before the device lookup below.
            List<string> printerSettings = new List<string>();
            if (move != null)
            {
                // The move's document type resolves the cash register device. That device is then
                // passed to the settings client to get the printer settings, which end up in
                // model.PrintSettings.
                cashRegisterDevice = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, move.DocType);
                printerSettings = await _pantheonApiSettingsClient.GetPrinterSettings(CurrentUser.PantheonWebApiToken, cashRegisterDevice);
            }

            // AutoMapper builds the model from the move; the assignments that follow add fields or
            // overwrite mapped ones, so they must stay after this call.
            var model = Mapper.Map<ReceivedBillsCreateViewModel>(move);
            // The mapped note is replaced with the plain-text form that PdfHelper.GetNotePlainText
            // returns for it.
            model.Note = PdfHelper.GetNotePlainText(model.Note);
            model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            // RoundingHelper turns both rounding settings into decimal counts; receiving rounding
            // comes from the system parameters and price rounding from the move itself.
            model.RoundReceiving = RoundingHelper.GetNumberOfDecimals(sysParam.RoundReceiving);
            model.RoundPrice = RoundingHelper.GetNumberOfDecimals(move.RoundPrice);
            model.Price1Text = sysParam.Price1;
            model.Price2Text = sysParam.Price2;
            model.Price3Text = sysParam.Price3;
            model.Price4Text = sysParam.Price4;
            model.IsVATObligee = sysParam.IsVATObligee;
            model.SelectedCountry = country?.Country ?? string.Empty;
            // A pay-order document type that is null, empty or only whitespace marks the document
            // as internal; for example "  " trims to "" and gives true.
            model.IsInternalDoc = string.IsNullOrEmpty(move.DocTypePayOrd?.Trim());
            model.LinkedDocs = move.LinkedDocs;
            model.TransItems = move.TransItems;

            // Defaults for creating a new set item from this form, taken mainly from the system
            // parameters.
            model.SetItemModel = new SetItemEditViewModel()
            {
                IsActive = true,
                SelectedProductTypeId = sysParam.DefaultSetOfItem,
                SelectedTaxGroupId = sysParam.DefaultVATCode,
                SelectedMeasurementUnitId = measurementUnits.Any(a => a.Id == "KOS") ? measurementUnits.FirstOrDefault(x => x.Id == "KOS").Id : string.Empty,
                Price0 = sysParam.Price0,
                Price1 = sysParam.Price1,
                Price2 = sysParam.Price2,
                Price3 = sysParam.Price3,
                Price4 = sysParam.Price4,
                Id = sysParam.GenerItemNoLen > 0 ? (sysParam.GenerItemNoConst != null ? sysParam.GenerItemNoConst + new string('?', sysParam.GenerItemNoLen) : "") : "",
                MainColors = WorkHoursHelper.GetMainColors()
            };
            //payOrder info
            var payInfo = await _payOrdersService.CheckIfPayorderExists(id);
            // Pay-order status is looked up by the move id that came in with the request, not by a
            // mapped field.
            model.IsPayorderExist = payInfo.IsPayorderExist;
            model.ExistingPayOrderAcKey = payInfo.AcKey;
            // Only a non-empty key is formatted for display; a null or empty key is copied through
            // unchanged, and ExistingPayOrderAcKey keeps the raw value.
            model.ExistingPayOrderAcKeyView = !string.IsNullOrEmpty(payInfo.AcKey) ? InvoiceHelper.FormatAcKey(payInfo.AcKey) : payInfo.AcKey;
            model.PrintSettings = printerSettings;
            //Basic params from sysparams and SETPARAM
            model.CompanyCurrency = sysParam.Currency;
            model.AdvancePaymentMsgType = setParam2.AcAdvancePaymentMsg;
            model.FillDeptFromCostDrv = setParam.FillDeptFromCostDrv;
            model.FilterDeptForCostDrv = setParam.FilterDeptForCostDrv;
            model.FxRateCalcOperation = sysParamPrimCurrencyOperation;
            model.GenerItemNoLen = sysParam.GenerItemNoLen;
            model.GenerItemNoFieldLen = sysParam.GenerItemNoFieldLen;
            model.GenerItemNoConst= sysParam.GenerItemNoConst;
            model.GenerItemNoField= sysParam.GenerItemNoField;
            // Reports whether the request came right after a new document was added.
            model.DocumentTabActive = addedNewDocument;
            model.DefaultSubjWayOfSale = setParam?.SubjSaleMethod;
            model.DefaultSubjWayOfSaleSupplier = setParam?.SubjSuppSaleMethod;
            model.CalcInvoInFallDue = sysParam.CalcInvoInFallDue;
            model.CurrencyFxRateType = sysParam.CalcInvoInFxRate;
            model.OurCompIsName2 = setParam.OurCompIsName2;
            model.FillRefFromSubj = sysParam.FillRefFromSubj;
            model.FillDeptFromPersonResp = sysParam.FillDeptFromPersonResp;
            model.SetsItemSrchSubjCode = sysParam.SetsItemSrchSubjCode;

            // Supplier and driver names are filled only when this flag is set. Each one uses the
            // party's name, falls back to its Id when the name is empty, and becomes an empty
            // string when the party is missing; for example, an issuer with an empty name and Id
            // "S1" gives "S1".
            if (setParam.OurCompIsName2)
            {
                model.Supplier = move.Issuer != null ? string.IsNullOrEmpty(move.Issuer.Name) ? move.Issuer.Id : move.Issuer.Name : string.Empty;
                model.Driver = move.ThirdParty != null ? string.IsNullOrEmpty(move.ThirdParty.Name) ? move.ThirdParty.Id : move.ThirdParty.Name : string.Empty;
            }
            // Files are gathered from every linked document in list order, skipping documents
            // whose file list is null or empty. DocumentKey is the Id of the last linked document.
            // Without linked documents, Files and DocumentKey keep whatever the mapping set.
            if (move.LinkedDocuments != null && move.LinkedDocuments.Count > 0)
            {
                model.Files = new List<FileData>();
                move.LinkedDocuments.ForEach(linkedDocument =>
                {
                    if (linkedDocument.Files != null && linkedDocument.Files.Any())
                    {
                        model.Files.AddRange(Mapper.Map<List<FileData>>(linkedDocument.Files));
                    }
                });

                model.DocumentKey = move.LinkedDocuments.Last().Id;
            }
            // AllowGet is required because MVC refuses to return JSON to a GET request by default.
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        ///  Get meta data for form-view for wheb editing received bill
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<JsonResult> GetFormViewMeta(string id)
        {
            // Same null-result rule as Get. The move itself is only needed for its document type,
            // which selects the status list below.
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (move == null)
            {
                return null;
            }

            // The lists loaded below are set on this model before it is returned.
            var model = new ReceivedBillPOCFormViewModel();
            
            //Doc Type's options
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetReceivedBillsDocTypes(CurrentUser.PantheonWebApiToken, true, true, true));

            // get document texts
            var docTexts = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken));

            // The country list is loaded once and used twice: for the own-country match, which
            // follows the same rule as in Get, and for the sorted list. With the default string
            // comparer, null ISO codes sort first.
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var ourCountry = countries.FirstOrDefault(c =>
                c.ISOCode != null && (c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization)) || c.ISOCode.StartsWith(Cyrillic.Convert.Extensions.ToSerbianCyrilic(Localization.CodeToString(CurrentUser.DatabaseLocalization)))));
            // The form gets the countries sorted by ISO code.
            var sortedCountryList = countries.OrderBy(x => x.ISOCode);

            // get status types
            var docTypeStatuses = Mapper.Map<List<PaDocTypeStatus>>(await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, move.DocType));
            // get payment methods
            var supplierPaymentMethods = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);
            // get warehouses
            var ourWarehouses = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken, false, ""));
            // get departments
            var ourDepartments = Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // get our persons
            var ourPersonResponsible = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken, null));
            // get pay reference templates
            var ourPayRefTemplates = Mapper.Map<List<DropdownModel>>(await _pantheonApiSetPayRefTemplateClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // get taxes
            var taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);

            // get measurement units
            var measurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            //Doc Type's options for setitem change
            var setItemChangeDocTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
       
            // the types of sets of items 
            var theSetItemTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // Identification primary classifier
            var identPrimary = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            
            //Identification secondary classifier
            var identSocendary = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);

            //Custom Duty rates
            var customTariffs = Mapper.Map<List<DropdownModel>>(await _pantheonApiCustTariffClient.GetAllAsync(CurrentUser.PantheonWebApiToken));

            // Subject contact types and values
            model.SubjectContactOptions = SubjectContactHelper.GetSubjectContactOptions();
            //Delivery  types
            var deliveryTypes = await _pantheonApiDeliveryTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // The projection is lazy and runs at the ToList call below. Each currency becomes a
            // dropdown item whose value is the code and whose text is the code followed by the
            // name, for example value "EUR" and text "EUR - Euro".
            var currencies = await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var dropdownCurrencies = currencies.Select(s => new SelectListItem()
            {
                Value = s.Currency,
                Text = s.Currency + " - " + s.Name
            });
            // Every list loaded above is attached to the model here, and the form reads its
            // options from these properties.
            model.DocTypes = docTypes;
            model.DocTexts = docTexts;
            // The sorted country sequence is materialized here, so the order is fixed before
            // serialization.
            model.Countries = sortedCountryList.ToList();
            model.OurCountry = ourCountry;
            model.DocTypeStatuses = docTypeStatuses;
            model.SupplierPaymentMethods = supplierPaymentMethods;
            model.OurWarehouses = ourWarehouses;
            model.OurDepartments = ourDepartments;
            model.OurPersonResponsible = ourPersonResponsible;
            model.OurPayRefTemplates = ourPayRefTemplates;
            model.Taxes = taxes;
            model.MeasurementUnits = measurementUnits;
            model.SetItemChangeDocTypes = setItemChangeDocTypes;
            model.TheSetItemTypes = theSetItemTypes;
            model.IdentPrimary = identPrimary;
            model.IdentSecondary = identSocendary;
            model.CustomTariffs = customTariffs;
            model.DeliveryTypes = deliveryTypes;
            model.Currencies = dropdownCurrencies.ToList();
            return Json(model, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
