/*
 * Builds the form for a new wholesale document opened from a case and renders it with the
 * wholesale Create view. Lookup data comes from Pantheon API clients, each called with the current
 * user's token. A default document type is chosen from the posted value, then a cookie, then the
 * first wholesale type, and that type's rounding settings override the system parameters. Dates,
 * note, case number and receiver are pre-filled from the selected performed tasks. If the task
 * names a case participant and no buyer matches, the participant's subject is flagged as a buyer
 * and buyers are reloaded before everything is placed on the model and ViewBag.
 */
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using SELTATIX.Contracts.Enums;
using System.Globalization;
using Cyrillic.Convert;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
        /// <summary>
        /// selectedDocType is read without a null check, so the binder must always supply a form
        /// object. selectedPerformedTasks may be null or empty, and then the case-specific fields
        /// stay empty.
        /// </summary>
        public async Task<ActionResult> Create(WholesaleCreateFormData selectedDocType, List<SelectedPerformedTaskModel> selectedPerformedTasks)
        {
            // A document type posted by the caller has first priority when the default type is
            // chosen below.
            var selectedDocTypeId = selectedDocType.DocType;

            // wholesale document types
            var pantheonDocumentTypes = await _pantheonApiDocumentTypeClient.GetWholesaleDocTypes(CurrentUser.PantheonWebApiToken, false);
            // documentTypes is the list that every later default-type decision checks against,
            // including the cookie value and CanFiscalize.
            var documentTypes = Mapper.Map<List<DocTypeViewModel>>(pantheonDocumentTypes);

            // countries
            var countriesFromPantheon = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // The country is matched by an ISO code that starts with the database localization
            // code, either as written or converted to Serbian Cyrillic. The first match wins, and
            // the result is null when the client returns null or nothing matches. SelectedCountry
            // then becomes an empty string.
            var currentCountry = countriesFromPantheon?.FirstOrDefault(c => c.ISOCode != null &&
                                                                            (c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization)) ||
                                                                             c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization).ToSerbianCyrilic())));
            var countries = Mapper.Map<List<DropdownModel>>(countriesFromPantheon);

            // document statuses
            var pantheonDocumentStatuses = await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, "3000");
            // These statuses are sorted later, and the lowest Status becomes the initial status of
            // the new document. "N" is used when the list is empty or null.
            var documentStatuses = Mapper.Map<List<PaDocTypeStatus>>(pantheonDocumentStatuses);

            // dropdown data (payment types, warehouses, departments, taxes, users, reference codes)
            var pantheonPaymentMethods = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            var paymentTypes = pantheonPaymentMethods;

            var pantheonSysUsers = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            // The Pantheon user is matched on CurrentUser.Id. When no user matches, ClerkId falls
            // back to 0.
            var pantheonCurrentUser = pantheonSysUsers.FirstOrDefault(x => x.Id == CurrentUser.Id);

            // The report tree is only formatted onto the model when it has at least one entry.
            var pantheonReportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometIzdDobDok");

            var docTypeCookie = CookieHelper.GetCookieClaim<string>(Request, JwtToken.WholesaleDTCookieName, "wholesaleDocType");
            // Priority order: posted type, then cookie, then first wholesale type, then an empty
            // string. For example, an empty post with the cookie "X" gives "X", and with no cookie
            // and types ["B","C"] it gives "B".
            var defaultDocType = !string.IsNullOrEmpty(selectedDocTypeId) ? selectedDocTypeId :
                                                                          !string.IsNullOrEmpty(docTypeCookie) ? docTypeCookie :
                                                                          documentTypes != null && documentTypes.Count() > 0 ? documentTypes.FirstOrDefault().Id : string.Empty;

            // system parameters
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            // set params 2
            var setParams2 = await _pantheonApiSetParam2Client.GetAsync(CurrentUser.PantheonWebApiToken);

            // set params
            var setParams = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);

            // The exchange-rate calculation operation is requested for the current moment and
            // passed to the form unchanged.
            var fxRateCalcOperation = await _pantheonApiSysParamPrimCurrClient.GetCalcOperationAsync(CurrentUser.PantheonWebApiToken, DateTime.Now);

            docTypeCookie = documentTypes.Any(c => c.Id == docTypeCookie) ? docTypeCookie : null;

            var docTxtViewModels = new List<DocTextViewModel>();
            // Document texts are loaded for the type chosen above. Their ids, joined with commas,
            // become the model's Statement, so "1" and "4" give "1,4".
            if (!string.IsNullOrEmpty(defaultDocType))
            {
                var pantheonDocTexts = await _pantheonApiDocTextClient.GetByDocTypeAsync(CurrentUser.PantheonWebApiToken, defaultDocType);
                docTxtViewModels = Mapper.Map<List<DocTextViewModel>>(pantheonDocTexts);
            }

            var printSettings = new List<string>();

            WebApi.Contracts.CashRegisterDevice pantheonCashRegisterDevice = null;

            // Before the device lookup, the default type is checked against the current wholesale
            // list. A type missing from that list, such as a stale cookie value "A" with types
            // ["B","C"], is replaced by "B", or by null when the list is empty.
            if (defaultDocType != null)
            {
                // default document type
                defaultDocType = documentTypes != null && documentTypes.Any(c => c.Id == defaultDocType) ? defaultDocType : documentTypes?.FirstOrDefault()?.Id;

                // cash register device
                pantheonCashRegisterDevice = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, defaultDocType);

                // print settings
                printSettings = await _pantheonApiSettingsClient.GetPrinterSettings(CurrentUser.PantheonWebApiToken, pantheonCashRegisterDevice);
            }

            // The user's department is read for the current user id and shown on the form as
            // UserDepartment.
            var departmentFromPantheon = await _pantheonApiSubjectContactClient.GetUserDeparmentAsync(CurrentUser.PantheonWebApiToken, CurrentUser.Id);

            // When this document type is found, its rounding values take precedence over the
            // system parameters for all five rounding settings. When it is null, the system
            // parameters are used instead.
            var pantheonDocumentType = await _pantheonApiDocumentTypeClient.GetDocumentTypeById(CurrentUser.PantheonWebApiToken, defaultDocType);

            // A task that carries a participant is preferred. Otherwise the first task is taken,
            // and the result is null when the list is null or empty.
            var selectedTask = selectedPerformedTasks?.FirstOrDefault(t => t.ParticipantId != null);

            if (selectedTask == null)
            {
                selectedTask = selectedPerformedTasks?.FirstOrDefault();
            }

            var note = selectedTask?.Note;

            var dateInString = selectedTask?.DocDate;
            var vatDateInString = selectedTask?.VatDate;

            DateTime? date = null;
            DateTime? vatDate = null;

            // The document date must match Loc.DateFormat exactly. An unparseable value falls back
            // to the current time, while a missing value stays null and the model later uses the
            // current time as well.
            if (!string.IsNullOrEmpty(dateInString))
            {
                try
                {
                    date = DateTime.ParseExact(dateInString, Loc.DateFormat, null);
                }
                catch
                {
                    date = DateTime.Now;
                }
            }

            // The VAT date follows the same rule and feeds TaxDate.
            if (!string.IsNullOrEmpty(vatDateInString))
            {
                try
                {
                    vatDate = DateTime.ParseExact(vatDateInString, Loc.DateFormat, null);
                }
                catch
                {
                    vatDate = DateTime.Now;
                }
            }

            // Date and InvoiceDate share the parsed task date, and DateDue is always the current
            // time. The rounding fields are converted to decimal counts through RoundingHelper.
            // FiscalizeTip can only be true for the RS localization when AcFiscaliseTip equals
            // "T".
            var model = new WholesaleCreateFormData
            {
                Date = date ?? DateTime.Now,
                DateDue = DateTime.Now,
                InvoiceDate = date ?? DateTime.Now,
                TaxDate = vatDate ?? DateTime.Now,
                MoveNonMatOpenDate = sysParams.MoveNonMatOpenDate,
                DocType = defaultDocType,
                CanFiscalize = !string.IsNullOrEmpty(defaultDocType) && documentTypes != null && documentTypes.Any() ? documentTypes.FirstOrDefault(x => x.Id == defaultDocType).CanFiscalize : false,
                ClerkId = pantheonCurrentUser?.Id ?? 0,
                Status = documentStatuses != null && documentStatuses.Count > 0 ? documentStatuses.OrderBy(o => o.Status).First().Status : "N",
                DefaultDecimalPlacesPrice = sysParams.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParams.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParams.DefaultDecimalPlacesQuantity,
                Price1Text = sysParams.Price1,
                Price2Text = sysParams.Price2,
                Price3Text = sysParams.Price3,
                Price4Text = sysParams.Price4,
                IsVATObligee = sysParams.IsVATObligee,
                Statement = docTxtViewModels.Count > 0 ? string.Join(",", docTxtViewModels.Select(x => x.Id)) : string.Empty,
                Currency = sysParams.Currency,
                SelectedCountry = currentCountry != null && currentCountry.Country != null ? currentCountry.Country : string.Empty,
                PrintSettings = printSettings,
                UserDepartment = departmentFromPantheon,
                StatusDisplay = Loc.NotConfirmed,
                CurrencyFxRateType = sysParams.CalcInvoOutFxRate,
                FxRateCalcOperation = fxRateCalcOperation,
                CompanyCurrency = sysParams.Currency,
                AdvancePaymentMsgType = setParams2.AcAdvancePaymentMsg,
                FillDeptFromCostDrv = setParams.FillDeptFromCostDrv,
                FilterDeptForCostDrv = setParams.FilterDeptForCostDrv,
                RoundTSetting = pantheonDocumentType != null ? pantheonDocumentType.RoundT : sysParams.RoundT,
                RoundValueSetting = pantheonDocumentType != null ? pantheonDocumentType.RoundPrice : sysParams.RoundPrice,
                RoundPrice = RoundingHelper.GetNumberOfDecimals(pantheonDocumentType != null ? pantheonDocumentType.RoundPrice : sysParams.RoundPrice),
                RoundT = RoundingHelper.GetNumberOfDecimals(pantheonDocumentType != null ? pantheonDocumentType.RoundT : sysParams.RoundT),
                RoundTfc = RoundingHelper.GetNumberOfDecimals(pantheonDocumentType != null ? pantheonDocumentType.RoundTfc : sysParams.RoundTfc),
                RoundValue = RoundingHelper.GetNumberOfDecimals(pantheonDocumentType != null ? pantheonDocumentType.RoundValue : sysParams.RoundValue),
                RoundValueOc = RoundingHelper.GetNumberOfDecimals(pantheonDocumentType != null ? pantheonDocumentType.RoundValueOc : sysParams.RoundValueOc),
                DefaultSubjWayOfSale = setParams?.SubjSaleMethod,
                DefaultSubjWayOfSaleSupplier = setParams?.SubjSuppSaleMethod,
                CalcInvoOutFallDue = sysParams.CalcInvoOutFallDue,
                OurCompIsName2 = setParams.OurCompIsName2,
                FillRefFromSubj = sysParams.FillRefFromSubj,
                FillDeptFromPersonResp = sysParams.FillDeptFromPersonResp,
                FiscalizeTip = CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS ? setParams2.AcFiscaliseTip == "T" : false,
                SetsItemSrchSubjCode = sysParams.SetsItemSrchSubjCode,
                MaxCashPayment = setParams2.AnMaxCashPayment,

                // additional data for prometi case
                SelectedPerformedTasks = selectedPerformedTasks,
                Note = !string.IsNullOrEmpty(note) ? note : string.Empty,
                CaseNumber = selectedTask?.CaseNumber
            };

            // Buyers are searched by the task's receiver name only when a task exists. Otherwise
            // null is passed to the mapper, and any buyer list comes only from the reload below.
            var pantheonReceivers = selectedTask != null ? await _pantheonApiSubjectClient.GetBuyersAsync(CurrentUser.PantheonWebApiToken, selectedTask.ReceiverName) : null;
            var receivers = Mapper.Map<List<SubjectTypeaheadViewModel>>(pantheonReceivers);

            // The discount string is parsed with the invariant culture and any number style, so
            // "12.5" gives 12.5. A missing discount gives 0.
            var discount = selectedTask?.Discount != null ? decimal.Parse(selectedTask.Discount, NumberStyles.Any, CultureInfo.InvariantCulture) : 0;

            if (pantheonReportTree != null && pantheonReportTree.Count > 0)
            {
                // ReportsHelper formats the tree using the controller's auth info before it is
                // attached to the model.
                model.ReportTreeViewModel = ReportsHelper.FormatReportTree(pantheonReportTree, _authInfo);
            }

            // A participant lookup needs both the task's participant id and a case number. The
            // participant is found by id among that case's participants.
            if (selectedTask?.ParticipantId != null && !string.IsNullOrEmpty(model.CaseNumber))
            {
                var paCostDrvTmSubject = (await _casesService.GetCaseParticipantsAsync(model.CaseNumber))?.FirstOrDefault(x => x.Id == selectedTask.ParticipantId);

                if (paCostDrvTmSubject != null)
                {
                    // The participant's id and subject replace the receiver on the model, so the
                    // form shows the case participant.
                    model.ParticipantId = paCostDrvTmSubject.Id;
                    model.ReceiverName = paCostDrvTmSubject.Subject;

                    // When the receiver-name search found no buyers, the first subject matching
                    // the participant's subject is marked as a buyer ("T") and saved. The buyer
                    // search is then repeated with the task's receiver name.
                    if (receivers == null || receivers.Count == 0)
                    {
                        var receiversFromPantheon = await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, paCostDrvTmSubject.Subject);
                        var paSubject = receiversFromPantheon?.FirstOrDefault();
                        if (paSubject != null)
                        {
                            paSubject.IsBuyer = "T";

                            await _pantheonApiSubjectClient.Update(CurrentUser.PantheonWebApiToken, paSubject);
                        }

                        pantheonReceivers = await _pantheonApiSubjectClient.GetBuyersAsync(CurrentUser.PantheonWebApiToken, selectedTask.ReceiverName);
                        receivers = Mapper.Map<List<SubjectTypeaheadViewModel>>(pantheonReceivers);
                    }
                }
            }

            // The lists below feed the view's dropdowns and lookups and are fetched after the
            // model is built.
            ViewBag.DocumentTypes = documentTypes;
            ViewBag.DocTexts = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // Country prefixes are ordered by Id and bound with Id as the value and Name as the
            // text.
            ViewBag.Prefixes = new SelectList(countries.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countriesFromPantheon);
            ViewBag.DocumentStatuses = documentStatuses;
            // When payment methods are null, an empty list is stored so the view always receives a
            // collection.
            ViewBag.PaymentTypes = paymentTypes ?? new List<WebApi.Contracts.PaPaymentMethod>();
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken, false));
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.Taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(pantheonSysUsers);
            ViewBag.ReferenceCodes = Mapper.Map<List<DropdownModel>>(await _pantheonApiSetPayRefTemplateClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.MeasurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.PriceChangeDocumentTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.WholesalePriceChangeDocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetWholesalePriceChangeTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            ViewBag.Currencies = Mapper.Map<List<DropdownModel>>(await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.CashDocumentDocTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiDocumentTypeClient.GetCashReceiptOrExpenditureDocTypes(CurrentUser.PantheonWebApiToken));
            // This call and the next one use the same client method, so the create and general
            // commission lists hold the same document types.
            ViewBag.CreateCommissionDocumentTypesSale = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetCommissionApplicationFromDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.CommissionDocumentTypesSale = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetCommissionApplicationFromDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.DeliveryTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiDeliveryTypeClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // Each currency becomes a select item whose value is its code and whose text combines
            // code and name. For example, "EUR" with the name "Euro" gives "EUR - Euro".
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem
            {
                Value = s.Currency,
                Text = $"{s.Currency} - {s.Name}"
            });
            // The true and false arguments give the two corrective-invoice lists, one for creating
            // and one for cancelling.
            ViewBag.InvoiceErrorCorrectiveCreateOnDocTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetWholesaleFiscalizeDocTypes(CurrentUser.PantheonWebApiToken, true));
            ViewBag.InvoiceErrorCorrectiveCancelDocTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetWholesaleFiscalizeDocTypes(CurrentUser.PantheonWebApiToken, false));
            ViewBag.BuyerTypeLookup = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheMoveClient.GetBuyerTypeLookup(CurrentUser.PantheonWebApiToken, string.Empty));
            ViewBag.BuyerCostCenterTypeLookup = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheMoveClient.GetBuyerCostCenterTypeLookup(CurrentUser.PantheonWebApiToken, string.Empty));
            // The receivers found or reloaded above supply the typeahead data for the
            // performed-task subject.
            ViewBag.PerformedTaskSubjectTypeahedData = receivers;

            // An explicit path is needed because this action sits in CasesController while the
            // view lives under the Wholesale folder.
            return View("~/Views/Wholesale/Create.cshtml", model);
        }
    }
}
