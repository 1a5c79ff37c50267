/*
 * Exposes an HTTP API for pay orders: paged listing, reading, creating, updating, deleting, and
 * changing status, bank or signature, plus the lookup lists and defaults that feed the order form.
 * Each action hands its work to an injected manager. Write actions call the manager's mutating
 * method, then `_unitOfWork.Save()`, and then re-read the order by key, so the reply shows the
 * stored row. That re-read uses either the table manager (mapped with `ToResponseModel`) or the
 * view manager. Many defaults and lookups come from the "LI00" document type and from the first
 * system-parameter row (our company and primary currency).
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using static SELTATIX.Contracts.Enums.Localization;
using SELTATIX.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using LanreVex.WebApiLibs.Extensions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action route below is appended to this prefix.
    /// </summary>
    [Route("api/v1/pay-orders")]
    public class PayOrdersController : PantheonController
    {
        /// <summary>
        /// Table-level manager for reading, adding, updating and deleting orders and for changing
        /// status, bank and subject account; each action follows its mutating calls with
        /// `_unitOfWork.Save()`.
        /// </summary>
        private readonly ITHePayOrderManager _tHePayOrderManager;
        private readonly ITHePayOrderSignManager _tHePayOrderSignManager;
        /// <summary>
        /// View-level manager used for paged listing, totals, and the replies sent after status,
        /// bank and sign changes.
        /// </summary>
        private readonly IVHePayOrderManager _vHePayOrderManager;
        private readonly ILHePayOrderOPBankManager _lHePayOrderOPBankManager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IVHeSetSubjBankManager _vHeSetSubjBankManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITDeUPNPurpCodeManager _tDeUPNPurpCodeManager;
        private readonly ITHeSetPayCodes1Manager _tHeSetPayCodes1Manager;
        private readonly ITHeSetPayCodes23Manager _tHeSetPayCodes23Manager;
        private readonly ITHrSetPersonalIncomeManager _tHrSetPersonalIncomeManager;
        private readonly ITDePayOrderStatusManager _tDePayOrderStatusManager;
        private readonly ITHeSetPayRefTemplateManager _tHeSetPayRefTemplateManager;
        private readonly ITHeSetSubjBankManager _tHeSetSubjBankManager;
        /// <summary>
        /// Shared unit of work; `Save()` commits what the managers changed during the request.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// All dependencies arrive through dependency injection, and the constructor only stores
        /// them.
        /// </summary>
        public PayOrdersController(IUnitOfWork unitOfWork,
            ITHePayOrderManager tHePayOrderManager,
            ITHePayOrderSignManager tHePayOrderSignManager,
            IVHePayOrderManager vHePayOrderManager,
            ILHePayOrderOPBankManager lHePayOrderOPBankManager,
            IDocTypeManager docTypeManager,
            IVpaSysParamManager sysParamManager,
            IVHeSetSubjBankManager vHeSetSubjBankManager,
            ITDeUPNPurpCodeManager tDeUPNPurpCodeManager,
            ISubjectManager theSubjectManager,
            ITHeSetPayCodes1Manager tHeSetPayCodes1Manager,
            ITHeSetPayCodes23Manager tHeSetPayCodes23Manager,
            ITDePayOrderStatusManager tDePayOrderStatusManager,
            ITHrSetPersonalIncomeManager tHrSetPersonalIncomeManager,
            ITHeSetSubjBankManager tHeSetSubjBankManager,
            ITHeSetPayRefTemplateManager tHeSetPayRefTemplateManager
            )
        {
            _unitOfWork = unitOfWork;
            _tHePayOrderManager = tHePayOrderManager;
            _tHePayOrderSignManager = tHePayOrderSignManager;
            _vHePayOrderManager = vHePayOrderManager;
            _lHePayOrderOPBankManager = lHePayOrderOPBankManager;
            _docTypeManager = docTypeManager;
            _vpaSysParamManager = sysParamManager;
            _vHeSetSubjBankManager = vHeSetSubjBankManager;
            _tDeUPNPurpCodeManager = tDeUPNPurpCodeManager;
            _subjectManager = theSubjectManager;
            _tHeSetPayCodes1Manager = tHeSetPayCodes1Manager;
            _tHeSetPayCodes23Manager = tHeSetPayCodes23Manager;
            _tHrSetPersonalIncomeManager = tHrSetPersonalIncomeManager;
            _tDePayOrderStatusManager = tDePayOrderStatusManager;
            _tHeSetPayRefTemplateManager = tHeSetPayRefTemplateManager;
            _tHeSetSubjBankManager = tHeSetSubjBankManager;
        }

        [HttpGet]
        public ActionResult<PagedResult<PayOrderResponse>> GetPayOrders([FromQuery] PayOrderSearchModel search)
        {   
             // The page of orders comes from the view manager. Totals for the same search are
             // computed in a separate call and attached as a JSON string in `OtherDataJson`, so
             // the client gets the page and its aggregates in one reply.
             var response = _vHePayOrderManager.GetPayOrders(search);
             response.OtherDataJson = JsonConvert.SerializeObject(_vHePayOrderManager.GetPayOrderTotals(search));
             return response;
        }

        [HttpGet("{acKey}/acKey")]
        public ActionResult<PayOrder> GetPayOrder(string acKey)
        {
            // Only the primary currency of the first system-parameter row is read here.
            var currentCurrency = _vpaSysParamManager.Get().Select(c => new {c.AcPrimCurrency}).FirstOrDefault();
           var model = _tHePayOrderManager.GetPayOrder(acKey);
           var response = model.ToResponseModel();
           
           // A negative subject account means none is set, so the bank number is used instead, or
           // -1 when that is null too. Example: SubjAcct -1 with BankNo 3 gives SubjAcct 3; with
           // BankNo null it stays -1.
           if (response.SubjAcct < 0)
           {
                response.SubjAcct = response.BankNo ?? -1;
            }
           response.PrimCurrency = currentCurrency.AcPrimCurrency;
            return response;
        }

        [HttpPost]
        public ActionResult<PayOrder> SavePayOrder([FromBody] PayOrder model)
        {
            // The subject's banks (with filter "D") are searched for the one whose `AnNo` equals
            // SubjAcct, and its first account number goes into `CreditorAcct1`; with no match it
            // becomes null. This runs before the create/update branch, so both paths get it.
            var creditor1 = _vHeSetSubjBankManager.GetSubjectBanks(model.SubjectId, "D");
            model.CreditorAcct1 = creditor1.FirstOrDefault(q => q.AnNo == model.SubjAcct)?.AcBnkAcctNo1;
            // A non-empty key means the order already exists, so the request is handled as an
            // update.
            if (!string.IsNullOrEmpty(model?.AcKey))
            {
                return UpdatePayOrder(model);
            }

            // For a new order the place-and-date text is the debitor's city and the model's
            // formatted date, joined by ", ". With no debitor record the text starts with ", ".
            var tempDebitor = _tHePayOrderManager.GetDebitors();
            model.PlaceDate = tempDebitor?.AcCity + ", " + model.TodayDateFormatted;
            // The creating user's id comes from the claims. The order is re-read after `Save` so
            // the reply shows the stored row.
            var entity = _tHePayOrderManager.AddPayOrder(model, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return _tHePayOrderManager.GetPayOrder(entity.AcKey).ToResponseModel();
        }

        [HttpGet("checkdoctype/{moveAckey}")]
        public ActionResult<StatusResponse> CheckDocType(string moveAcKey)
        {
            // Reports, as a status flag, the manager's verdict on the document type of the given
            // move.
            bool status = _tHePayOrderManager.CheckDocType(moveAcKey);
            return new StatusResponse { Status = status };
        }

        [HttpPost("move/{moveAckey}")]
        public ActionResult<PayOrder> CreatePayOrderFromMove(string moveAcKey)
        {
            // An empty key from the manager means no order was created. The action then returns a
            // null value, which ASP.NET Core's default formatters send as 204 No Content.
            var acKey = _tHePayOrderManager.CreatePayOrderFromMove(moveAcKey);
            if (string.IsNullOrEmpty(acKey))
            {
                return null;
            }

            var model = _tHePayOrderManager.GetPayOrder(acKey);
            // An account number below 1 means the new order has no subject account, so the
            // subject's bank with the highest `AnNo` is chosen. Example: banks numbered 1, 2 and 5
            // give account 5. A subject with no banks leaves the order unchanged.
            if (model.AnSubjAcct < 1)
            {
                var subjectBanks = _vHeSetSubjBankManager.GetSubjectBanks(model.AcSubject, "D");
                var firstsubjectBank = subjectBanks
                    .OrderByDescending(o => o.AnNo)
                    .FirstOrDefault();

                if(firstsubjectBank!= null)
                {
                    var changeModel = new PayOrderChangeBank() { 
                        SubjectAcct = firstsubjectBank.AnNo, 
                        SubjectAcctText = firstsubjectBank.AcBnkAcctNo1 
                    };
                    // The account change is applied with the user's id and saved, and the order is
                    // read again so the reply carries the new account.
                    _tHePayOrderManager.ChangeSubjectAcct(model, changeModel, UserClaimsHelper.Id(User));

                    _unitOfWork.Save();
                    model =  _tHePayOrderManager.GetPayOrder(acKey);
                }               
            }

            return model.ToResponseModel();
        }

        [HttpPut]
        public ActionResult<PayOrder> UpdatePayOrder([FromBody] PayOrder model)
        {
            // If no order is found for the key, the action returns 404 and saves nothing. This
            // action is also reached from `SavePayOrder` when the model has a key.
            var entity = _tHePayOrderManager.GetPayOrder(model?.AcKey);
            if (entity == null)
            {
                return NotFound();
            }

            // `Save` runs after the manager's update and before the re-read, so the reply mirrors
            // the persisted row.
            _tHePayOrderManager.UpdatePayOrder(entity, model, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return _tHePayOrderManager.GetPayOrder(entity.AcKey).ToResponseModel();
        }
        
        [HttpDelete("{acKey}")]
        public ActionResult DeletePayOrder(string acKey)
        {
            // The deletion is committed by `Save` before the 200 reply.
            _tHePayOrderManager.Delete(acKey);
            _unitOfWork.Save();
            return Ok();
        }

        [HttpPut("status")]
        public ActionResult<PayOrderResponse> ChangeStatus([FromBody] PayOrderChangeStatus changeStatus)
        {
            var entity = _tHePayOrderManager.GetPayOrder(changeStatus.AcKey);
            if (entity == null)
            {
                return NotFound();
            }


            // The manager checks the requested change against the stored order first. A non-empty
            // result goes back as 422 with its messages, and nothing is changed or saved.
            var validation = _tHePayOrderManager.ValidateModel(entity, changeStatus);
            if (validation.IsNonEmpty())
            {
                return UnprocessableEntity(validation);
            }
            _tHePayOrderManager.ChangeStatus(entity, changeStatus, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            // The reply is the view row for the order, not the table mapping that the create and
            // update actions return.
            return _vHePayOrderManager.GetPayOrder(entity.AcKey);
        }

        [HttpPost("list-status-validate")]
        public ActionResult<StatusResponse> ChangeListStatusValidate([FromBody] PayOrderChangeListStatus changeListStatus)
        {
            // Collects the orders among the given keys that have a zero or negative amount, no
            // subject, or no first creditor account.
            var query = _tHePayOrderManager.GetPayOrders(changeListStatus.AcKeys)
                                .Where(q => q.AnAmount <=0 || (string.IsNullOrEmpty(q.AcSubject))||
                                (string.IsNullOrEmpty(q.AcCreditorAcct1)) );

            // Only a move to status "P" is refused because of such orders. The message lists their
            // keys joined by commas, e.g. "K1,K3". Every other target status passes.
            if (changeListStatus.NextStatus == "P" && query.IsNonEmpty())
            {
                return new StatusResponse() { 
                    Status = false, 
                    Message = string.Join(",",query.Select(q=>q.AcKey))
                };
            }
            else
            {
                return StatusResponse.Ok();
            }
        }

        [HttpPut("list-status")]
        public ActionResult<IEnumerable<PayOrderResponse>> ChangeListStatus([FromBody] PayOrderChangeListStatus changeListStatus)
        {
            // All the given orders are loaded and changed in one manager call with one `Save`.
            // This action runs no per-order check of its own; that check lives in
            // `list-status-validate`.
            var query = _tHePayOrderManager
                .GetPayOrders(changeListStatus.AcKeys);


            _tHePayOrderManager.ChangeStatus(query, changeListStatus.NextStatus, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            // The view rows are read after `Save`, so they carry the new statuses.
            return _vHePayOrderManager.GetPayOrdersList(changeListStatus.AcKeys).ToList();
        }

        [HttpPut("bank")]
        public ActionResult<PayOrderResponse> ChangeBank([FromBody] PayOrderChangeBank changeBank)
        {
            var entity = _tHePayOrderManager.GetPayOrder(changeBank.AcKey);
            if (entity == null)
            {
                return NotFound();
            }

            // Same load, change, save and re-read steps as `ChangeStatus`, but with no validation
            // step.
            _tHePayOrderManager.ChangeBank(entity, changeBank, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return _vHePayOrderManager.GetPayOrder(entity.AcKey);
        }

        [HttpGet("sign-settings")]
        public ActionResult<PayOrderSignSettings> GetSignSettings()
        {
            // Sign settings are read for the "LI00" document type and the current user.
            return _docTypeManager.GetPayOrderSignSettings("LI00", UserClaimsHelper.Id(User));
        }

        [HttpPut("sign")]
        public ActionResult<PayOrderResponse> SignPayOrder([FromBody] PayOrderSign sign)
        {
            var entity = _tHePayOrderManager.GetPayOrder(sign.AcKey);
            if (entity == null)
            {
                return NotFound();
            }

            // The sign request is checked against the same settings that `GetSignSettings`
            // returns. Any messages come back as 422.
            var settings = _docTypeManager.GetPayOrderSignSettings("LI00", UserClaimsHelper.Id(User));
            var validation = _tHePayOrderSignManager.ValidateModel(settings, sign);
            if (validation.IsNonEmpty())
            {
                return UnprocessableEntity(validation);
            }
            _unitOfWork.Save();

            return _vHePayOrderManager.GetPayOrder(entity.AcKey);
        }

        #region lookups

        [HttpGet("accounts/{docType}")]
        public ActionResult<PagedResult<PayOrderBankAccountResponse>> GetBankAccounts()
        {
            // Our own accounts, returned as a paged result from the bank manager.
            var response = _lHePayOrderOPBankManager.GetOurAccounts();
            return response;
        }

        [HttpGet("bank-accounts")]
        public IEnumerable<PayOrderBankAccountResponse> GetLookupBankAccounts()
        {
            // The unpaged list of bank accounts used by lookups.
            var response = _lHePayOrderOPBankManager.GetBankAccounts();
            return response;
        }

        [HttpGet("our-banks")]
        public IEnumerable<PayOrderSubjectBankResponse> GetOurCompanyBankAccounts()
        {
            // Our company's subject id comes from the first system-parameter row and is passed to
            // the subject-banks lookup; with no row the id passed is null.
            var currentParameters = _vpaSysParamManager.Get().Select(c => new {c.AcOurCompany}).FirstOrDefault();
            return GetSubjectBankAccounts(currentParameters?.AcOurCompany);
        }

        [HttpGet("subject-banks")]
        public IEnumerable<PayOrderSubjectBankResponse> GetSubjectBankAccounts(string subjectId)
        {
            // The subject's banks with filter "D" are mapped to response models.
            var response = _vHeSetSubjBankManager.GetSubjectBanks(subjectId, "D");
            return response.ToSubjectBankResponseModels();
        }

        [HttpGet("po-statuses")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPayOrderStatuses()
        {
            // The status list is materialised so the reply holds plain items.
            var response = _tDePayOrderStatusManager
                .GetPayOrderStatuses()
                .ToList();

            return response;
        }

        [HttpGet("default")]
        public ActionResult<PayOrder> GetPayOrderDefault()
        {
            // Builds a pre-filled order from four sources: the "LI00" document-type defaults, the
            // first system-parameter row, our company's first bank, and the debitor record.
            var doctype = _docTypeManager.GetDocType("LI00");
            // Only the first doc-type row is used. If there is none, `defaultParams` is null, and
            // each `?.` below falls back to debitor or bank values, or to null.
            var defaultParams = doctype
                .Select(x => new
                {
                    x.AcPayOrdDebitor1,
                    x.AcPayOrdDebitor2,
                    x.AcPayOrdDebitor3,
                    x.AcPayOrdPurpose2,
                    x.AcPayOrdPurpose3,
                    x.AcUpnRfcode,
                    x.AcPayOrdBankAcctDebitor2,
                    x.AcPayOrdBankAcctCreditor2,
                    x.AcPayOrdBankAcctCreditor3,
                    x.AcPayOrdCode1,
                    x.AcPayOrdCode2,
                    x.AcPayOrdCode3,
                    x.AcPayOrdFillDate,
                    x.AcPayOrdPlaceDate,
                    x.AcReferenceCred
                })
                .FirstOrDefault();
            // Our company id selects the bank below, and the primary currency fills both
            // `Currency` and `PrimCurrency`.
            var currentParameters = _vpaSysParamManager.Get().Select(c => new {c.AcOurCompany, c.AcPrimCurrency}).FirstOrDefault(); 
            // Our company's first bank supplies `BankNo` and the debtor account numbers;
            // `DebtorAcct2` uses the doc-type value when that is not blank.
            var subject = _vHeSetSubjBankManager.GetSubjectBanks(currentParameters?.AcOurCompany, "D").FirstOrDefault();
             
            // When doc-type debitor 2 is blank, `Debitor2` and `Debitor23` both become the
            // record's debitor 2 and 3 joined by ", ". Otherwise `Debitor2` is the doc-type text,
            // and `Debitor23` joins the doc-type debitor 2 and 3. `Debitor3` takes the doc-type
            // value unless that is blank.
            var debitor = _tHePayOrderManager.GetDebitors();
            // `PlaceDate` gets today's date appended as dd.MM.yyyy only when the doc-type fill
            // flag is "T"; a place X then becomes "X, dd.MM.yyyy". `RefControlCred` falls back to
            // "SI" when the doc type has no reference. `Date` and `DateDue` are today with the
            // time cleared. Status, type, priority and grouping start from fixed codes.
            var response = new PayOrder
            {
                DocType = "LI00",
                Debitor1 = defaultParams?.AcPayOrdDebitor1?.Trim(),
                Debitor2 = !string.IsNullOrWhiteSpace(defaultParams?.AcPayOrdDebitor2) ? 
                    defaultParams.AcPayOrdDebitor2 : 
                    String.Concat(debitor?.AcDebitor2, ", ", debitor?.AcDebitor3),
                Debitor3 = string.IsNullOrWhiteSpace(defaultParams?.AcPayOrdDebitor3) ?
                    debitor?.AcDebitor3 : 
                    defaultParams.AcPayOrdDebitor3,
                Debitor23 = !string.IsNullOrWhiteSpace(defaultParams?.AcPayOrdDebitor2) ?
                String.Concat(defaultParams?.AcPayOrdDebitor2, ", ", defaultParams?.AcPayOrdDebitor3) :
                    String.Concat(debitor?.AcDebitor2, ", ", debitor?.AcDebitor3),
                PayPurpose2 = defaultParams?.AcPayOrdPurpose2?.Trim(),
                PayPurpose3 = defaultParams?.AcPayOrdPurpose3?.Trim(),
                SubjAcct = 0,
                UpnRFCode = defaultParams?.AcUpnRfcode?.Trim(),
                CreditorAcct1 = string.Empty,
                BankNo = subject?.AnNo,
                DebtorAcct1 = subject?.AcBnkAcctNo1?.Trim(),
                DebtorAcct2 = string.IsNullOrWhiteSpace(defaultParams?.AcPayOrdBankAcctDebitor2) ? 
                    subject?.AcBnkAcctNo2?.Trim() : 
                    defaultParams.AcPayOrdBankAcctDebitor2,
                DebtorAcct3 = subject?.AcBnkAcctNo3?.Trim(),
                Status = "Z",
                Type = "V",
                TypeOfPayOrd = "O",
                Priority = "9",
                LinkDocTrans = string.Empty,
                Date = DateTime.Now.Date,
                DateDue = DateTime.Now.Date,
                CreditorAcct2 = defaultParams?.AcPayOrdBankAcctCreditor2,
                CreditorAcct3 = defaultParams?.AcPayOrdBankAcctCreditor3,
                Code1 = defaultParams?.AcPayOrdCode1?.Trim(),
                Code2 = defaultParams?.AcPayOrdCode2?.Trim(),
                Code3 = defaultParams?.AcPayOrdCode3?.Trim(),
                Currency = currentParameters?.AcPrimCurrency,
                PlaceDate = defaultParams?.AcPayOrdFillDate == "T" ?
                    string.Concat(defaultParams?.AcPayOrdPlaceDate, ", ", DateTime.Now.ToString("dd.MM.yyyy")): defaultParams?.AcPayOrdPlaceDate,
                Grouped = "F",
                ReferenceDebt = string.Empty,
                RefControlCred = !string.IsNullOrWhiteSpace(defaultParams?.AcReferenceCred) ? 
                defaultParams?.AcReferenceCred : "SI",
                PrimCurrency = currentParameters?.AcPrimCurrency
            };

            return response;
        }

        [HttpGet("subject-info")]
        public ActionResult<PayOrder> GetSubjectInfo(string subjectId, Localization.Code localization)
        {
            // The subject's first bank (filter "D") fills the account fields, and the subject
            // record fills the name and address.
            var subject = _vHeSetSubjBankManager.GetSubjectBanks(subjectId, "D").FirstOrDefault();
            var subjectInfo = _subjectManager.GetById(subjectId);
            // For EN, Russian and LV the account text is only the first account number; any other
            // localization puts the IBAN and a space in front. `Creditor3` reads "address, post
            // city"; a missing subject still yields the separators.
            var response = new PayOrder
            {
                SubjAcct = subject?.AnNo ?? 0,
                SubjAcctText = localization == Localization.Code.EN ? (subject?.AcBnkAcctNo1) :
                    localization == Localization.Code.Russian ? (subject?.AcBnkAcctNo1) :
                    localization == Localization.Code.LV ? (subject?.AcBnkAcctNo1) : (subject?.AcIBAN + " " + subject?.AcBnkAcctNo1),
                CreditorAcct1 = subject?.AcBnkAcctNo1?.Trim(),
                CreditorAcct2 = subject?.AcBnkAcctNo2?.Trim(),
                CreditorAcct3 = subject?.AcBnkAcctNo3?.Trim(),
                Creditor2 = subjectInfo?.AcSubject,
                Creditor3 = subjectInfo?.AcAddress?.Trim() + ", " + subjectInfo?.AcPostNavigation?.AcPost + " " + subjectInfo?.AcCity?.Trim()
            };
            return response;
        }

        [HttpGet("xml/{bankNo}/{date}")]
        public ActionResult<PayOrderXmlResponse> GetXml(int bankNo, DateTime date)
        {
            // The XML reply is built for the bank number and date, with the user's localization
            // from the claims passed as text.
            var response = _tHePayOrderManager.GetXml(bankNo, date, UserClaimsHelper.Localization(User).ToString());
            return response;
        }

        [HttpGet("move-amount/{moveAcKey}")]
        public ActionResult<PayOrderResponse> GetMoveAmount(string moveAcKey)
        {
            // Amount data for the move is computed entirely by the manager.
            var response = _tHePayOrderManager.GetMoveAmount(moveAcKey);
            return response;
        }

        [HttpGet("our-refs")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetOurCompanyReferences()
        {
            // Our company's id comes from system parameters and is passed with no bank number and
            // an empty localization.
            var currentParameters = _vpaSysParamManager.Get().Select(c => new {c.AcOurCompany}).FirstOrDefault();
            return GetSubjectReferences(currentParameters?.AcOurCompany, null, string.Empty);
        }

        [HttpGet("subject-refs")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSubjectReferences(string subjectId, int? bankNo, string localization)
        {
            // The "LI00" doc-type reference, when present, is placed first in the list.
            var doctypeReference = _docTypeManager.GetDocType("LI00")
               .Select(x => x.AcReference).FirstOrDefault();

            // Keeps only the subject's banks that have a non-empty UPN reference and whose number
            // equals `bankNo`.
            var acReferenceSetting = _vHeSetSubjBankManager.GetSubjectBanks(subjectId, "D")
                .Where(q => !string.IsNullOrEmpty(q.AcUPNReference) && (q.AnNo == bankNo))
                .ToList();

            var response = acReferenceSetting
                .Select(q => new LookupItemResponse(q.AcUPNReference?.Trim(), q.AcUPNReference?.Trim()))
                .ToList();

            if (doctypeReference != null)
            {
                response.Insert(0, new LookupItemResponse(doctypeReference?.Trim(), doctypeReference?.Trim()));
            }

            // `Distinct` drops repeated items by the type's equality and keeps each first
            // occurrence in place, so the doc-type entry stays in front.
            return response.Distinct().ToList();
        }

        [HttpGet("purpose-codes")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPurposeCodesList()
        {
            // Active purpose codes, returned as code/name pairs.
            var response = _tDeUPNPurpCodeManager
                  .GetActiveCodes()
                  .Select(q => new LookupItemResponse(q.AcCode, q.AcName))
                  .ToList();
            return response;
        }

        [HttpGet("payment-codes")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPaymentCodesList()
        {
            // Same query as `GetPurposeCodesList`: the active purpose codes as code/name pairs.
            var response = _tDeUPNPurpCodeManager
                  .GetActiveCodes()
                  .Select(q => new LookupItemResponse(q.AcCode, q.AcName))
                  .ToList();
            return response;
        }

        [HttpGet("ref-codes")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetRefCodes(string search)
        {
            // With no search text, every template is returned. Otherwise a template matches when
            // its code starts with the text or its name contains it; e.g. "12" matches code "120"
            // and name "Rate 12".
            var response = _tHeSetPayRefTemplateManager
                .Get()
                .Where(q => string.IsNullOrEmpty(search) || q.AcCode.StartsWith(search) || q.AcName.Contains(search))
                .Select(q => new LookupItemResponse(q.AcCode, q.AcName))
                .ToList();
            return response;
        }

        [HttpGet("pay-codes")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPayCodesList()
        {
            // First-level pay codes, returned as id/name pairs.
            var response = _tHeSetPayCodes1Manager
                   .Get()
                  .Select(q => new LookupItemResponse(q.AcId, q.AcName))
                  .ToList();
            return response;
        }

        [HttpGet("pay-codes-23")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPayCodes23List()
        {
            // The second and third pay-code list, returned as id/name pairs.
            var response = _tHeSetPayCodes23Manager
                .Get()
                .Select(q => new LookupItemResponse(q.AcId, q.AcName))
                .ToList();
            return response;
        }

        [HttpGet("personal-income")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPersonalIncomeList()
        {
            // Personal income codes, returned as code/name pairs.
            var response = _tHrSetPersonalIncomeManager
                .Get()
                .Select(q => new LookupItemResponse(q.acCode, q.acName))
                .ToList();
            return response;
        }

        [HttpGet("CheckIfMoveIdUsed/{acLnkKey}")]
        public ActionResult<PayOrderMoveCheck> CheckIfMoveIdUsed(string acLnkKey)
        {
            // The manager decides how the move key is checked against existing pay orders.
            var response = _tHePayOrderManager.CheckIfMoveIdUsed(acLnkKey);
            return response;
        }

        [HttpGet("creditor-models")]
        public ActionResult<LookupItemResponse> GetCreditorModels(string subjectId, int bankNo)
        {
            var docTypeSubjectBank = _docTypeManager.GetDocType("LI00")
                .Select(x => new {
                      x.AcPayOrdBankAcctCreditor2
                    , x.AcPayOrdBankAcctCreditor3
                })
                .FirstOrDefault();

            // The subject bank stored for this subject and bank number wins, and its empty
            // accounts fall back one field at a time to the "LI00" doc-type creditor defaults.
            // Example: a bank with account 2 but no account 3 gives its own account 2 and the
            // doc-type account 3.
            var manualSubjectBank = _tHeSetSubjBankManager.GetSubjectBanks(subjectId, bankNo)
                .Select(x => new {
                    x.AcBnkAcctNo2,
                    x.AcBnkAcctNo3
                })
                .FirstOrDefault();

            string AcPayOrdBankAcctCreditor2 =
                !string.IsNullOrEmpty(manualSubjectBank?.AcBnkAcctNo2) ?
                manualSubjectBank?.AcBnkAcctNo2 :
                docTypeSubjectBank.AcPayOrdBankAcctCreditor2;

            string AcPayOrdBankAcctCreditor3 =
                !string.IsNullOrEmpty(manualSubjectBank?.AcBnkAcctNo3) ?
                manualSubjectBank?.AcBnkAcctNo3 :
                docTypeSubjectBank.AcPayOrdBankAcctCreditor3;

            // Both values travel in one lookup item: account 2 as the first constructor argument,
            // account 3 as the second.
            return new LookupItemResponse(AcPayOrdBankAcctCreditor2, AcPayOrdBankAcctCreditor3);
        }

        [HttpGet("debtor-models")]
        public ActionResult<LookupItemResponse> GetDebtorModels(string subjectId, int bankNo)
        {
            var docTypeSubjectBank = _docTypeManager.GetDocType("LI00")
                .Select(x => new {
                    x.AcPayOrdBankAcctCreditor2
                    , x.AcPayOrdBankAcctCreditor3
                })
                .FirstOrDefault();

            var manualSubjectBank = _tHeSetSubjBankManager.GetSubjectBanks(subjectId, bankNo)
                .Select(x => new {
                    x.AcBnkAcctNo2,
                    x.AcBnkAcctNo3
                })
                .FirstOrDefault();

            // The priority is the reverse of `GetCreditorModels`: the doc-type creditor 2 and 3
            // values win when non-empty, and the subject bank's accounts 2 and 3 only fill the
            // empty ones.
            string AcBnkAcctNo2 =
                !string.IsNullOrEmpty(docTypeSubjectBank.AcPayOrdBankAcctCreditor2) ?
                docTypeSubjectBank.AcPayOrdBankAcctCreditor2 :
                manualSubjectBank?.AcBnkAcctNo2;

            string AcBnkAcctNo3 =
                !string.IsNullOrEmpty(docTypeSubjectBank.AcPayOrdBankAcctCreditor3) ?
                docTypeSubjectBank.AcPayOrdBankAcctCreditor3 :
                manualSubjectBank?.AcBnkAcctNo3;

            // Returned in the same two-argument shape as the creditor models.
            return new LookupItemResponse(AcBnkAcctNo2, AcBnkAcctNo3);
        }
        #endregion
    }
}
