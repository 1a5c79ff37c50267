/*
 * Serves HTTP endpoints that list, add and remove links between documents and other records:
 * business agreement keys, move ids and order ids. Every action first calls CanAccess, which
 * requires read permission on one named block and, for users holding any granule, one of four
 * listed granules. Reads and writes go to the document manager or the order-link manager. The
 * controller itself only adds a type-of-document value to agreement results and projects link
 * entities to contracts through AutoMapper. Most actions catch exceptions, log a LogModelOut
 * record with the action, user, domain and request data, and return a fallback result instead of
 * rethrowing.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Documentation;

/// <summary>
/// The attribute requires an authenticated user for every action; CanAccess then applies the finer
/// permission and granule check inside each action.
/// </summary>
[Authorize]
[ApiController]
[Route("api/v2/documentation/document-connection")]
public class DocumentConnectionV2Controller : ControllerBase
{
    /// <summary>
    /// Handles agreement document connections, available links, and links between documents and
    /// moves.
    /// </summary>
    private readonly ITmnDocumentManager _documentManager;
    /// <summary>
    /// Handles links between documents and orders, used only by the order endpoints.
    /// </summary>
    private readonly ITMnLinkMnemoOrderManager _tMnLinkMnemoOrderManager;
    private readonly ILogger<DocumentConnectionV2Controller> _logger;
    /// <summary>
    /// Supplies the document type catalogue used to fill TypeOfDocument on agreement connections.
    /// </summary>
    private readonly IDocTypeManager _docTypeManager;
    private readonly IUserAuthV2Service _userAuthService;
    private readonly IMapper _mapper;

    public DocumentConnectionV2Controller(
        ITmnDocumentManager documentManager,
        ITMnLinkMnemoOrderManager tMnLinkMnemoOrderManager,
        ILogger<DocumentConnectionV2Controller> logger,
        IDocTypeManager docTypeManager,
        IUserAuthV2Service userAuthService,
        IMapper mapper
    )
    {
        _documentManager = documentManager;
        _tMnLinkMnemoOrderManager = tMnLinkMnemoOrderManager;
        _logger = logger;
        _docTypeManager = docTypeManager;
        _userAuthService = userAuthService;
        _mapper = mapper;
    }

    /// <summary>
    ///  Buscar los documentos de un acuerdo comercial
    /// </summary>
    /// <param name="acKey">Llave de negocio del acuerdo comercial</param>
    /// <param name="searchByLnkKey">True for search by acLnKey, false for search by acKey</param>
    [HttpGet("document-connections/{acKey}/{searchByLnkKey}")]
    public ActionResult<List<Contracts.DocumentConnection>> GetDocumentConnections(string acKey, bool searchByLnkKey)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // The flag is passed through unchanged; the manager decides which key field acKey is
            // matched against.
            var result = _documentManager.GetDocumentConnections(acKey, searchByLnkKey);

            foreach (var item in result)
            {
                // The whole catalogue is fetched again for each item, and the first entry whose
                // AcDocType equals the item's DocType is used.
                var docType = _docTypeManager.Get().FirstOrDefault(x => x.AcDocType == item.DocType);
                // Items whose DocType has no catalogue entry keep the TypeOfDocument the manager
                // returned.
                if (docType != null)
                {
                    // The helper derives the value from five fields of the catalogue entry: the
                    // set, type, type-of-document, is-document and internal-movement flags.
                    item.TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(docType.AcSetOf, docType.AcType, docType.AcTypeOfDoc, docType.AcIsDoc, docType.AcIsInternalMovmnt);
                }
            }

            return result;
        }
        catch (Exception e)
        {
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(GetDocumentConnections)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
            // Only acKey is serialized into the log, not searchByLnkKey, so the log cannot show
            // which key kind was searched.
            return null;
        }
    }

    /// <summary>
    ///  Añadir un documento a un acuerdo comercial
    /// </summary>
    /// <param name="doc">documento a anexar</param>
    [HttpPost("add-document-connection")]
    public ActionResult<bool> AddDocumentConnection(AddDocumentConnection doc)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Nothing is validated here; the request body goes straight to the manager.
            _documentManager.AddDocumentConnections(doc);

            // The body is true only when the manager returned without throwing. Any exception
            // gives false, so callers must check the body value and not just the status.
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(AddDocumentConnection)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(doc),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return false;
        }
    }
    /// <summary>
    /// Obtener links disponibles para un filtro
    /// </summary>
    [HttpGet("available-document-links/{filter?}")]
    public ActionResult<List<DocumentToLink>> GetAvailableDocumentLinks(string filter)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // The filter route segment is optional; when it is omitted, filter is null and is
            // passed to the manager as is.
            return _documentManager.GetAvailableConnections(filter);
        }
        catch (Exception e)
        {
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(GetAvailableDocumentLinks)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = filter,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return null;
        }
    }

    [HttpGet("get-invoice-documents")]
    public List<Contracts.v2.InvoiceDocument> GetInvoiceDocuments(int moveQid)
    {
        // The return type is a plain list, not an ActionResult, so Forbid() cannot be returned.
        // The status code is set by hand and an empty list is sent instead.
        if (!CanAccess())
        {
            Response.StatusCode = StatusCodes.Status403Forbidden;
            return new List<Contracts.v2.InvoiceDocument>();
        }

        // ProjectTo works on the Where-filtered query, so the AnMoveQid filter and the mapping to
        // InvoiceDocument are built before ToList runs the query. No try/catch surrounds this
        // call, so an exception here is not logged by this controller.
        var documents = _mapper.ProjectTo<Contracts.v2.InvoiceDocument>(_documentManager.GetLinkMnemoMove().Where(x => x.AnMoveQid == moveQid)).ToList();
        return documents;
    }

    [HttpGet("delete-invoice-document-connection")]
    public ActionResult DeleteInvoiceDocumentConnection(int moveQid, int docQid)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Removes the link between move and document through the document manager. Success
            // returns an empty 200; a failure is logged with both ids and returns 400.
            _documentManager.DeleteLinkMnemoMove(moveQid, docQid);

            return Ok();
        }
        catch (Exception e)
        {
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(DeleteInvoiceDocumentConnection)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = moveQid + ", " + docQid,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return BadRequest();
        }
    }

    [HttpGet("get-order-documents")]
    public List<Contracts.v2.InvoiceDocument> GetOrderDocuments(int orderQid)
    {
        if (!CanAccess())
        {
            Response.StatusCode = StatusCodes.Status403Forbidden;
            return new List<Contracts.v2.InvoiceDocument>();
        }

        // Same shape as GetInvoiceDocuments, but rows come from the order-link manager filtered on
        // AnOrderQid. They are still projected to the InvoiceDocument contract.
        var documents = _mapper.ProjectTo<Contracts.v2.InvoiceDocument>(_tMnLinkMnemoOrderManager.Get().Where(x => x.AnOrderQid == orderQid)).ToList();
        return documents;
    }

    [HttpGet("delete-order-document-connection")]
    public ActionResult DeleteOrderDocumentConnection(int orderQid, int docQid)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Calls DeleteLink on the order-link manager for the given (order, document) pair;
            // compare SetDeleteLink in the next action, which is a separate manager call on the
            // same pair.
            _tMnLinkMnemoOrderManager.DeleteLink(orderQid, docQid);

            return Ok();
        }
        catch (Exception e)
        {
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(DeleteOrderDocumentConnection)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = orderQid + ", " + docQid,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return BadRequest();
        }
    }

    [HttpGet("set-delete-order-document-connection")]
    public ActionResult SetDeleteOrderDocumentConnection(int orderQid, int docQid)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Calls SetDeleteLink, not DeleteLink. What happens to the stored link is decided by
            // the manager.
            _tMnLinkMnemoOrderManager.SetDeleteLink(orderQid, docQid);

            return Ok();
        }
        catch (Exception e)
        {
            // The logged action name is DeleteOrderDocumentConnection, the same text the
            // hard-delete action logs.
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(DeleteOrderDocumentConnection)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = orderQid + ", " + docQid,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return BadRequest();
        }
    }

    [HttpGet("set-delete-invoice-document-connection")]
    public ActionResult SetDeleteInvoiceDocumentConnection(int moveQid, int docQid)
    {
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Move counterpart of SetDeleteOrderDocumentConnection; it calls
            // SetDeleteLinkMnemoMove on the document manager.
            _documentManager.SetDeleteLinkMnemoMove(moveQid, docQid);

            return Ok();
        }
        catch (Exception e)
        {
            // The logged action name is DeleteInvoiceDocumentConnection, the same text the
            // hard-delete move action logs.
            _logger.LogError(
                new LogModelOut
                {
                    Action = $"DocumentConnectionV2.{nameof(DeleteInvoiceDocumentConnection)}",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.ControlledError,
                    Message = e.Message,
                    Request = moveQid + ", " + docQid,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

            return BadRequest();
        }
    }

    /// <summary>
    /// Read permission on the block is always required. Granules only narrow access for users who
    /// hold at least one. For example, a reader with no granules passes; a reader holding granules
    /// but none of the four listed is refused.
    /// </summary>
    private bool CanAccess()
    {
        const string blockName = "SIFMNEMODOCS";
        if (!_userAuthService.CanRead(blockName)) return false;

        if (_userAuthService.HasAnyGranule())
        {
            var granules = new List<string>
            {
                "GR_B2B",
                "GR_DT",
                "GR_WR",
                "GR_TO"
            };
            // Passing needs a match on any one of the four granules, not all of them.
            return _userAuthService.HasAnyGranules(granules);
        }

        return true;
    }
}
