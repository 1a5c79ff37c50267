/*
 * Builds the cash register screen by picking which register (document type) the cashier works at,
 * loading an invoice to show, and filling an InvoiceViewModel plus ViewBag lookups from many
 * backend API clients, all called with CurrentUser.PantheonWebApiToken and awaited one after
 * another. The register comes first from the opened invoice's DocType, then from the
 * "cashRegisterId" claim in the cashier cookie, then from the first listed register. When that
 * choice changes, CashRegisterLogin rewrites the cookie so later requests start from the new
 * register, and CashRegisterLogout deletes it. The order matters because later lookups (payment
 * methods, statuses, texts, rounding) all depend on the register chosen above them.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.DataModel;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Security;
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;
using Cyrillic.Convert;
using static System.String;
using LanreVex.BackOffice.Attributes;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CashRegisterController : SeltatixController
    {
        /// <summary>
        /// acKey selects an existing invoice to open; without it the screen may show the register's
        /// last invoice or start empty. addedNewDocument only sets DocumentTabActive on the model.
        /// </summary>
        public async Task<ActionResult> Index(string acKey = null, bool addedNewDocument = false)
        {
            // The invoice is fetched only when a key is given, so invoice is null here for a plain
            // visit and may be filled later by the last-invoice lookup.
            InvoiceRedux invoice = string.IsNullOrEmpty(acKey) ? null : await _pantheonApiTheMoveClient.GetInvoiceByIdAsync1(CurrentUser.PantheonWebApiToken, acKey);

            // A key that was given but matched nothing ends in 404 rather than an empty screen.
            if (invoice == null && !IsNullOrEmpty(acKey))
                return HttpNotFound();

            // These users fill the Cashiers dropdown further down, with the current user
            // preselected.
            List<PaSysUser> cashierGroups = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken, null);
            List<CashRegisterDevice> allDevices = await _documentTypeClient.GetCashRegisterDocumentTypes(CurrentUser.PantheonWebApiToken);

            // A null device list becomes an empty one so the Any, First and Add calls below work
            // on a list.
            if (allDevices == null) //ne smem failati
                allDevices = new List<CashRegisterDevice>();


            // The register remembered in the cashier cookie; null when there is no cookie or no
            // such claim.
            var docType = CookieHelper.GetCookieClaim<string>(base.Request, JwtToken.CashierCookieName, "cashRegisterId");

            // When the opened invoice belongs to a different register than the cookie names, the
            // invoice's register wins.
            if (invoice != null && invoice.DocType != docType)
            {
                docType = invoice.DocType;
                //sad tu idem u login
                if (allDevices.Any(a => a.AcDocType == docType))
                {
                    // The invoice's register is in the list, so the cookie is rewritten to it and
                    // later requests open at that register.
                    await CashRegisterLogin(new DeviceListData { Id = docType });
                }
                else
                {
                    // devices is a copy of allDevices, so this Add does not extend allDevices.
                    // The foreign register then fails the membership check below and is dropped
                    // as docType.
                    var devices = new List<CashRegisterDevice>(allDevices);
                    // The invoice's register is not among the listed registers; its device record
                    // is looked up only for the copied list.
                    var device = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, docType);
                    devices.Add(device);

                    // The cookie is removed, but docType still holds the invoice's register for
                    // this request until the membership check below sets it to null.
                    CashRegisterLogout();
                }
            }

            if (!IsNullOrEmpty(docType))
            {
                // A register id that is not in the list is dropped here, so the first available
                // register is used instead.
                if (allDevices == null || !allDevices.Any(a => a.AcDocType == docType))
                    docType = null;
            }

            // Falls back to the first listed register and signs in to it. Example: cookie names
            // "3000", list holds "3100" and "3200"; the check above sets docType to null, this
            // sets it to "3100" and rewrites the cookie. With an empty list docType stays null.
            if (docType == null && allDevices != null && allDevices.Count() > 0)
            {
                docType = allDevices.First().AcDocType;

                if (!IsNullOrEmpty(docType))
                    await CashRegisterLogin(new DeviceListData { Id = docType });
            }

            // Full device record for the chosen register; its properties drive most defaults
            // below.
            CashRegisterDevice docTypeData = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, docType);

            // When no record came back, the first listed register is tried instead and signed in
            // to. docType is not updated here, so the PDV check, POS setting, doc texts and the
            // Devices selection below still use the earlier value.
            if (docTypeData == null)
            {
                docTypeData = allDevices != null && allDevices.Any()
                    ? await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, allDevices.First().AcDocType)
                    : null;

                if (docTypeData != null)
                    await CashRegisterLogin(new DeviceListData { Id = docTypeData.AcDocType });
            }

            // Without a key, the screen opens the register's last invoice, except for demo users,
            // registers whose AbPOSFinancialOnly is true, and the BA localization.
            if (invoice == null && docTypeData != null && !CurrentUser.IsDemo && docTypeData.AbPOSFinancialOnly == false && CurrentUser.Localization != Localization.Code.BA)
                invoice = await _pantheonApiTheMoveClient.GetLastInvoiceByDocTypeAsync1(CurrentUser.PantheonWebApiToken, docTypeData.AcDocType);

            // An invoice that can no longer be fiscalized counts as closed; this value becomes
            // CanCancel on the model.
            bool isClosedDocument = invoice != null && invoice.CanFiscalize == false;

            // An invoice from a register outside the list gets that register added to the dropdown
            // so it can be shown, while CanFiscalize and CanCancel are both set to false so the
            // screen neither fiscalizes nor cancels it.
            if (invoice != null && !allDevices.Any(a => a.AcDocType == invoice.DocType))
            {
                var device = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken,invoice.DocType);
                allDevices.Add(device);
                invoice.CanFiscalize = false;
                isClosedDocument = false;
            }

            CashRegisterDevice docTypeOnStart = null;
            List<string> printSettingsEntries = new List<string>();

            if (docTypeData != null)
            {
                // Fetched again for the same register; its CanFiscalize decides
                // IsCashRegisterOpened and whether Device is filled.
                docTypeOnStart = await _documentTypeClient.GetCashRegisterDeviceById(CurrentUser.PantheonWebApiToken, docTypeData.AcDocType);
                // Without a register printSettingsEntries stays an empty list, so the Add below
                // always has a list to append to.
                printSettingsEntries = await _pantheonApiSettingsClient.GetPrinterSettings(CurrentUser.PantheonWebApiToken, docTypeOnStart);
            }

            //uvijek dodaj PDV
            if (CurrentUser.Localization == Localization.Code.ME && docType == "3200")
            {
                // List.Add does not check for an existing entry, so "PDV" appears twice if the
                // printer settings already contained it.
                printSettingsEntries.Add("PDV");
            }

            // docTypeData may be null here, in which case no doc type is passed. The last argument
            // is true only when the database localization is not a fiscal printer one.
            List<PaPaymentMethod> paymentMethods = await _paymentMethodClient.GetPaymentMethodsByDocTypeAsync(CurrentUser.PantheonWebApiToken, docTypeData?.AcDocType, !Localization.IsInFiscalPrinterLocalization(CurrentUser.DatabaseLocalization, CurrentUser.IsInServerFiscalization));
            List<PaCountry> countryData = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // Picks the first country whose ISO code starts with the database localization code,
            // in Latin form or converted to Serbian Cyrillic; it becomes SelectedCountry, or an
            // empty string when nothing matches.
            PaCountry currentCountry = countryData?.FirstOrDefault(c => c.ISOCode != null && (c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization)) || c.ISOCode.StartsWith(Localization.CodeToString(CurrentUser.DatabaseLocalization).ToSerbianCyrilic())));
            var countries = Mapper.Map<List<DropdownModel>>(countryData);

            // Phone prefix dropdown, ordered by Id.
            ViewBag.Prefixes = new SelectList(countries.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countryData);
            
            List<PaTax> taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);

            // Under the RS localization, when either the invoice or the register can fiscalize,
            // only taxes with a fiscal code are offered; otherwise every tax is. Example: no
            // invoice, register CanFiscalize true, RS gives the filtered list.
            ViewBag.Taxes = (invoice?.CanFiscalize == true || docTypeData?.CanFiscalize == true) && CurrentUser.Localization == Localization.Code.RS
                ? taxes.Where(x => !IsNullOrEmpty(x.FiscalCode))
                : taxes;

            ViewBag.MeasurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.DocTexts = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, docTypeData?.AcDocType));
            
            ViewBag.PriceChangeDocumentTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.WholesalePriceChangeDocumentTypes =
                Mapper.Map<List<DocTypeViewModel>>(
                    await _pantheonApiDocumentTypeClient.GetWholesalePriceChangeTypes(CurrentUser.PantheonWebApiToken));

            // The ?? fallbacks give the view an empty list when the mapping returns null.
            ViewBag.PaymentTypes = Mapper.Map<List<PaymentMethodViewModel>>(paymentMethods) ?? new List<PaymentMethodViewModel>();
            ViewBag.PaymentMethods = Mapper.Map<List<PaPaymentMethod>, List<PaymentMethodViewDto>>(paymentMethods) ?? new List<PaymentMethodViewDto>();

            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.BuyerTypeLookup = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheMoveClient.GetBuyerTypeLookup(CurrentUser.PantheonWebApiToken, string.Empty));
            ViewBag.BuyerCostCenterTypeLookup = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheMoveClient.GetBuyerCostCenterTypeLookup(CurrentUser.PantheonWebApiToken, string.Empty));

            // Each currency item shows code and name, e.g. Currency "EUR" and Name "Euro" give
            // "EUR - Euro" with value "EUR".
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem
            {
                Value = s.Currency,
                Text = s.Currency + " - " + s.Name
            });

            PaSysParams sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            PaSetParam setParams = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
            PaSetParam2 setParams2 = await _pantheonApiSetParam2Client.GetAsync(CurrentUser.PantheonWebApiToken);
            // Document type record of the chosen register; null when there is no register, and
            // every model field using it falls back to sysParams or a default.
            DocumentType currentDocType = await _documentTypeClient.GetDocumentTypeById(CurrentUser.PantheonWebApiToken, docTypeData?.AcDocType);

            // The user's department; it is shown as UserDepartment and is the Department fallback
            // when neither the invoice nor the register sets one.
            var salesPersonCode = await _pantheonApiSubjectContactClient.GetUserDeparmentAsync(CurrentUser.PantheonWebApiToken, CurrentUser.Id);
            var userDepartment = salesPersonCode;
            // Report tree for the "TPrometPos" form; it is formatted into the model only when
            // non-empty.
            List<ReportTree> reports = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometPos");
            PaTpxParams tpxParams = await _pantheonApiTpxSettingsClient.GetSettings(CurrentUser.PantheonWebApiToken);
            // Exchange rate calculation operation valid at the invoice date, or now when there is
            // no invoice.
            var calcOperation = await _pantheonApiSysParamPrimCurrClient.GetCalcOperationAsync(CurrentUser.PantheonWebApiToken, invoice?.Date ?? DateTime.Now);
            // Holds the POS setting "IdentLookupSearchSerialNoDueDate" for docType; its Value
            // fills the model property of the same name, or an empty string when null.
            var fxRateValue = await _pantheonApiSettingsClient.GetPosSettings(CurrentUser.PantheonWebApiToken, docType, "IdentLookupSearchSerialNoDueDate");
            var statement = new List<DocTextViewModel>();

            // The register's doc texts are used only for a new document: their ids are joined with
            // commas into Statement, e.g. ids "A" and "B" give "A,B", while an open invoice keeps
            // its own StatementId.
            if (!IsNullOrEmpty(docType))
            {
                var docTexts = await _pantheonApiDocTextClient.GetByDocTypeAsync(CurrentUser.PantheonWebApiToken, docType);
                statement = Mapper.Map<List<DocTextViewModel>>(docTexts);
            }

            // Most fields take the open invoice's value, else the register or document type
            // default, else empty. Examples: PartnerName is the receiver's Name when
            // OurCompIsName2 is set, otherwise AcSubject; CanceledLinkForPay takes the Value of
            // the first "MS" link from PaLinkAcKeyMove, then PaLinkAcKeyLnkMove, else zero;
            // IsFiscalWorkplaceClosed is true for a close date before today, and without a date
            // only for close type "Z"; ParallelCurrencyFxRate is today's rate when a parallel
            // currency is set, else 1.
            InvoiceViewModel model = new InvoiceViewModel
            {
                AcKey = invoice != null ? invoice.AcKey : string.Empty,
                Qid = invoice?.Qid,
                AcKeyDisplay = invoice != null ? InvoiceHelper.FormatAcKey(invoice.AcKey) : string.Empty,
                Cashiers = cashierGroups.Select(s => new SelectListItem
                {
                    Value = s.Id.ToString(),
                    Text = s.Worker,
                    Selected = s.Id == CurrentUser.Id
                }),
                CashierId = CurrentUser.Id,
                IsCashRegisterOpened = ((docTypeOnStart != null && docTypeOnStart.CanFiscalize) || CurrentUser.IsDemo || CurrentUser.Localization == Localization.Code.BA),
                PaymentMethods = invoice != null ? Mapper.Map<List<InvoicePaymentMethodDataViewModel>>(invoice.PaymentMethods) : null,
                PaymentMethodId = (!IsNullOrEmpty(docTypeOnStart?.PayMethod) ? docTypeOnStart.PayMethod : string.Empty),
                IsTaxPayer = sysParams.IsVATObligee,
                InvoiceDate = invoice?.InvoiceDate ?? DateTime.Now.Date,
                FiscalDate = Localization.IsInFiscalPrinterLocalization(CurrentUser.DatabaseLocalization, CurrentUser.IsInServerFiscalization) 
                    ? invoice?.PrintDate
                    : (invoice?.FiscalDate.HasValue == true ? invoice?.FiscalDate : invoice?.PrintDate),
                FiscalStatus = invoice != null ? invoice.FiscalStatus : string.Empty,
                Currency = invoice != null ? invoice.Currency : sysParams.Currency,
                PrimCurrency = sysParams.PrimCurrency,
                PrintSettings = printSettingsEntries,
                Devices = allDevices != null ? Mapper.Map<List<DocTypeViewModel>>(allDevices).Select(x => new SelectListItem { Value = x.Id, Text = x.Id + " - " + x.Name, Selected = (x.Id == docType) }) : null,
                Device = (docTypeOnStart != null && docTypeOnStart.CanFiscalize) ? 
                  new DeviceListData { Id = docTypeOnStart.AcDocType, Name = docTypeOnStart.AcDocType + " - " + docTypeOnStart.Name }
                  : new DeviceListData(),
                CertificateExists = true,
                PartnerId = invoice != null && invoice.Receiver != null ? invoice.Receiver.AcSubject : docTypeData?.DefaultReceiver?.AcSubject,
                PartnerName = invoice != null && invoice.Receiver != null ? (setParams.OurCompIsName2 ? invoice.Receiver.Name : invoice.Receiver.AcSubject) : docTypeData?.DefaultReceiver?.AcSubject,
                SelectedPartnerName = invoice != null && invoice.Receiver != null && setParams.OurCompIsName2 ? invoice.Receiver.Name : string.Empty,
                PartnerWayOfSale = invoice != null && invoice.Receiver != null ? invoice.Receiver.WayOfSale : docTypeData?.DefaultReceiver?.WayOfSale,
                PartnerAddress = invoice != null && invoice.Receiver != null ? invoice.Receiver.FullAddress : docTypeData?.DefaultReceiver?.FullAddress,
                PartnerRebate = invoice != null && invoice.Receiver != null ? invoice.Receiver.Rebate : docTypeData?.DefaultReceiver?.Rebate,
                UseFiscalPrinterRounding = docTypeData != null ? docTypeData.FiscalRounding : false,
                PinUrlLPFR = docTypeData?.PinUrlLPFR,
                AttentionUrlPFR = docTypeData == null
                ? null
                : !IsNullOrEmpty(docTypeData.AttentionUrlPFR)
                ? docTypeData.AttentionUrlPFR
                : Url.Action("CheckFiscConnection", "DocumentType", new { id = docTypeData?.AcDocType }),
                FiscSalesBookDocNo = invoice != null ? invoice.FiscSalesBookDocNo : string.Empty,
                FiscSalesBookSerNo = invoice != null ? invoice.FiscSalesBookSerNo : string.Empty,
                FiscSalesBookSetNo = invoice != null ? invoice.FiscSalesBookSetNo : string.Empty,
                IsFiscalSalesBookSelected = invoice != null ? !IsNullOrEmpty(invoice.FiscSalesBookDocNo) : false,
                CanFiscalize = invoice != null ? invoice.CanFiscalize : true,
                FiscalizationCode = invoice != null ? invoice.FiscalizationCode : string.Empty,
                ProtectionCode = invoice != null ? invoice.ProtectionCode : string.Empty,
                IsCanceled = invoice != null ? ((invoice.PaLinkAcKeyMove != null && invoice.PaLinkAcKeyMove.Count() > 0) ||
                                            (invoice.PaLinkAcKeyLnkMove != null && invoice.PaLinkAcKeyLnkMove.Count > 0)) : false,
                CanceledLinkAcKey = (invoice != null && invoice.PaLinkAcKeyMove != null && invoice.PaLinkAcKeyMove.Any(a => a.Type == "MS") ?
                    Mapper.Map<List<LinkMoveMoveViewModel>>(invoice.PaLinkAcKeyMove
                        .Where(a => a.Type == "MS")) : null),
                CanceledLinkAcKeyLnk = (invoice != null && invoice.PaLinkAcKeyLnkMove != null && invoice.PaLinkAcKeyLnkMove.Any(a => a.Type == "MS") ?
                    Mapper.Map<List<LinkMoveMoveViewModel>>(invoice.PaLinkAcKeyLnkMove
                        .Where(a => a.Type == "MS")) : null),
                CanceledLinkForPay = (invoice != null && invoice.PaLinkAcKeyMove != null && invoice.PaLinkAcKeyMove.Any(a => a.Type == "MS") ? invoice.PaLinkAcKeyMove.First(a => a.Type == "MS").Value : invoice != null && invoice.PaLinkAcKeyLnkMove != null && invoice.PaLinkAcKeyLnkMove.Any(a => a.Type == "MS") ? invoice.PaLinkAcKeyLnkMove.First(a => a.Type == "MS").Value : decimal.Zero),
                MoveAdvancePayment = (invoice != null && invoice.MoveAdvancePayment != null ? Mapper.Map<List<LinkMoveMoveViewModel>>(invoice.MoveAdvancePayment) : null),
                OrderConnections = (invoice != null && invoice.OrderConnections != null ? Mapper.Map<List<ConnectionViewModel>>(invoice.OrderConnections) : null),
                DocMoveConnections = (invoice != null && invoice.DocMoveConnections != null ? Mapper.Map<List<ConnectionViewModel>>(invoice.DocMoveConnections) : null),
                InvoiceNumber = invoice != null ? invoice.InvoiceNumber : string.Empty,
                Statement = (invoice == null) ? (statement.Count > 0 ? String.Join(",", statement.Select(x => x.Id)) : string.Empty) : invoice.StatementId,
                Note = (invoice != null) ? invoice.Note : currentDocType?.DefaultNote,
                DefaultDecimalPlacesPrice = sysParams.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParams.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParams.DefaultDecimalPlacesQuantity,
                RoundT = Helpers.RoundingHelper.GetNumberOfDecimals(invoice != null ? invoice.RoundT : currentDocType != null ? currentDocType.RoundT : sysParams.RoundT),
                RoundPrice = Helpers.RoundingHelper.GetNumberOfDecimals(currentDocType != null ? currentDocType.RoundPrice : sysParams.RoundPrice),
                RoundPos = Helpers.RoundingHelper.GetNumberOfDecimals(sysParams.RoundPos),
                RoundPosItem = Helpers.RoundingHelper.GetNumberOfDecimals(sysParams.RoundPosItem),
                Price1Text = sysParams.Price1,
                Price2Text = sysParams.Price2,
                Price3Text = sysParams.Price3,
                Price4Text = sysParams.Price4,
                Status = invoice != null ? invoice.Status : "N",
                LinkedJournal = invoice != null ? invoice.LinkedJournal : null,
                LinkedJournalView = invoice != null ? InvoiceHelper.FormatAcKey(invoice.LinkedJournal) : string.Empty,
                CanCancel = isClosedDocument,
                SelectedCountry = (currentCountry != null && currentCountry != null ? currentCountry.Country : string.Empty),
                UserDepartment = userDepartment,
                Department = invoice != null ? invoice.Department : (!IsNullOrEmpty(docTypeData?.Department) ? docTypeData.Department : userDepartment),
                Warehouse = invoice != null ? invoice.Warehouse : currentDocType?.Warehouse,
                StatusDisplay = invoice != null ? invoice.StatusDisplay : Localizer.Loc.NotConfirmed,
                CustomerRabatAllowed = docTypeData != null ? docTypeData.CustomerRabatAllowed : false,
                FiscalWorkplaceId = docTypeData?.WorkPlaceId,
                IsInitialized = docTypeData != null ? docTypeData.IsInitialized : false,
                DefaultReport = docTypeData != null ? docTypeData.DefaultReport : string.Empty,
                AllowZeroTotal = docTypeData != null ? docTypeData.AllowZeroTotal : true,
                CheckPositionPriceQty = docTypeData != null ? docTypeData.CheckPositionPriceQty : false,
                FiscTraining = docTypeData != null ? docTypeData.FiscTraining : false,
                CurrentClerk = invoice != null ? invoice.Clerk == CurrentUser.Id : true,
                CorrType = invoice?.CorrType,
                BuyerCostCenterId = invoice?.BuyerCostCenterId,
                BuyerCostCenterIdDef = invoice?.BuyerCostCenterIdDef,
                BuyerID = invoice?.BuyerID,
                BuyerIdDef = invoice?.BuyerIdDef,
                SpecPayment = invoice?.SpecPayment,
                MoveNonMatOpenDate = sysParams.MoveNonMatOpenDate,
                RefundRelatedDoc = invoice != null ? invoice.RefundRelatedDoc : string.Empty,
                RefundRelatedDocDate = invoice?.RefundRelatedDocDate,
                DefaultSubjWayOfSale = setParams?.SubjSaleMethod,
                DefaultSubjWayOfSaleSupplier = setParams?.SubjSuppSaleMethod,
                ParallelCurrency = tpxParams?.ParallelCurrency,
                ParallelPaymentMethod = tpxParams?.ParallelPaymentMethod,
                OurCompIsName2 = setParams.OurCompIsName2,
                FxRateCalcOperation = calcOperation,
                AutoInvoSerialNo = currentDocType != null ? currentDocType.AutoInvoSerialNo : false,
                AcEnterSne = currentDocType != null ? currentDocType.AcEnterSne : string.Empty,
                AcEnterSnk = currentDocType != null ? currentDocType.AcEnterSnk : string.Empty,
                AcEnterSno = currentDocType != null ? currentDocType.AcEnterSno : string.Empty,
                AcEnterSnp = currentDocType != null ? currentDocType.AcEnterSnp : string.Empty,
                AcEnterSns = currentDocType != null ? currentDocType.AcEnterSns : string.Empty,
                IdentLookupSearchSerialNoDueDate = fxRateValue != null ? fxRateValue.Value : string.Empty,
                POSFinancialOnly = currentDocType != null ? currentDocType.POSFinancialOnly : false,
                FiscalizeTip = CurrentUser.Localization == Localization.Code.HR ? setParams2.AcFiscaliseTip == "T" : false,
                DocTypeTipFiscalization = currentDocType != null ? currentDocType.DocTypeTipFiscalization : string.Empty,
                Protocol = invoice != null ? invoice.Protocol : string.Empty,
                DisplayProtocol = currentDocType != null ? currentDocType.DisplayProtocol : false,
                DocTypeAdvancePymnt = currentDocType != null ? docTypeData.DocTypeAdvancePymnt?.Trim() : string.Empty,
                SetsItemSrchSubjCode = sysParams != null ? sysParams.SetsItemSrchSubjCode : string.Empty,
                MaxCashPayment = currentDocType != null ? currentDocType.MaximumCashAmount : 0,
                IsFiscalWorkplaceClosed = currentDocType != null && currentDocType.FiscalWorkplaceCloseDate != null
                    ? currentDocType.FiscalWorkplaceCloseDate.Value.Date < DateTime.Now.Date
                    : (currentDocType != null && currentDocType.FiscalWorkplaceCloseType == "Z"),
                DocTypeDms = currentDocType != null ? docTypeData.DocTypeDms?.Trim() : string.Empty,
                DocTypeClassification = currentDocType != null ? docTypeData.DocTypeClassification?.Trim() : string.Empty,
                DocumentTabActive = addedNewDocument,
                LinkedDocuments = invoice != null && invoice.LinkedDocuments != null
                ? Mapper.Map<List<ConnectionViewModel>>(invoice.LinkedDocuments)
                : null,
                PreviewImage = invoice != null && invoice.LinkedDocuments != null
                    && invoice.LinkedDocuments.Any(a => a.Files != null && a.Files.Count > 0)
                    && invoice.LinkedDocuments[0].Files != null
                    && invoice.LinkedDocuments[0].Files.Count() > 0
                    && invoice.LinkedDocuments[0].Files[0].ByteArray != null 
                    ? Convert.ToBase64String(invoice.LinkedDocuments[0].Files[0].ByteArray)
                    : null,
                ParallelCurrencyFxRate = tpxParams != null && !IsNullOrEmpty(tpxParams.ParallelCurrency)
                    ? (await _pantheonApiCurrencyClient.GetFxRate(CurrentUser.PantheonWebApiToken, new GetCurrencyFxRate()
                    {
                        Currency = tpxParams?.ParallelCurrency,
                        Date = DateTime.Now.Date
                    }))
                    : 1
            };

            // The tree is formatted with the current authorization info.
            if (reports != null && reports.Count > 0)
                model.ReportTreeViewModel = ReportsHelper.FormatReportTree(reports, _authInfo);

            // Files from every linked document are flattened into one list, each tagged with its
            // document's Id. Example: D1 with two files and D2 with none gives two files keyed D1,
            // while model.DocumentKey becomes D2, the last linked document.
            if (invoice != null && invoice.LinkedDocuments != null && invoice.LinkedDocuments.Count > 0)
            {
                model.Files = new List<FileData>();
                invoice.LinkedDocuments.ForEach(f =>
                {
                    if(f.Files != null && f.Files.Count > 0)
                    {
                        f.Files.ForEach(ff =>
                        {
                            var file = Mapper.Map<FileData>(ff);
                            file.DocumentKey = f.Id;
                            model.Files.Add(file);
                        });
                    }
                });

                model.DocumentKey = invoice.LinkedDocuments.Last().Id;
            }

            return View(model);
        }

        /// <summary>
        /// Signs the cashier in to a register: the cashier cookie carries its document type as the
        /// "cashRegisterId" claim that Index and the journal read.
        /// </summary>
        private Task CashRegisterLogin(DeviceListData device)
        {
            // The token carries the user name and the register id under the claim name
            // "cashRegisterId"; the cookie expires at the current time plus JwtToken.ExpiresSpan,
            // and signing in again overwrites the previous register.
            Response.CreateCookie(JwtToken.CashierCookieName, JwtToken.GenerateToken(CurrentUser.UserName, device.Id, "cashRegisterId"), DateTime.Now.Add(JwtToken.ExpiresSpan));
            // All work is synchronous, so awaiting this call simply continues.
            return Task.CompletedTask;
        }

        /// <summary>
        /// With the cookie gone, the next request has no remembered register and falls back to the
        /// first listed one.
        /// </summary>
        private void CashRegisterLogout() => Response.RemoveCookie(JwtToken.CashierCookieName);
    }
}
