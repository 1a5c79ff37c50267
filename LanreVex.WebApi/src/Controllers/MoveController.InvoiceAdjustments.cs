/*
 * HTTP actions of the move controller that duplicate invoices, link a move to an advance payment,
 * change price classes, read and write e-invoice data, and pass several move queries and
 * operations on to the move manager. Each action reads the caller's identity through
 * UserClaimsHelper and hands the work to injected managers. Writes that go straight through a
 * repository are committed with _unitOfWork.Save(). Failures are written to _logger as a
 * LogModelOut with Area 1, LogLevel 4 and Status 0, and the action then returns its own fallback:
 * an error body, NotFound, BadRequest or null.
 */
#nullable disable
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        #region Public actions

        /// <summary>
        /// Copies an existing move into a new invoice with fresh dates, then copies its items and
        /// recalculates totals on the copy.
        /// </summary>
        [HttpGet("DuplicateInvoice/{acKey}")]
        public ActionResult<DuplicateResponse> DuplicateInvoice(string acKey)
        {
            try
            {
                // Returned unchanged when the source move cannot be mapped or CreateInvoice yields
                // no value.
                DuplicateResponse response = new();
                var log = _theSetParam2Manager.Get();
                InvoiceCreateData data = _mapper.Map<InvoiceCreateData>(_theMoveManager.GetById(acKey));
                TPaSetDocType docType = _docTypeManager.GetById(data.DocType);

                if (data != null)
                {
                    // The document date comes from the AdDefaultDuplicateDate setting when it has
                    // a value, and otherwise from today. The tax and invoice dates are always
                    // today.
                    data.Date = log.AdDefaultDuplicateDate != null ? log.AdDefaultDuplicateDate.Value : DateTime.Now.Date;
                    data.TaxDate = DateTime.Now.Date;
                    data.InvoiceDate = DateTime.Now.Date;
                    // The due date keeps the source's payment term. For example, with Days = 30
                    // the new invoice falls due 30 days after today.
                    data.DateDue = DateTime.Now.Date.AddDays(data.Days);

                    // Creates the header through this controller's own CreateInvoice action, so
                    // the copy gets a new AcKey. Items are attached afterwards.
                    var result = CreateInvoice(data);

                    if (result != null && result.Value != null)
                    {
                        // Items are copied from the source key to the new key, stamped with the
                        // current user's id.
                        _theMoveItemManager.DuplicateItems(acKey, result.Value.AcKey, UserClaimsHelper.Id(User));

                        // Runs after the items are copied so the recalculated sums include them.
                        _theMoveManager.MoveUpdateSum(result.Value.AcKey, UserClaimsHelper.Id(User));

                        return new DuplicateResponse()
                        {
                            Success = true,
                            AcKey = result.Value.AcKey
                        };
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    new LogModelOut(){
                        Action = "Move.DuplicateInvoice",
                        Area = 1,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = 4,
                        Message = ex.Message,
                        Request = acKey,
                        Status = 0,
                        UserName = UserClaimsHelper.Username(User),
                    });

                // On failure the caller gets Success = false, and AcKey carries the exception
                // message instead of a key.
                return new DuplicateResponse()
                {
                    Success = false,
                    AcKey = ex.Message
                };
            }
        }

        /// <summary>
        /// Links move acKey to the advance payment acLnkKey by writing two link rows for the move's
        /// full AnForPay amount, and returns that amount.
        /// </summary>
        [HttpGet("ConnectWithOldAdvPay/{acKey}/{acLnkKey}")]
        public ActionResult<List<PaConnectionData>> ConnectWithOldAdvPay(string acKey, string acLnkKey)
        {
            List<PaConnectionData> response = new List<PaConnectionData>();

            try
            { 
                var move = _theMoveManager.GetById(acKey);
                // Reads the links already stored for this key pair. This does not stop the new
                // rows from being created.
                var existConnections = _linkMoveMove.GetByAcKeyAndAcLnkKey(acKey, acLnkKey);

                var number = existConnections != null && existConnections.Count() > 0 ? existConnections.Count() + 1 : 0;

                // Both rows carry the same keys and amount, cast from AnForPay to double, and
                // differ only in their Actype code, "G" or "GP".
                var item = new THeLinkMoveMove() 
                { 
                    Ackey = acKey, 
                    Aclnkkey = acLnkKey,
                    Anfieldna = (double)move.AnForPay, 
                    Actype = "G" 
                };

                var itemTax = new THeLinkMoveMove()
                {
                    Ackey = acKey,
                    Aclnkkey = acLnkKey,
                    Anfieldna = (double)move.AnForPay,
                    Actype = "GP"
                };

                _linkMoveMove.Create(item);
                _linkMoveMove.Create(itemTax);
                // One Save call commits both link rows together.
                _unitOfWork.Save();

                // The response always holds a single entry. Acvalue is AnForPay formatted with
                // ToString under the server's current culture.
                response.Add(new PaConnectionData()
                {
                    Ackey = acKey,
                    Aclnkkey = acLnkKey,
                    Success = true,
                    OrderType = "A",
                    Acvalue = move.AnForPay.ToString()
                });

                return response;
            }
            catch (Exception ex)
            {
                // Only acLnkKey is logged as the request, not acKey.
                _logger.LogError(
                    new LogModelOut()
                    {
                        Action = "Move.ConnectWithOldAdvPay",
                        Area = 1,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = 4,
                        Message = ex.Message,
                        Request = acLnkKey,
                        Status = 0,
                        UserName = UserClaimsHelper.Username(User),
                    });

                // The exception message is returned as the 400 body.
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Re-prices a move's items under a new price class, then recalculates the move's totals.
        /// </summary>
        [HttpPost("MoveChaPriceClass")]
        public ActionResult<MoveChaPriceClassResponse> MoveChaPriceClass(RecalculateMoveItemsPrices data)
        {
            try
            {
                // Copies the request fields into ChangePriceClassRequest. A null Warehouse becomes
                // an empty string, and RMAKup is fixed to "T" for every call from this action.
                MoveChaPriceClassResponse response = _theMoveManager.MoveChaPriceClass(new ChangePriceClassRequest()
                {
                    Type = data.Type,
                    AcKey = data.AcKey,
                    Currency = data.Currency,
                    Date = data.Date,
                    DateInv = data.DateInv,
                    PriceRate = data.PriceRate,
                    Subject = data.Subject,
                    Warehouse = data.Warehouse ?? "",
                    RMAKup = "T"
                }, UserClaimsHelper.Id(User));

                // Runs only after MoveChaPriceClass returns, so totals reflect the new item
                // prices. If either call throws, the action returns NotFound.
                _theMoveManager.MoveUpdateSum(data.AcKey, UserClaimsHelper.Id(User));

                return response;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.MoveChaPriceClass",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Returns the e-invoice record for the move with this numeric qid, mapped to
        /// CEInvoiceData, or 404 when none exists. There is no try/catch here, so exceptions reach
        /// the framework.
        /// </summary>
        [HttpGet("GetCEInvoiceData/{qid}")]
        public ActionResult<CEInvoiceData> GetCEInvoiceData(int qid)
        {
            var result = _tHeMoveEinvoiceManager.GetByMoveQid(qid);

            if (result != null)
            {
                return _mapper.Map<CEInvoiceData>(result);
            }

            return NotFound();
        }

        /// <summary>
        /// Creates or updates the e-invoice record for model.MoveQId, depending on whether one
        /// already exists.
        /// </summary>
        [HttpPost("SetCEInvoiceData")]
        public ActionResult SetCEInvoiceData(CEInvoiceData model)
        {
            try
            {
                var tHeMoveEinvoice = _tHeMoveEinvoiceManager.GetByMoveQid(model.MoveQId);
                if (tHeMoveEinvoice != null)
                {
                    // Map(model, existing) copies the posted values onto the loaded record before
                    // the update, which also records the user's id.
                    _tHeMoveEinvoiceManager.Update(_mapper.Map(model, tHeMoveEinvoice), UserClaimsHelper.Id(User));
                }
                else
                {
                    // A new record is created from the model with no user id passed.
                    _tHeMoveEinvoiceManager.Create(_mapper.Map<THeMoveEinvoice>(model));
                }

                // Commits whichever branch ran.
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception ex)
            {
                // Failures are logged under the action name "Move.UpdateCEInvoiceData", not the
                // route name.
                _logger.LogError(new LogModelOut(){
                    Action = "Move.UpdateCEInvoiceData",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Проверка на затворен ДДС период за въведена дата
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [HttpPost("TestClosedVATPeriod")]
        public ActionResult<TestClosedVATPeriodResult> TestClosedVATPeriod(DateTimeRequestModel data)
        {
            // Passes only the posted date to the manager and returns its result. Exceptions are
            // not caught here.
            return _theMoveManager.TestClosedVATPeriod(data.Date);
        }

        /// <summary>
        /// Справка към ФР
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [HttpGet("GetFiscalTipsOverview")]
        public PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscalTipsOverview([FromQuery] PaMoveListRequest data)
        {
            try
            {
                // Passes "FiscalDate" to PrepareSort before the query runs.
                data.PrepareSort("FiscalDate");
                return _theMoveManager.GetFiscalTipsOverview(data);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.GetFiscalTipsOverview",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // On failure the response body is null, not an error status.
                return null;
            }
        }

        /// <summary>
        /// Asks the manager to run MoveChangeVATIn for this key. Returns 200 with no body on
        /// success and 404 on any exception.
        /// </summary>
        [HttpGet("MoveChangeVATIn/{acKey}")]
        public ActionResult MoveChangeVATIn(string acKey)
        {
            try
            {
                _theMoveManager.MoveChangeVATIn(acKey);
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.MoveChangeVATIn",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Passes the request and the current user's id to the manager and returns its result, or
        /// null after logging a failure.
        /// </summary>
        [HttpPost("AddingMassGather")]
        public AddingMassGatherData AddingMassGather(CopyIdentsRequest data)
        {
            try
            {
                return _theMoveManager.AddingMassGather(data, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.AddingMassGather",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return null;
            }
        }

        /// <summary>
        /// Same pattern as AddingMassGather: the manager builds the summary-sum items and returns
        /// the resulting key, and this action returns null on failure.
        /// </summary>
        [HttpPost("CreateSummarySumItems")]
        public AcKeyResponseModel CreateSummarySumItems(CreateSummarySumRequest data)
        {
            try
            {
                return _theMoveManager.CreateSummarySumItems(data, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.CreateSummarySumItems",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return null;
            }
        }

        /// <summary>
        /// Finds moves of the given document type where the subject is either receiver or issuer
        /// and the document number is in either AcDoc1 or AcDoc2.
        /// </summary>
        [HttpPost("GetByDoc1orDoc2")]
        public List<PaMove> GetByDoc1orDoc2(GetBySubjectAndDoc data)
        {
            try
            {
                // Each OR pair matches on either side. For example, a move whose AcIssuer is the
                // subject and whose AcDoc2 equals Doc is returned. With no matches the list is
                // empty.
                var result = _theMoveManager.Get().Where(x => x.AcDocType == data.DocType && (x.AcReceiver == data.Subject || x.AcIssuer == data.Subject) && (x.AcDoc1 == data.Doc || x.AcDoc2 == data.Doc)).ToList();

                if (result != null)
                {
                    return _mapper.Map<List<PaMove>>(result, opt =>
                    {
                        // The caller's localization is passed to AutoMapper through the options
                        // Items under AutomapperOptVariables.Localization, for use by the PaMove
                        // mapping.
                        opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);
                    });
                }

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.GetByDoc1orDoc2",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return null;
            }
        }

        /// <summary>
        /// Changes the payment method recorded on a fiscal invoice, passing the current user's id,
        /// and returns 200 with no body.
        /// </summary>
        [HttpGet("ChangePaymentMethodOnFiscInvoice/{acKey}/{payMethod}")]
        public ActionResult ChangePaymentMethodOnFiscInvoice(string acKey, string payMethod)
        {
            try
            {
                _theMoveManager.ChangePaymentMethodOnFiscInvoice(acKey, payMethod, UserClaimsHelper.Id(User));
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut(){
                    Action = "Move.ChangePaymentMethodOnFiscInvoice",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = acKey,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // After logging a failure, the action returns null, not an error result.
                return null;
            }
        }

        #endregion
    }
}
