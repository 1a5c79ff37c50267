/*
 * Serves the pay-order screens: grid pages, a create/edit form, JSON lookups for dropdowns, status
 * changes, bank switching, deletion and XML export, handing the data work to the pay-order
 * service. A save goes from Save through AppendFields, which rewrites posted fields and converts
 * date and amount strings, to ValidateModel, which gathers localized messages keyed by field name.
 * Only an empty error set reaches the service, and after that the creditor account may be copied
 * onto the subject. Bank and status captions come from shared private formatters, so the form,
 * grid and dropdowns show the same text. Localization flags on the current user decide which
 * fields are required and how some labels read.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user and, through RedirectAuthorize, the role named
    /// here; SiteHelp carries this controller's help and example ids.
    /// </summary>
    [SiteHelp(HelpId = "1000000074", ExampleHelpId = "1000003050")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENARLIKVIR")]
    public class PayOrdersController : Controller
    {
        /// <summary>
        /// Backs nearly every read and write in this controller: lookups, grids, saving, status
        /// changes and deletion.
        /// </summary>
        private readonly IPayOrdersService _payOrderService;
        /// <summary>
        /// Used only by SaveTRRifNotExist to load the subject whose account may be filled in.
        /// </summary>
        private readonly ISubjectsService _subjectService;
        /// <summary>
        /// Used only by SaveTRRifNotExist to write the updated subject back, with the current
        /// user's token.
        /// </summary>
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        /// <summary>
        /// Used only by AddPayOrderFromMove to approve a move once a pay order has been created
        /// from it.
        /// </summary>
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        /// <summary>
        /// Supplies the default decimal places that both grid pages pass to their views.
        /// </summary>
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;

        /// <summary>
        /// In ValidateModel, when DebtorAcct2 or CreditorAcct2 equals this value, the matching
        /// Acct3 field is no longer required.
        /// </summary>
        private const string LAST_REF = "99";
        /// <summary>
        /// The only pay-order type offered by GetTypes, and the one whose caption Create shows.
        /// </summary>
        private const string DEFAULT_PO_TYPE = "V";
        /// <summary>
        /// Status a grid opens with when no usable status is given.
        /// </summary>
        private const string START_STATUS = "Z";
        /// <summary>
        /// SET_OF and TYPE are always passed together to GetDocTypes, so every doc-type list here
        /// is the same.
        /// </summary>
        private const string SET_OF = "L";
        private const string TYPE = "P";
        /// <summary>
        /// Fallback doc type for the grids, for PayOrdersList when no doc type is posted, and for
        /// AppendFields on save.
        /// </summary>
        private const string DEFAULT_DOC_TYPE = "LI00";

        /// <summary>
        /// Only stores the five collaborators; no service or remote call is made while the
        /// controller is built.
        /// </summary>
        public PayOrdersController(
            IPayOrdersService payOrdersService,
            ISubjectsService subjectService,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient)
        {
            _payOrderService = payOrdersService;
            _subjectService = subjectService;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
        }

        /// <summary>
        /// Builds the grid filter model. With an acKey the order is loaded and its status replaces
        /// whatever status was passed; without one, an empty or whitespace status becomes
        /// START_STATUS. The doc type falls back from the argument to the loaded order's type and
        /// then to DEFAULT_DOC_TYPE, e.g. Index(null, "K1") opens on K1's own type and status.
        /// </summary>
        public async Task<ActionResult> Index(string docType, string acKey, string status = "")
        {
            PayOrder payOrder = null;
            if (!string.IsNullOrEmpty(acKey))
            {
                payOrder = await _payOrderService.GetPayOrder(acKey);
                status = payOrder.Status;
            }
            else if (string.IsNullOrWhiteSpace(status))
            {
                status = START_STATUS;
            }

            // Doc types are fetched on every request to fill the grid's type dropdown.
            var docTypes = await _payOrderService.GetDocTypes(SET_OF, TYPE);

            // System parameters are read with the current user's token only to copy their three
            // decimal-place settings.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // PurposeLabel switches to the PaymentPurpose caption for the RS, BA and ME
            // localizations and uses Purpose for all others.
            var model = new PayOrdersGridFilterModel
            {
                DateFrom = DateTime.Now,
                Status = status,
                DocTypes = docTypes.ToList(),
                DocumentType = docType ?? payOrder?.DocType ?? DEFAULT_DOC_TYPE,
                AcKey = acKey,
                PurposeLabel = CurrentUser.IsLocRS || CurrentUser.IsLocBA || CurrentUser.IsLocME
                ? Localizer.Loc.PaymentPurpose
                : Localizer.Loc.Purpose,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity
            };

            return View(model);
        }

        /// <summary>
        /// Same filter model as Index, but no order is loaded, so the doc type comes only from the
        /// argument or the default.
        /// </summary>
        public async Task<ActionResult> PayOrdersIndex(string acKey, string status = "", string docType = "")
        {
            // Status ERR is kept only while TempData still holds the errors DownloadXml stored;
            // e.g. status "ERR" with nothing in TempData opens on START_STATUS instead.
            if (string.IsNullOrWhiteSpace(status) || (status == "ERR" && TempData["DownloadXml"] == null))
            {
                status = START_STATUS;
            }

            if (string.IsNullOrWhiteSpace(docType))
            {
                docType = DEFAULT_DOC_TYPE;
            }

            var docTypes = await _payOrderService.GetDocTypes(SET_OF, TYPE);

            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var model = new PayOrdersGridFilterModel
            {
                DateFrom = DateTime.Now,
                Status = status,
                DocumentType = docType,
                AcKey = acKey,
                DocTypes = docTypes.ToList(),
                PurposeLabel = CurrentUser.IsLocRS || CurrentUser.IsLocBA || CurrentUser.IsLocME
                ? Localizer.Loc.PaymentPurpose
                : Localizer.Loc.Purpose,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity
            };

            return View(model);
        }

        /// <summary>
        /// The date must match the localization's date format exactly, or ParseExact throws a
        /// FormatException before the service is called.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> DownloadXml(int selectedBank, string date)
        {
            var dateParse = DateTime.ParseExact(date, Localizer.Loc.DateFormat, null);
            var result = await _payOrderService.GetXml(selectedBank, dateParse);

            // Errors are put into TempData so they survive the redirect to Index, which receives
            // status ERR.
            if (result != null && result.Errors.Any())
            {
                TempData["DownloadXml"] = result.Errors;
                return RedirectToAction("Index", new { status = "ERR" });
            }
            
            // The XML text is sent as UTF-8 bytes, named after the service's FileName with ".xml"
            // appended.
            return File(
                Encoding.UTF8.GetBytes(result.XmlContent),
                "text/xml",
                $"{result.FileName}.xml");            
        }

        /// <summary>
        /// TakeAll is set before mapping, so the paged request and the filter model handed to the
        /// service both carry it; filtering data from the current request is then added. Only the
        /// data part of the response reaches the view.
        /// </summary>
        public async Task<ActionResult> BankAccountsIndex(PayOrdersGridFilterModel filterModel)
        {
            filterModel.TakeAll = true;
            var request = Mapper.Map<PagedRequest>(filterModel)
                .SetFilteringData<PagedRequest>(Request);
            var data = await this._payOrderService.GetPayOrdersBankAccountAsync(request, filterModel);

            return View(data.data);
        }

        /// <summary>
        /// The keys are checked as one batch, and the change runs only when validation succeeds;
        /// the validation result goes back as JSON either way.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ChangeStatus(string[] keys, string status, bool isBackStatus)
        {
            var validation = await _payOrderService.ChangeStatusValidateAsync(keys, status, isBackStatus);
            if (validation.Status)
            {
                await _payOrderService.ChangeStatusAsync(keys, status, isBackStatus);
            }
            return this.Json(validation);
        }

        /// <summary>
        /// Same query as BankAccountsIndex, but for POST requests, and the whole response object is
        /// passed to the view.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> PayOrdersBankAccountsList(PayOrdersGridFilterModel filterModel)
        {
            filterModel.TakeAll = true;
            var request = Mapper.Map<PagedRequest>(filterModel)
                .SetFilteringData<PagedRequest>(Request);
            var data = await this._payOrderService.GetPayOrdersBankAccountAsync(request, filterModel);

            return View(data);
        }

        /// <summary>
        /// Maps the posted filter to a search model, then lets the action arguments override it.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> PayOrdersList(PayOrdersGridFilterModel filterModel, string docType, string status = "")
        {
            var model = Mapper
                .Map<PayOrderSearchModel>(filterModel)
                .SetFilteringData<PayOrderSearchModel>(Request);

            // Only a null docType falls back to the default; an empty string is kept as it is.
            model.DocumentType = docType ?? DEFAULT_DOC_TYPE;
            // The status argument is used as given, even when empty.
            model.Status = status;
            model.DateFormat = Localizer.Loc.DateFormat;
            // DateFrom is reset to default(DateTime), replacing whatever the mapping copied from
            // the filter.
            model.DateFrom = default(DateTime);

            var result = await _payOrderService.GetPayOrdersAsync(model, filterModel);

            // Bank accounts are fetched once and matched in memory for every row, not once per
            // row.
            var bankAccounts = await _payOrderService.GetBankAccountsAsync();

            foreach (var item in result.data)
            {
                // Each row's bank name is the Value of the account whose Key equals the row's
                // BankNo.
                item.BankName = bankAccounts.FirstOrDefault(b => b.Key == item.BankNo).Value;
            }

            // DenyGet makes the JSON available only to POST requests, matching the HttpPost
            // attribute.
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Returns the complete bank-account list as JSON to GET requests.
        /// </summary>
        public async Task<JsonResult> GetBankAccountsAsync(string searchTerm = null)
        {
            var bankAccounts = await _payOrderService.GetBankAccountsAsync();
            var result = bankAccounts.ToList();

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Writes the new bank number for one order, then reopens Index with the same docType and
        /// status, so the grid keeps its filter.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> ChangeBank(string acKey, string status, string docType, int bank)
        {
            var bankChange = new PayOrderChangeBank
            {
                AcKey = acKey,
                BankNo = bank
            };

            await this._payOrderService.UpdatePayOrderBankNo(bankChange);

            return RedirectToAction("Index", new { docType = docType, status = status });
        }

        /// <summary>
        /// Starts from the service's default order and fills the display texts the form needs.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> Create()
        {
            var payOrder = await _payOrderService.GetDefaultPayOrder();
            // The debtor reference is the name of the first of our references, or null when the
            // list is empty.
            payOrder.ReferenceDebt = (await _payOrderService.GetOurRefsAsync()).FirstOrDefault()?.Name;
            // The caption is found by matching the default DebtorAcct1 against our banks' account
            // numbers.
            payOrder.DebtorAcct1Text = await GetOurBankText(payOrder.DebtorAcct1);
            payOrder.StatusText = await GetStatusText(payOrder.Status);
            // Same "V | caption" form as the single entry GetTypes returns.
            payOrder.TypeText = $"{DEFAULT_PO_TYPE} | {Localizer.Loc.PayOrderV}";
            payOrder.Localization = CurrentUser.Localization.ToString();

            return View(payOrder);
        }

        /// <summary>
        /// Loads an order, resolves both bank accounts to captions, and reuses the Create view for
        /// editing.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> Edit(string acKey)
        {
            var payOrder = await _payOrderService.GetPayOrder(acKey);

            var bankDatas = await _payOrderService.GetOurBanksAsync();
            // Our bank is matched by BankNo here, while the Create and Save paths match on account
            // number.
            PayOrderSubjectBankResponse bank = (await _payOrderService.GetOurBanksAsync())
                    .FirstOrDefault(q => q.BankNo == payOrder.BankNo);
            payOrder.DebtorAcct1Text = GetOurBankText(bank);

            // Every GetSubjectBanksAsync call in this controller URL-encodes the subject id first.
            var subjectId = HttpUtility.UrlEncode(payOrder.SubjectId);
            PayOrderSubjectBankResponse subjectBank = (await _payOrderService.GetSubjectBanksAsync(subjectId))
                .FirstOrDefault(q => q.BankNo == payOrder.SubjAcct);

            payOrder.SubjAcctText = GetSubjectBankText(subjectBank);

            // With no matching subject bank, the caption trims to "-" (length 1), so the raw
            // CreditorAcct1 is shown instead.
            if (payOrder.SubjAcctText?.Length < 2)
            {
                payOrder.SubjAcctText = payOrder.CreditorAcct1;
            }
            
            payOrder.StatusText = await GetStatusText(payOrder.Status);
            payOrder.TypeText = Localizer.Loc.PayOrderV;
            // The IBAN prefix and SWIFT code come from the first bank in our list, not from the
            // matched bank.
            payOrder.IBANprefix = bankDatas?.FirstOrDefault()?.IbanPrefix;
            payOrder.SwiftCode = bankDatas?.FirstOrDefault()?.SwiftCode;
            payOrder.SubjectSwiftCode = subjectBank?.SwiftCode;
            // The formatted key is built only for a non-empty AcKey; otherwise the empty or null
            // value is copied.
            payOrder.AcKeyView = !string.IsNullOrEmpty(payOrder.AcKey) ? InvoiceHelper.FormatAcKey(payOrder.AcKey) : payOrder.AcKey;
            // Two fields are joined as "a, b" for display, e.g. Creditor2 "S1" and Creditor3 "Main
            // St" give "S1, Main St"; on save AppendFields removes the added part again with
            // RemoveCommaPart.
            payOrder.Debitor2 = $"{payOrder.Debitor2}, {payOrder.Debitor3}";
            payOrder.Creditor3 = $"{payOrder.Creditor2}, {payOrder.Creditor3}";
            payOrder.Localization = CurrentUser.Localization.ToString();
            return View("Create", payOrder);
        }

        /// <summary>
        /// Steps run in a fixed order: load banks and the default order, rewrite fields in
        /// AppendFields, validate, then save. The answer is always a JSON list of key/message
        /// pairs; success is reported as a single "AcKey" entry whose message is the new key, so
        /// clients must not treat every entry as an error.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Save(PayOrder model)
        {
            var banks = await _payOrderService.GetOurBanksAsync();
            var defaultPayOrder = await _payOrderService.GetDefaultPayOrder();
            AppendFields(model, banks, defaultPayOrder);

            var errors = await ValidateModel(model);

            if (errors.Count == 0)
            {
                // The current date is stamped in the localization's format, only on models that
                // passed validation.
                model.TodayDateFormatted = DateTime.Now.ToString(Localizer.Loc.DateFormat);
                var payOrderResponse = await _payOrderService.Save(model);

                if (payOrderResponse == null)
                {
                    // A null service response is reported against the Debitor1 field.
                    errors.Add("Debitor1", Localizer.Loc.ErrorWhileCreatingPayOrder);
                }
                else
                {
                    // The creditor account is offered to the subject only after a successful save,
                    // and before the new key is added to the answer.
                    await SaveTRRifNotExist(model.SubjectId, model.CreditorAcct1);
                    errors.Add("AcKey", payOrderResponse.AcKey);
                }
            }

            var result = errors.Select(e => new
            {
                key = e.Key,
                message = e.Value
            });

            return Json(result);
        }

        /// <summary>
        /// On Success the move is approved and Index opens on the new order, whose key is the
        /// status Value; any other result goes to the received-bills editor for the move, and the
        /// move is not approved.
        /// </summary>
        public async Task<ActionResult> AddPayOrderFromMove(string id)
        {
            var status = await this._payOrderService.AddPayOrderFromMove(id);

            if (status.Key == PayOrderCreateStatus.Success)
            {
                await this._pantheonApiTheMoveClient.ApproveAsync(CurrentUser.PantheonWebApiToken, id);

                return RedirectToAction("Index", new { acKey = status.Value });
            }
            else
            {
                return RedirectToAction("Edit", "ReceivedBills", new { acKey = id, isMove = true });
            }
        }

        /// <summary>
        /// Loads the subject's bank info and sets ReferenceCred to the trimmed name of the first
        /// reference for that bank and localization, or null when there is none.
        /// </summary>
        public async Task<JsonResult> SubjectInfo(string subjectId)
        {
            var id = HttpUtility.UrlEncode(subjectId);
            var bank = await _payOrderService.GetSubjectInfoAsync(id);
            bank.ReferenceCred = (await _payOrderService.GetSubjectRefsAsync(id, bank.BankNo, Localizer.Loc.CurrentLocalization))
                    .FirstOrDefault()?.Name?.Trim();

            return Json(bank, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Picks the subject's bank with the given number; when found, Acct2 and Acct3 are filled
        /// from the creditor models' Key (as text) and Name. With no match the JSON body is null.
        /// </summary>
        public async Task<JsonResult> BankInfo(string subjectId, int bankNo)
        {
            string id = HttpUtility.UrlEncode(subjectId);
            var bank = (await _payOrderService.GetSubjectBanksAsync(id))
                .FirstOrDefault(q => q.BankNo == bankNo);
            if (bank != null)
            {
                var creditorModels = await _payOrderService.GetCreditorModels(subjectId, bank.BankNo);
                bank.Acct2 = creditorModels?.Key.ToString();
                bank.Acct3 = creditorModels?.Name;
            }

            return Json(bank, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Our bank is matched by account number (BankAccountNo1), the same key GetOurAccounts
        /// returns; bank number 0 is passed when no bank matches.
        /// </summary>
        public async Task<JsonResult> OurBankInfo(string bankNo, string subjectId)
        {
            var banks = await _payOrderService.GetOurBanksAsync();
            PayOrderSubjectBankResponse bank = banks.FirstOrDefault(q => q.BankAccountNo1 == bankNo);
            await _payOrderService.GetDebtorModels(subjectId, bank?.BankNo ?? 0);

            return Json(bank, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// An empty subject id returns an empty string rather than an empty list.
        /// </summary>
        public async Task<JsonResult> GetSubjectAccounts(string subjectId)
        {
            if (string.IsNullOrEmpty(subjectId))
            {
                return Json(string.Empty, JsonRequestBehavior.AllowGet);
            }

            var id = HttpUtility.UrlEncode(subjectId);
            var bankAccounts = (await _payOrderService.GetSubjectBanksAsync(id))
                .Select(q => new { key = q.BankNo, message = GetSubjectBankText(q) });

            return Json(bankAccounts, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Resolves an account number to its caption; with no matching bank the caption trims to
        /// "-".
        /// </summary>
        public async Task<string> GetOurBankText(string acct)
        {
            var bank = (await _payOrderService
                .GetOurBanksAsync()).FirstOrDefault(q => q.BankAccountNo1 == acct);
            return GetOurBankText(bank);
        }

        /// <summary>
        /// Keys are account numbers, the value OurBankInfo and AppendFields later match on.
        /// </summary>
        public async Task<JsonResult> GetOurAccounts()
        {
            var bankAccounts = (await _payOrderService.GetOurBanksAsync())
                .Select(q => new { key = q.BankAccountNo1, message = GetOurBankText(q) });

            return Json(bankAccounts, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike the subject-bank lookups, the subject id is passed without URL encoding, and
        /// bankNo may be null.
        /// </summary>
        public async Task<JsonResult> GetSubjectRefs(string subjectId, int? bankNo)
        {
            if (string.IsNullOrEmpty(subjectId))
            {
                return Json(string.Empty, JsonRequestBehavior.AllowGet);
            }

            var refs = (await _payOrderService.GetSubjectRefsAsync(subjectId, bankNo, Localizer.Loc.CurrentLocalization))
                .Select(q => new { key = (object)q.Key, message = q.Name });

            return Json(refs, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetOurRefs()
        {
            // Null names become "", so every message is a string.
            var refs = (await _payOrderService.GetOurRefsAsync())
                .Select(q => new { key = (object)q.Key, message = q.Name ?? "" });
            return Json(refs, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Filtering happens in memory on a case-insensitive prefix of either the key or the name;
        /// an empty or whitespace term keeps every code. E.g. "12" matches key 120 and a name
        /// starting "12".
        /// </summary>
        public async Task<JsonResult> GetPurposeCodes(string searchTerm)
        {
            var result = (await _payOrderService.GetPurposeCodes())
                .Where(q =>
                    string.IsNullOrWhiteSpace(searchTerm)
                        || ((q.Key != null && q.Key.ToString().StartsWith(searchTerm, StringComparison.OrdinalIgnoreCase))
                        || (q.Name != null && q.Name.ToString().StartsWith(searchTerm, StringComparison.OrdinalIgnoreCase))));
            
            return Json(Select2Helper.ToSelect2DropdownItems(result), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetRefCodes(string searchTerm)
        {
            // The search term goes to the service, which does the filtering; captions take the
            // form "Key | Name".
            var refCodes = (await _payOrderService.GetRefCodes(searchTerm))
                .Select(q => new { key = (object)q.Key, message = $"{q.Key} | {q.Name}" });

            return Json(refCodes, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetPayCodes()
        {
            var payCodes = (await _payOrderService.GetPayCodes())
                .Select(q => new { key = (object)q.Key, message = $"{q.Key} | {q.Name}" });

            return Json(payCodes, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetPayCodes23()
        {
            // Shaped by Select2Helper instead of the key/message pairs most lookups here return.
            var payCodes = await _payOrderService.GetPayCodes23();

            return Json(Select2Helper.ToSelect2DropdownItems(payCodes), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetPersonalIncome()
        {
            // Captions come from Text, not Name as in the other lookups.
            var payCodes = (await _payOrderService.GetPersonalIncome()).Select(q => new { key = (object)q.Key, message = q.Text });
            return Json(payCodes, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetStatuses()
        {
            // Captions use the same "Key | Name" formatter as the Create and Edit status texts.
            var statuses = (await _payOrderService.GetPayOrderStatuses()).Select(q => new { key = (object)q.Key, message = GetStatusText(q) });
            return Json(statuses, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult GetTypes()
        {
            // A one-entry list holding only DEFAULT_PO_TYPE.
            var types = new List<object> { new { key = DEFAULT_PO_TYPE, message = $"{DEFAULT_PO_TYPE} | {Localizer.Loc.PayOrderV}" } };
            return Json(types, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task Delete(string[] acKeys)
        {
            // Keys are deleted one after another; an exception from one stops the loop, and orders
            // already deleted stay deleted.
            foreach (string key in acKeys)
            {
                await _payOrderService.DeleteAsync(key);
            }
        }

        public async Task<JsonResult> GetDocTypes()
        {
            // Same SET_OF and TYPE pair the grid pages use, so the dropdown matches their list.
            var docTypes = (await _payOrderService.GetDocTypes(SET_OF, TYPE))
                    .Select(q => new { key = (object)q.Key, message = q.Text });

            return Json(docTypes, JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetPriorities()
        {
            // Priorities 1 to 9, each with the number as both key and message.
            var priorities = Enumerable.Range(1, 9).Select(q => new { key = q, message = q });
            return Json(priorities, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Copies the account to the subject only when both values are present, the subject exists,
        /// and it has no bank account numbers yet; an existing value is never overwritten.
        /// </summary>
        private async Task SaveTRRifNotExist(string subjectId, string TRR)
        {
            if (!string.IsNullOrWhiteSpace(TRR) && !string.IsNullOrWhiteSpace(subjectId))
            {
                var subject = await _subjectService.GetSubjectById(subjectId);
                if (subject != null && string.IsNullOrWhiteSpace(subject.BankAccountNumbers))
                {
                    subject.BankAccountNumbers = TRR;
                    await _pantheonApiSubjectClient.Update(CurrentUser.PantheonWebApiToken, subject);
                }
            }
        }
        
        /// <summary>
        /// Changes the posted model in place before validation. Empty references default to the
        /// user's localization string.
        /// </summary>
        private void AppendFields(
            PayOrder payOrder, 
            IEnumerable<PayOrderSubjectBankResponse> banks, 
            PayOrder defaultPayOrder)
        {
            if (string.IsNullOrEmpty(payOrder.DocType))
            {
                payOrder.DocType = DEFAULT_DOC_TYPE;
            }
            if (string.IsNullOrEmpty(payOrder.ReferenceCred))
            {
                payOrder.ReferenceCred = CurrentUser.Localization.ToString();
            }            
            if (string.IsNullOrEmpty(payOrder.ReferenceDebt))
            {
                payOrder.ReferenceDebt = CurrentUser.Localization.ToString();
            }
            if (CurrentUser.IsLocBA || CurrentUser.IsLocME)
            {
                // For BA and ME, Debitor3 is taken from the combined Debitor23 field, less the
                // default order's Debitor2 part; this must run before the Debitor2 line below,
                // which strips Debitor3 out.
                payOrder.Debitor3 = payOrder.Debitor23.RemoveCommaPart(defaultPayOrder.Debitor2);               
            }

            // Creditor2 always becomes the subject id, and that is then stripped from Creditor3,
            // reversing the join made in Edit.
            payOrder.Creditor2 = payOrder.SubjectId;
            payOrder.Creditor3 = payOrder.Creditor3.RemoveCommaPart(payOrder.Creditor2);

            payOrder.Debitor2 = payOrder.Debitor2.RemoveCommaPart(payOrder.Debitor3);

            // BankNo becomes null when no bank's account number equals DebtorAcct1.
            payOrder.BankNo = banks.FirstOrDefault(q => q.BankAccountNo1 == payOrder.DebtorAcct1)?.BankNo;
            // The three date strings are parsed with the localization's date format.
            payOrder.DateOfAppr = DateTimeHelper.GetDate(payOrder.DateOfApprString, Localizer.Loc.DateFormat);
            payOrder.DateDue = DateTimeHelper.GetDate(payOrder.DateDueString, Localizer.Loc.DateFormat);
            payOrder.Date = DateTimeHelper.GetDate(payOrder.DateString, Localizer.Loc.DateFormat);
            // A failed parse leaves Amount at 0, e.g. "abc" gives 0; without a format provider,
            // parsing uses the current culture.
            decimal.TryParse(payOrder.AmountTxt, out decimal amount);
            payOrder.Amount = amount;
        }

        /// <summary>
        /// Runs every check and returns all failures together, one entry per field name; each key
        /// is added at most once, so Dictionary.Add never meets a duplicate.
        /// </summary>
        private async Task<IDictionary<string, string>> ValidateModel(PayOrder payOrder)
        {
            var errors = new Dictionary<string, string>();
            // True for the SI and HR localizations; it makes the Acct2 and Acct3 fields required.
            var isHRorSRB = CurrentUser.IsLocSI || CurrentUser.IsLocHR;

            if (!CurrentUser.IsLocRS && !CurrentUser.IsLocME && string.IsNullOrWhiteSpace(payOrder.ReferenceDebt))
            {
                errors.Add("ReferenceDebt", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.DebtorAcct1))
            {
                errors.Add("DebtorAcct1", Localizer.Loc.FieldIsRequired);
            }

            if (isHRorSRB && string.IsNullOrWhiteSpace(payOrder.DebtorAcct2))
            {
                errors.Add("DebtorAcct2", Localizer.Loc.FieldIsRequired);
            }

            // E.g. DebtorAcct2 "99" lets DebtorAcct3 stay empty, while any other value requires
            // it.
            if (isHRorSRB && payOrder?.DebtorAcct2 != LAST_REF && string.IsNullOrWhiteSpace(payOrder.DebtorAcct3))
            {
                errors.Add("DebtorAcct3", Localizer.Loc.FieldIsRequired);
            }
            
            // UpnRFCode is required everywhere except BA, RS, ME and MK.
            if (!CurrentUser.IsLocBA && !CurrentUser.IsLocRS && !CurrentUser.IsLocME && !CurrentUser.IsLocMK && string.IsNullOrWhiteSpace(payOrder.UpnRFCode))
            {
                errors.Add("UpnRFCode", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.PayPurpose2))
            {
                errors.Add("PayPurpose2", Localizer.Loc.FieldIsRequired);
            }

            // Both a null DateDue and DateTime.MinValue count as missing.
            if (!payOrder.DateDue.HasValue || payOrder.DateDue.Value == DateTime.MinValue)
            {
                errors.Add("DateDue", Localizer.Loc.FieldIsRequired);
            }
            
            if (string.IsNullOrWhiteSpace(payOrder.SubjectId))
            {
                errors.Add("SubjectId", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.ReferenceCred))
            {
                errors.Add("ReferenceCred", Localizer.Loc.FieldIsRequired);
            }

            if (isHRorSRB && string.IsNullOrWhiteSpace(payOrder.CreditorAcct2))
            {
                errors.Add("CreditorAcct2", Localizer.Loc.FieldIsRequired);
            }

            if (isHRorSRB && payOrder?.CreditorAcct2 != LAST_REF && string.IsNullOrWhiteSpace(payOrder.CreditorAcct3))
            {
                errors.Add("CreditorAcct3", Localizer.Loc.FieldIsRequired);
            }

            // Creditor2 was set from SubjectId in AppendFields, so this fails together with the
            // SubjectId check.
            if (string.IsNullOrWhiteSpace(payOrder.Creditor2))
            {
                errors.Add("Creditor2", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.Status))
            {
                errors.Add("Status", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.Type))
            {
                errors.Add("Type", Localizer.Loc.FieldIsRequired);
            }

            if (string.IsNullOrWhiteSpace(payOrder.Priority))
            {
                errors.Add("Priority", Localizer.Loc.FieldIsRequired);
            }

            // Code1 and Code2 are required only for the RS and ME localizations.
            if (CurrentUser.IsLocRS || CurrentUser.IsLocME)
            {
                if (string.IsNullOrWhiteSpace(payOrder.Code1))
                {
                    errors.Add("Code1", Localizer.Loc.FieldIsRequired);
                }
            }

            if (CurrentUser.IsLocRS || CurrentUser.IsLocME)
            {
                if (string.IsNullOrWhiteSpace(payOrder.Code2))
                {
                    errors.Add("Code2", Localizer.Loc.FieldIsRequired);
                }
            }
            // SubjAcct must be one of the subject's own banks; with no subject id the lookup still
            // runs on an empty encoded id.
            var subjectId = HttpUtility.UrlEncode(payOrder?.SubjectId ?? string.Empty);
            if ((await _payOrderService.GetSubjectBanksAsync(subjectId))
                .FirstOrDefault(q => q.BankNo == payOrder.SubjAcct) == null)
            {
                errors.Add("SubjAcct", Localizer.Loc.FieldIsRequired);
            }
            
            return errors;
        }

        /// <summary>
        /// The RS, BA, ME and MK localizations leave out the IBAN prefix. Elsewhere prefix "AB12",
        /// account "1234" and name "Bank" give "AB12 1234 - Bank"; Trim removes the leading space
        /// when the prefix is missing.
        /// </summary>
        private string GetOurBankText(PayOrderSubjectBankResponse bank)
        {
            if (CurrentUser.IsLocRS || CurrentUser.IsLocBA || CurrentUser.IsLocME || CurrentUser.IsLocMK)
            {
                return $"{bank?.BankAccountNo1} - {bank?.BankName}".Trim();
            }

            return $"{bank?.IbanPrefix} {bank?.BankAccountNo1} - {bank?.BankName}".Trim();
        }

        /// <summary>
        /// Same format as GetOurBankText, so subject and own bank lists read alike.
        /// </summary>
        private string GetSubjectBankText(PayOrderSubjectBankResponse bank)
        {
            if (CurrentUser.IsLocRS || CurrentUser.IsLocBA || CurrentUser.IsLocME || CurrentUser.IsLocMK)
            {
                return $"{bank?.BankAccountNo1} - {bank?.BankName}".Trim();
            }

            return $"{bank?.IbanPrefix} {bank?.BankAccountNo1} - {bank?.BankName}".Trim();
        }

        /// <summary>
        /// Statuses are matched by Key text; with no match the caption trims to "|".
        /// </summary>
        private async Task<string> GetStatusText(string status)
        {
            var statuses = await _payOrderService.GetPayOrderStatuses();
            var selectedStatus = statuses.FirstOrDefault(q => q.Key.ToString() == status);
            return GetStatusText(selectedStatus);
        }

        /// <summary>
        /// Formats a status as "Key | Name", trimmed; a null status gives "|".
        /// </summary>
        private string GetStatusText(LookupItemResponse status)
        {
            return $"{status?.Key} | {status?.Name}".Trim();
        }
    }
}
