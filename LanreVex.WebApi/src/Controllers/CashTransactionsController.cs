/*
 * Exposes cash-register documents over HTTP: paged lists and reports, a detail view, create and
 * update, delete, item maintenance and lookups. The write actions pass the caller's user id from
 * the claims to the managers. The detail view is built from several managers. The base document
 * gets its display key, the neighbouring keys within its document type, the subject's data and
 * four lists of linked documents, each mapped to PaMove with the caller's localization. Adding or
 * deleting an item is followed by UpdateValue on the parent document's key.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using AutoMapper;
using System.Linq;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/cash-transactions")]
    public class CashTransactionsController : PantheonController
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICashRegisterManager _cashRegisterManager;
        private readonly ICashRegisterViewManager _cashRegisterViewManager;
        private readonly ICashRegisterItemManager _cashRegisterItemManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// These two link managers are read by key in GetDocumentByAcKey. One yields the moves
        /// linked to a cash document, and the other yields the cash documents linked to it.
        /// </summary>
        private readonly ITheLinkMoveCashRegManager _linkMoveCashRegManager;
        private readonly IVDeLinkCashRegCashRegManager _linkCashRegCashRegManager;
        private readonly ITheMoveManager _theMoveManager;
        private readonly IMapper _mapper;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ITravelOrderManager _travelOrderManager;



        public CashTransactionsController(
            IUnitOfWork unitOfWork,
            ICashRegisterManager cashRegisterManager,
            ICashRegisterViewManager cashRegisterViewManager,
            ICashRegisterItemManager cashRegisterItemManager,
            ISubjectManager subjectManager,
            ISessionCache sessionCache,
            ITheLinkMoveCashRegManager linkMoveCashRegManager,
            IVDeLinkCashRegCashRegManager linkCashRegCashRegManager,
            ITheMoveManager theMoveManager,
            IMapper mapper,
            IDocumentTypeManager documentTypeManager,
            ITravelOrderManager travelOrderManager)
        {
            _sessionCache = sessionCache;
            _unitOfWork = unitOfWork;
            _cashRegisterManager = cashRegisterManager;
            _cashRegisterViewManager = cashRegisterViewManager;
            _cashRegisterItemManager = cashRegisterItemManager;
            _subjectManager = subjectManager;
            _linkMoveCashRegManager = linkMoveCashRegManager;
            _linkCashRegCashRegManager = linkCashRegCashRegManager;
            _theMoveManager = theMoveManager;
            _mapper = mapper;
            _documentTypeManager = documentTypeManager;
            _travelOrderManager = travelOrderManager;
        }
    
        [HttpGet]
        public ActionResult<PagedResult<CashRegisterResponse>> GetDocuments([FromQuery]CashRegisterSearch search)
        {
            // The manager handles paging and filtering from the query-bound search together with
            // the caller's user id.
            var result = _cashRegisterManager.GetPagedResults(search, UserClaimsHelper.Id(User));
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            return result;
        }

        [HttpGet("report")]
        public ActionResult<PagedResult<CashReportResponse>> GetReport([FromQuery] CashRegisterSearch search)
        {
            // Uses the same search model as the list but returns report rows.
            var result = _cashRegisterManager.GetReportPagedResults(search, UserClaimsHelper.Id(User));
            return result;
        }

        [HttpGet("{acKey}")]
        public ActionResult<CashRegDocument> GetDocumentByAcKey(string acKey)
        {
            // When no document matches, null is returned as is and none of the enrichment runs.
            var result = _cashRegisterManager.GetByAcKey(acKey);
            if (result != null)
            {
                result.AcKeyView = _cashRegisterViewManager.GetAcKeyView(acKey);
                // Neighbours are looked up only within the document's own type, so previous/next
                // navigation skips documents of other types.
                result.PrevAcKey = GetPrevKey(acKey, result.DocumentType);
                result.NextAcKey = GetNextKey(acKey, result.DocumentType);
                // Subject details are copied only when a subject id is set. IdForDDV joins the ISO
                // code and the code, so "SI" and "123" give "SI123".
                if (!string.IsNullOrEmpty(result.SubjectId))
                {
                    var subject = _subjectManager.GetById(result.SubjectId);
                    result.Name = subject.AcName2;
                    result.SubjectAddress = subject.AcAddress;
                    result.SubjectCity = subject.AcCity;
                    result.SubjectPost = subject.AcPost;
                    result.IdForDDV = $"{subject.AcIsocode}{subject.AcCode}";
                }

                // Each link's Ackey is resolved to its invoice one at a time, which costs one
                // lookup per link.
                var linkMoveCashReg = _linkMoveCashRegManager.GetByLnkKey(acKey);
                var moves = new List<THeMove>();
                foreach (var link in linkMoveCashReg)
                {
                    var invoice = _theMoveManager.GetInvoice(link.Ackey);
                    moves.Add(invoice);
                }
                result.LinkMoveCashReg = _mapper.Map<List<PaMove>>(moves, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));

                // Linked cash documents are loaded by their acLnkKey, and each one gets its own
                // display key before mapping.
                var linkedDocuments = _linkCashRegCashRegManager.GetByAcKey(acKey).ToList();
                var userSalesDocumentsList = new List<CashRegDocument>();
                foreach (var linkedDocument in linkedDocuments)
                {
                    var cashDoc = _cashRegisterManager.GetByAcKey(linkedDocument.acLnkKey);
                    cashDoc.AcKeyView = _cashRegisterViewManager.GetAcKeyView(linkedDocument.acLnkKey);
                    userSalesDocumentsList.Add(cashDoc);
                }
                result.LinkCashReg = _mapper.Map<List<PaMove>>(userSalesDocumentsList, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));

                // Wholesale links come from the LinkKey of every item. All moves with those keys
                // are fetched in one call and kept only if their document type is a wholesale
                // type.
                var docTypeList = _documentTypeManager.GetWholesaleDocTypes().Select(x => x.AcDocType).ToList();
                var moveList = new List<THeMove>();
                var invLinks = _theMoveManager.GetByListAcKeys(result.Items.Select(x => x.LinkKey).ToList());
                foreach (var inv in invLinks)
                {
                    if (docTypeList.Contains(inv.AcDocType))
                        moveList.Add(inv);
                }
                result.LinkWholesale = _mapper.Map<List<PaMove>>(moveList, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));

                // Travel orders use the same item LinkKeys but are kept only for the document
                // types returned by GetDocumentTypes("S", "").
                var orderDocTypeList = _documentTypeManager.GetDocumentTypes("S", "").Select(x => x.AcDocType).ToList();
                var travelOrderList = new List<VRwTrvl>();
                var travelOrderLinks = _travelOrderManager.GetByListAcKeys(result.Items.Select(x => x.LinkKey).ToList());
                foreach (var order in travelOrderLinks)
                {
                    if (orderDocTypeList.Contains(order.AcDocType))
                        travelOrderList.Add(order);
                }
                result.LinkTravelOrder = _mapper.Map<List<PaMove>>(travelOrderList, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));
            }
            return result;
        }
        
        [HttpPost]
        public ActionResult<CashRegDocument> SaveCashDocument([FromBody] CashRegDocument document)
        {
            // A non-empty AcKey routes the request to Update. Otherwise the document is added,
            // committed and read back by its newly assigned key, so the response holds the stored
            // values.
            if (!string.IsNullOrEmpty(document?.AcKey))
            {
                return Update(document);
            }
            
            var resAdd = _cashRegisterManager.Add(document, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            var result = _cashRegisterManager.GetByAcKey(resAdd.Ackey);
            return result;
        }
        
        [HttpPut]
        public ActionResult<CashRegDocument> Update([FromBody] CashRegDocument document)
        {
            // The update is committed before the re-read, so the response reflects the saved
            // state.
            _cashRegisterManager.Update(document, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            var result = _cashRegisterManager.GetByAcKey(document.AcKey);
            return result;
        }

        [HttpDelete("{acKey}")]
        public ActionResult<StatusResponse> Delete(string acKey)
        {
            // A document that has a linked key is not deleted; NotOk carries that key so the
            // caller can see which document holds the link.
            var linkedAcKey = _cashRegisterManager.GetLinkedAcKey(acKey);
            if (string.IsNullOrEmpty(linkedAcKey))
            {
                _cashRegisterManager.Delete(acKey, UserClaimsHelper.Id(User));
                return StatusResponse.Ok();
            }
            
            return StatusResponse.NotOk(linkedAcKey);
        }

        [HttpGet("items/{acKey}")]
        public ActionResult<IEnumerable<CashRegDocumentItem>> GetDocumentItems(string acKey)
        {
            var response = _cashRegisterItemManager.GetItems(acKey).ToList();
            return response;
        }
        
        [HttpPost("items")]
        public ActionResult<CashRegDocumentItem> Add([FromBody] CashRegDocumentItem docItem)
        {           
            // The parent document is resolved from the item's AcKey; if none exists, the action
            // returns null without adding the item.
            var cashRegister = _cashRegisterManager.GetEntityByAcKey(docItem?.AcKey);
            if (cashRegister == null)
            {
                return null;    
            }
                        
            // The new item is committed first, and then UpdateValue runs with 0 as the item id and
            // is committed in a second Save.
            var result = _cashRegisterItemManager.Add(docItem, cashRegister, UserClaimsHelper.Id(User));
            
            _unitOfWork.Save();
            _cashRegisterManager.UpdateValue(cashRegister.Ackey, 0, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return _cashRegisterItemManager.GetByQid(result.AnQid);
        }
        
        [HttpDelete("items/{qId}")]
        public ActionResult<StatusResponse> DeleteItem(int qId)
        {
            // The item is read before deletion because its AcKey is needed afterwards. UpdateValue
            // receives the deleted item's qId, where Add passes 0, and a single Save commits both
            // changes.
            var item = _cashRegisterItemManager.GetByQid(qId);
            _cashRegisterItemManager.Delete(qId);          
            _cashRegisterManager.UpdateValue(item.AcKey, qId, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        [HttpGet("cash-receipt")]
        public IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm)
        {
            // type and searchTerm are bound from the query string and passed on unchanged.
            var response = _cashRegisterManager.GetCashReceipts(type, searchTerm);
            return response;
        }

        [HttpGet("payment-methods")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPaymentMethods()
        {
            var response = _cashRegisterManager.GetPaymentMethods();
            return response.ToList();
        } 

        /// <summary>
        /// Passing true asks GetNeighbour for the previous key of the same document type.
        /// </summary>
        private string GetPrevKey(string acKey, string docType) {
            var result = _cashRegisterManager.GetNeighbour(acKey, docType, true);
            return result;
        }

        /// <summary>
        /// Passing false asks GetNeighbour for the next key of the same document type.
        /// </summary>
        private string GetNextKey(string acKey, string docType) {
            var result = _cashRegisterManager.GetNeighbour(acKey, docType, false);
            return result;
        }
    }
}
