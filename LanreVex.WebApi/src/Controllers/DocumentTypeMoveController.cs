/*
 * Exposes read-only GET endpoints over document type move records. Each action passes its route
 * segments to IDocumentTypeMoveManager and maps the domain result into the DocumentTypeMove
 * contract with AutoMapper. GetAll, GetByAcDocType and GetByAcDocTypeAcType return lists. The two
 * actions that take a third key return one mapped record. The class-level Authorize attribute
 * makes every action require an authenticated caller.
 */
using AutoMapper;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DocumentTypeMoveController(
        IDocumentTypeMoveManager documentTypeMoveManager,
        IMapper mapper) : ControllerBase
    {
        private readonly IDocumentTypeMoveManager _documentTypeMoveManager = documentTypeMoveManager;
        private readonly IMapper _mapper = mapper;

        [HttpGet]
        [Route("GetAll")]
        public ActionResult<IEnumerable<DocumentTypeMove>> GetAll()
        {
            var paSetDocType = _documentTypeMoveManager.GetAll(); //winForms zobrazuje vsechny Document types
            // A null manager result is returned as null without mapping, while an empty sequence
            // still maps to an empty list.
            if (paSetDocType != null)
            {
                return _mapper.Map<List<DocumentTypeMove>>(paSetDocType);
            }

            return null;
        }

        [HttpGet]
        [Route("GetByAcDocType/{AcDocType}")]
        public ActionResult<IEnumerable<DocumentTypeMove>> GetByAcDocType(string AcDocType)
        {
            var paSetDocType = _documentTypeMoveManager.GetByAcDocType(AcDocType);
            if (paSetDocType != null)
            {
                return _mapper.Map<List<DocumentTypeMove>>(paSetDocType);
            }

            return null;
        }

        [HttpGet]
        [Route("GetByAcDocTypeAcType/{AcDocType}/{AcType}")]
        public ActionResult<IEnumerable<DocumentTypeMove>> GetByAcDocTypeAcType(string AcDocType, string AcType)
        {
            // This narrows the AcDocType query by AcType and still returns every matching row as a
            // list.
            var paSetDocType = _documentTypeMoveManager.GetByAcDocTypeAcType(AcDocType, AcType);
            if (paSetDocType != null)
            {
                return _mapper.Map<List<DocumentTypeMove>>(paSetDocType);
            }

            return null;
        }

        [HttpGet]
        [Route("GetByAcDocTypeAcTypeAcSetOfItem/{AcDocType}/{AcType}/{AcSetOfItem}")]
        public ActionResult<DocumentTypeMove> GetByAcDocTypeAcTypeAcSetOfItem(
            string AcDocType,
            string AcType,
            string AcSetOfItem
        )
        {
            // A third key, AcSetOfItem, is added to the two-key lookup, so the result is mapped as
            // a single DocumentTypeMove rather than a list.
            var paSetDocType = _documentTypeMoveManager.GetByAcDocTypeAcTypeAcSetOfItem(
                AcDocType,
                AcType,
                AcSetOfItem
            );
            if (paSetDocType != null)
            {
                return _mapper.Map<DocumentTypeMove>(paSetDocType);
            }

            return null;
        }

        [HttpGet]
        [Route("GetByAcDocTypeAcTypeAcIdent/{AcDocType}/{AcType}/{AcIdent}")]
        public ActionResult<DocumentTypeMove> GetByAcDocTypeAcTypeAcIdent(
            string AcDocType,
            string AcType,
            string AcIdent
        )
        {
            // This works like the AcSetOfItem lookup but keys on AcIdent, and also maps a single
            // record.
            var paSetDocType = _documentTypeMoveManager.GetByAcDocTypeAcTypeAcIdent(
                AcDocType,
                AcType,
                AcIdent
            );
            if (paSetDocType != null)
            {
                return _mapper.Map<DocumentTypeMove>(paSetDocType);
            }

            return null;
        }
    }
}
