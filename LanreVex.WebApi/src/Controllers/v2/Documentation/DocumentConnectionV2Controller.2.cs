/*
 * Serves endpoints that read, add and remove links between documents, and between moves and
 * invoice documents, delegating storage to ITmnDocumentManager. Most actions check CanAccess first
 * and wrap their work in a try block. On an exception that block logs a LogModelOut with the
 * action name, user, domain and request, then returns a fallback value instead of rethrowing.
 * Document connections are enriched with a display type looked up through IDocTypeManager. Invoice
 * documents are projected with AutoMapper straight from the manager's query.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.WebApi.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApi.Controllers.v2.Documentation
{
	[Authorize]
    [ApiController]
    [Route("api/v2/documentation/document-connection")]
    public class DocumentConnectionV2Controller : ControllerBase
    {
        private readonly ITmnDocumentManager _documentManager;
        private readonly ILogger<DocumentConnectionV2Controller> _logger;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IMapper _mapper;

        public DocumentConnectionV2Controller(ITmnDocumentManager documentManager, ILogger<DocumentConnectionV2Controller> logger, IDocTypeManager docTypeManager, IUserAuthV2Service userAuthService, IMapper mapper)
        {
            this._documentManager = documentManager;
            this._logger = logger;
            this._docTypeManager = docTypeManager;
            this._userAuthService = userAuthService;
            this._mapper = mapper;
        }

        [HttpGet]
        [Route("document-connections/{acKey}/{searchByLnkKey}")]
        public ActionResult<List<DocumentConnection>> GetDocumentConnections(string acKey, bool searchByLnkKey)
        {
            try
            {
                if (!this.CanAccess())
                    return base.Forbid();

                // acKey and searchByLnkKey are passed to the manager unchanged, and how the flag
                // changes the search is decided there.
                var list = this._documentManager.GetDocumentConnections(acKey, searchByLnkKey);

                // For each connection the full document type list is queried, and the first entry
                // whose AcDocType equals the connection's DocType is used. With no match,
                // TypeOfDocument keeps whatever value the manager set.
                foreach (var item in list)
                {
                    // get type of document to be shown on front page;
                    var d = this._docTypeManager.Get().FirstOrDefault(x => x.AcDocType == item.DocType);

                    // TypeOfDocumentHelper derives the display type from five attributes of the
                    // matched document type record.
                    if (d != null)
                        item.TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(d.AcSetOf, d.AcType, d.AcTypeOfDoc, d.AcIsDoc, d.AcIsInternalMovmnt);
                }

                return list;
            }
            catch (System.Exception ex)
            {
                // Only acKey is logged as the request, not searchByLnkKey.
                this._logger.LogError(new LogModelOut()
                {
                    Action = "DocumentConnectionV2.GetDocumentConnections",
                    Area = LogAreaEnum.Other,
                    Domain = UserClaimsHelper.Domain(base.User),
                    LogLevel = LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = LogStatusEnum.ApplicationFailed,
                    UserName = UserClaimsHelper.Username(base.User)
                });

                // On failure the client receives a null value instead of an error status, after
                // the exception message has been logged.
                return null;
            }
        }

        [HttpPost]
        [Route("add-document-connection")]
        public ActionResult<bool> AddDocumentConnection(AddDocumentConnection doc)
        {
            try
            {
                if (!this.CanAccess())
                    return base.Forbid();

                // The result is true whenever the manager returns without throwing. Any exception
                // is logged with the serialized doc and turned into false.
                this._documentManager.AddDocumentConnections(doc);

                return true;
            }
            catch (System.Exception ex)
            {
                this._logger.LogError(new LogModelOut()
                {
                    Action = "DocumentConnectionV2.AddDocumentConnection",
                    Area = LogAreaEnum.Other,
                    Domain = UserClaimsHelper.Domain(base.User),
                    LogLevel = LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(doc),
                    Status = LogStatusEnum.ApplicationFailed,
                    UserName = UserClaimsHelper.Username(base.User)
                });

                return false;
            }
        }

        /// <summary>
        /// filter is an optional route segment, so it is null when the URL ends at
        /// available-document-links, and it is passed to the manager as is.
        /// </summary>
        [HttpGet]
        [Route("available-document-links/{filter?}")]
        public ActionResult<List<DocumentToLink>> GetAvailableDocumentLinks(string filter)
        {
            try
            {
                if (!this.CanAccess())
                    return base.Forbid();

                return this._documentManager.GetAvailableConnections(filter);
            }
            catch (System.Exception ex)
            {
                this._logger.LogError(new LogModelOut()
                {
                    Action = "DocumentConnectionV2.GetAvailableDocumentLinks",
                    Area = LogAreaEnum.Other,
                    Domain = UserClaimsHelper.Domain(base.User),
                    LogLevel = LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = filter,
                    Status = LogStatusEnum.ApplicationFailed,
                    UserName = UserClaimsHelper.Username(base.User)
                });

                return null;
            }
        }

        [HttpGet]
        [Route("get-invoice-documents")]
        public List<InvoiceDocument> GetInvoiceDocuments(int moveQid)
        {
            // moveQid binds from the query string. ProjectTo applies the AutoMapper projection to
            // the filtered query, so ToList materialises only rows whose AnMoveQid equals moveQid.
            return this._mapper.ProjectTo<InvoiceDocument>(this._documentManager
                .GetLinkMnemoMove()
                .Where(x => x.AnMoveQid == moveQid)).ToList();
        }

        /// <summary>
        /// Removal is exposed as a GET, with moveQid and docQid read from the query string.
        /// </summary>
        [HttpGet]
        [Route("delete-invoice-document-connection")]
        public ActionResult DeleteInvoiceDocumentConnection(int moveQid, int docQid)
        {
            try
            {
                if (!this.CanAccess())
                    return base.Forbid();

                this._documentManager.DeleteLinkMnemoMove(moveQid, docQid);
                // Success gives 200 with no body. Any exception is logged with both ids joined as
                // "moveQid, docQid" and answered with 400.
                return base.Ok();
            }
            catch (Exception ex)
            {
                this._logger.LogError(new LogModelOut()
                {
                    Action = "DocumentConnectionV2.DeleteInvoiceDocumentConnection",
                    Area = LogAreaEnum.Other,
                    Domain = UserClaimsHelper.Domain(base.User),
                    LogLevel = LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = String.Concat(moveQid.ToString(), ", ", docQid.ToString()),
                    Status = LogStatusEnum.ApplicationFailed,
                    UserName = UserClaimsHelper.Username(base.User)
                });

                return base.BadRequest();
            }
        }

        /// <summary>
        /// Same shape as the attachment controller's check but with four granules. GR_ST is not
        /// accepted here, so a user whose only granule is GR_ST is refused. A user with no granules
        /// and read rights on SIFMNEMODOCS is allowed.
        /// </summary>
        private bool CanAccess()
        {
            if (this._userAuthService.CanRead("SIFMNEMODOCS"))
            {
                if (this._userAuthService.HasAnyGranule())
                {
                    return this._userAuthService.HasAnyGranules(new List<string>() { "GR_B2B", "GR_DT", "GR_WR", "GR_TO" });
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
